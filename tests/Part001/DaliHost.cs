using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AldeLio;
using AldeLio.Controls;
using Standin;

namespace Tests.Part001
{
    /// <summary>
    /// ConfigKL6821 as the host example starts it, on the sample bus. Modal dialogs that a job
    /// opens are answered by a timer: the scan filter gets <see cref="ScanGears"/> and
    /// <see cref="ScanDevices"/>, a message box is recorded in <see cref="Messages"/> and answered
    /// with <see cref="Answer"/>.
    /// </summary>
    internal sealed class DaliHost : IDisposable
    {
        private readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };

        internal DaliHost(int languageId = 0, string busFile = null)
        {
            Form = Host.HostExample.Load("dali", busFile, languageId, out UserControl control, out BKDCCOMLib.BkDevice terminal);
            Control = (ConfigKL6821)control;
            Terminal = (DaliTerminal)terminal;
            dialogTimer.Tick += (sender, e) => AnswerDialogs();
            dialogTimer.Start();
            Form.Show();
            Application.DoEvents();
        }

        internal Form Form { get; }

        internal ConfigKL6821 Control { get; }

        internal DaliTerminal Terminal { get; }

        internal string ScanGears { get; set; } = "0-9";

        internal string ScanDevices { get; set; } = "10-11";

        internal DialogResult Answer { get; set; } = DialogResult.OK;

        /// <summary>The address list that an <see cref="AddressFilterDialog"/> gets.</summary>
        internal string FilterAddresses { get; set; } = "0-9";

        internal List<string> Messages { get; } = new List<string>();

        internal static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        internal static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>Calls a private handler of a view, as its control's event would.</summary>
        internal static void Invoke(object owner, string handler, EventArgs e = null) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, e ?? EventArgs.Empty });

        /// <summary>Pumps messages until the condition holds (background workers report through them).</summary>
        internal static void WaitUntil(Func<bool> done, int seconds = 120)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (!done() && watch.Elapsed.TotalSeconds < seconds);
            Application.DoEvents();
        }

        /// <summary>Waits until no background worker of the view is busy.</summary>
        internal static void WaitForWorkers(object view)
        {
            Thread.Sleep(50);
            WaitUntil(() => view.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => typeof(System.ComponentModel.BackgroundWorker).IsAssignableFrom(f.FieldType))
                .All(f => !(((System.ComponentModel.BackgroundWorker)f.GetValue(view))?.IsBusy ?? false)));
        }

        /// <summary>Clicks a button of the view and waits for the work it starts.</summary>
        internal static void Click(Control view, string button)
        {
            Application.DoEvents();
            ((Button)Field(view, button)).PerformClick();
            WaitForWorkers(view);
        }

        /// <summary>Scans through the scan button and its filter dialog.</summary>
        internal void Scan()
        {
            Find<Button>(Control, "buttonScanDevices").PerformClick();
            WaitForWorkers(Control);
        }

        /// <summary>Selects the first tree node of that name (and tag, if given) and returns the view it opens.</summary>
        internal Control Open(string nodeName, Func<object, bool> tag = null)
        {
            TreeView tree = Find<TreeView>(Control, "treeViewDevices");
            tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Name == nodeName && (tag == null || tag(n.Tag)));
            Application.DoEvents();
            return Find<Panel>(Control, "panelDetail").Controls[0];
        }

        internal static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        private void AnswerDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                if (dialog is SearchAddressFilterDialog)
                {
                    TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = ScanGears;
                    boxes[1].Text = ScanDevices;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else if (dialog is AddressFilterDialog)
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = FilterAddresses;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    dialog.DialogResult = Answer;
                }
            }
        }

        public void Dispose()
        {
            dialogTimer.Dispose();
            Form.Dispose();
        }
    }
}
