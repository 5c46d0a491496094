/*
 * Keeps the part 103 settings of one control device instance in a model object and shows and edits
 * them in text boxes, combo boxes and a check box. A read disables the view and raises
 * LongProcessChanged with true, then runs the common queries and the subclass's ReadValues. Any
 * failed query stores null and shows as "error"; at the end the view is enabled again and
 * LongProcessChanged is raised with false. A write first checks the event filter and lets
 * WriteValues check and send the type's own settings, then sends the common ones; each set command
 * gets a model handler on CommandExecuted. Rows added with AddField are refreshed by ShowValues
 * from their getter functions, so a subclass must add them in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands;
using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Base of the views of the instance types 0 to 4: the part 103 settings every instance has
    /// (enable, resolution, event scheme, filter and priority) with Read / Write buttons. A view
    /// adds the fields of its type with AddField and reads and writes them in ReadValues and
    /// WriteValues.
    /// </summary>
    public class ControlDeviceInstance : UserControl
    {
        /// <summary>
        /// Raised only around a read: with true before the queries start and with false after the
        /// values are shown; a write does not raise it.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        // Each field shows the model value its function returns.
        private readonly List<KeyValuePair<TextBox, Func<byte?>>> fields = new List<KeyValuePair<TextBox, Func<byte?>>>();
        private readonly Label labelInstanceType = new Label { AutoSize = true, Location = new Point(10, 10) };
        private readonly GroupBox groupBoxEvent = new GroupBox { Location = new Point(10, 40), Width = 380 };
        /// <summary>
        /// Fixed at y 170 because the event box holds three rows: the last row is at y 85, so
        /// AddRow makes that box 125 high and it ends at 165.
        /// </summary>
        private readonly GroupBox groupBoxInstance = new GroupBox { Location = new Point(10, 170), Width = 380 };
        private readonly CheckBox checkBoxEnable = new CheckBox { Name = "checkBoxEnable", AutoSize = true };
        private readonly ComboBox comboBoxEventScheme = new ComboBox { Name = "comboBoxEventScheme", DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly ComboBox comboBoxEventPriority = new ComboBox { Name = "comboBoxEventPriority", DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        /// <summary>
        /// Not created inline: the constructor takes the text box that AddRow returns, so it gets
        /// its name, position and Tag there.
        /// </summary>
        private readonly TextBox textBoxEventFilter;
        private readonly Button buttonRead = new Button { Name = "buttonRead", Location = new Point(400, 45), Size = new Size(150, 30) };
        private readonly Button buttonWrite = new Button { Name = "buttonWrite", Location = new Point(400, 85), Size = new Size(150, 30) };

        /// <summary>
        /// The base constructor runs before a subclass constructor body, so the read-only
        /// Resolution row is always the first instance row and the type's own rows follow it.
        /// </summary>
        internal ControlDeviceInstance(Model.IControlDeviceInstanceType instance, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo, string instanceType, string typeName)
        {
            this.Instance = instance;
            this.DeviceCommunicationInterface = deviceCommunicationInterface;
            this.TerminalInfo = terminalInfo;

            // Header, the event settings and below them the settings of the instance; the buttons on the right.
            this.labelInstanceType.Font = new Font(this.Font, FontStyle.Bold);
            this.Controls.AddRange(new Control[] { this.labelInstanceType, this.groupBoxEvent, this.groupBoxInstance, this.buttonRead, this.buttonWrite });
            this.AutoSize = true;

            // The items are the enum values themselves, so ShowValues can select an entry by
            // setting SelectedItem to the model's value; a null model value leaves no entry
            // selected.
            this.comboBoxEventScheme.Items.AddRange(new object[] { DALIEventScheme.Instance, DALIEventScheme.Device, DALIEventScheme.DeviceInstance, DALIEventScheme.DeviceGroup, DALIEventScheme.InstanceGroup });
            this.comboBoxEventPriority.Items.AddRange(new object[] { DALIEventPriority.MiddleHigh, DALIEventPriority.Middle, DALIEventPriority.MiddleLow, DALIEventPriority.Low });
            AddRow(this.groupBoxEvent, "Scheme", this.comboBoxEventScheme);
            this.textBoxEventFilter = AddRow(this.groupBoxEvent, "Filter", new TextBox { Name = "textBoxEventFilter" });
            AddRow(this.groupBoxEvent, Resources.Priority, this.comboBoxEventPriority);
            AddRow(this.groupBoxInstance, "Instance Enabled", this.checkBoxEnable);
            this.AddField("Resolution", () => this.Instance.Resolution, true);

            this.buttonRead.Click += this.ButtonRead_Click;
            this.buttonWrite.Click += this.ButtonWrite_Click;
            // Before any read, values the model does not know show as empty text rather than
            // "error".
            this.Load += (sender, e) => this.ShowValues(string.Empty);

            this.InitializeLanguage(instanceType, typeName);
        }

        private Model.IControlDeviceInstanceType Instance { get; }

        private protected BkDevice DeviceCommunicationInterface { get; }

        private protected TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null call.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            EventHandler<LongProcessChangedEventArgs> handler = LongProcessChanged;

            if (handler != null)
                handler(this, e);
        }

        private void InitializeLanguage(string instanceType, string typeName)
        {
            // A failure while setting the resource texts is shown in a message box instead of
            // stopping construction of the view.
            try
            {
                this.labelInstanceType.Text = instanceType;
                this.groupBoxInstance.Text = typeName;
                this.groupBoxEvent.Text = Resources.Event;
                this.buttonRead.Text = Resources.ReadValues;
                this.buttonWrite.Text = Resources.WriteValues;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a labelled field; the name (Tag) names the parameter in input errors.
        /// </summary>
        private static T AddRow<T>(GroupBox groupBox, string name, T field) where T : Control
        {
            // Each row adds two controls (label and field), so Controls.Count / 2 is the row
            // index: rows sit at y 25, 55, 85 and so on, and the box grows to y + 40.
            int y = 25 + 30 * (groupBox.Controls.Count / 2);
            groupBox.Controls.Add(new Label { Text = name + ":", AutoSize = true, Location = new Point(10, y + 3) });
            field.Location = new Point(170, y);
            // TryValue shows this Tag as the parameter name when the field's text is not a byte.
            field.Tag = name;
            groupBox.Controls.Add(field);
            groupBox.Height = y + 40;
            return field;
        }

        /// <summary>
        /// Adds a field of the instance type named textBox + name without blanks that shows the model value.
        /// </summary>
        private protected TextBox AddField(string name, Func<byte?> value, bool readOnly = false)
        {
            // For example, "Short Timer" gives the name textBoxShortTimer.
            TextBox field = AddRow(this.groupBoxInstance, name, new TextBox { Name = "textBox" + name.Replace(" ", string.Empty), ReadOnly = readOnly });
            // Registered so that ShowValues refreshes this field from the model after each load
            // and read.
            this.fields.Add(new KeyValuePair<TextBox, Func<byte?>>(field, value));
            return field;
        }

        /// <summary>
        /// Shows the model; a value that is not known shows <paramref name="unknown"/>.
        /// </summary>
        private void ShowValues(string unknown)
        {
            // A null Enable (never read or query failed) leaves the box unchecked, since the
            // unknown text applies only to text boxes.
            this.checkBoxEnable.Checked = this.Instance.Enable.GetValueOrDefault();
            this.comboBoxEventScheme.SelectedItem = this.Instance.EventScheme;
            this.comboBoxEventPriority.SelectedItem = this.Instance.EventPriority;
            this.textBoxEventFilter.Text = this.Instance.EventFilter.HasValue ? this.Instance.EventFilter.ToString() : unknown;
            foreach (KeyValuePair<TextBox, Func<byte?>> field in this.fields)
                field.Key.Text = field.Value().HasValue ? field.Value().ToString() : unknown;
        }

        private void DisableControls()
        {
            // Disabling the user control also disables all its children, so the buttons cannot
            // start a second read while one runs.
            this.Enabled = false;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        private void EnableControls()
        {
            this.Enabled = true;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Sends a command to this instance of the device and, after it ran, lets the model handler update the model.
        /// </summary>
        private protected T Send<T>(T command, EventHandler<CommandExecutedEventArgs> modelHandler = null) where T : DALICommand, IDeviceAddress, IInstanceAddress
        {
            // The device and instance addresses always come from the model, so callers only fill
            // in the command's own parameters; the handler is attached before Execute runs.
            command.Address = this.Instance.DeviceAddress;
            command.InstanceAddress = this.Instance.InstanceAddress;
            if (modelHandler != null)
                command.CommandExecuted += modelHandler;
            command.Execute();
            return command;
        }

        /// <summary>
        /// The answer of a query; null if it failed.
        /// </summary>
        private protected static byte? Query(Func<byte> query)
        {
            try
            {
                // Any exception from sending or reading the answer becomes null. For example, a
                // failed QueryResolution leaves Resolution null, and its field then shows "error".
                return query();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a field as a byte; otherwise says so and returns false.
        /// </summary>
        private protected static bool TryValue(TextBox field, out byte value)
        {
            // Accepts only 0 to 255: text such as "", "-1" or "256" fails and shows a warning
            // naming the field's Tag.
            if (byte.TryParse(field.Text, out value))
                return true;

            MessageBox.Show(Resources.InputError0_255 + "\n" + Resources.Parameter + ": " + field.Tag, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Reads the settings of the instance type into the model.
        /// </summary>
        private protected virtual void ReadValues()
        {
        }

        /// <summary>
        /// Writes the settings of the instance type; false (nothing sent) if a field is not valid.
        /// </summary>
        private protected virtual bool WriteValues()
        {
            // The default has nothing to check or send, so a type without own settings (such as
            // type 0) writes only the common settings.
            return true;
        }

        private void ButtonRead_Click(object sender, EventArgs e)
        {
            this.DisableControls();

            // Each query stores null when it fails, which shows as "error".
            byte? status = Query(() => this.Send(new QueryInstanceStatus(this.TerminalInfo, this.DeviceCommunicationInterface)).InstanceStatus);
            // Bit 1 of the status tells whether the instance is enabled: a status of 0x03 gives
            // true, 0x01 gives false, and a failed query gives null.
            this.Instance.Enable = status.HasValue ? (status & 0x02) == 0x02 : (bool?)null;
            // The answer is cast to a byte and then to the nullable enum, so a failed query stays
            // null and the scheme combo box is left without a selection.
            byte? scheme = Query(() => (byte)this.Send(new QueryEventScheme(this.TerminalInfo, this.DeviceCommunicationInterface)).EventScheme);
            this.Instance.EventScheme = (DALIEventScheme?)scheme;
            this.Instance.EventFilter = Query(() => (byte)this.Send(new QueryEventFilter(this.TerminalInfo, this.DeviceCommunicationInterface) { Bytes = 1 }).EventFilter);
            byte? priority = Query(() => (byte)this.Send(new QueryEventPriority(this.TerminalInfo, this.DeviceCommunicationInterface)).EventPriority);
            this.Instance.EventPriority = (DALIEventPriority?)priority;
            this.Instance.Resolution = Query(() => this.Send(new QueryResolution(this.TerminalInfo, this.DeviceCommunicationInterface)).Resolution);
            // The type's own queries run after the common ones while the view is still disabled.
            this.ReadValues();

            // Every value that is still null after the read shows as "error".
            this.ShowValues("error");
            this.EnableControls();
        }

        private void ButtonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                byte eventFilter;

                // On invalid input nothing more is sent.
                if (!TryValue(this.textBoxEventFilter, out eventFilter) || !this.WriteValues())
                    return;

                // With no scheme selected (nothing read yet, or the query failed) no scheme is
                // sent; the same holds for the priority below.
                if (this.comboBoxEventScheme.SelectedItem != null)
                    this.Send(new SetEventScheme(this.TerminalInfo, this.DeviceCommunicationInterface) { EventScheme = (DALIEventScheme)this.comboBoxEventScheme.SelectedItem }, Model.ControlDevice.OnSetEventScheme);

                this.Send(new SetEventFilter(this.TerminalInfo, this.DeviceCommunicationInterface) { EventFilter = eventFilter, Bytes = 1 }, Model.ControlDevice.OnSetEventFilter);

                if (this.comboBoxEventPriority.SelectedItem != null)
                    this.Send(new SetEventPriority(this.TerminalInfo, this.DeviceCommunicationInterface) { EventPriority = (DALIEventPriority)this.comboBoxEventPriority.SelectedItem }, Model.ControlDevice.OnSetEventPriority);

                // Always sent, because the check box always has a value.
                this.Send(new SetEnableInstance(this.TerminalInfo, this.DeviceCommunicationInterface) { EnableInstance = this.checkBoxEnable.Checked }, Model.ControlDevice.OnSetEnableInstance);
            }
            catch (ApplicationException ex)
            {
                // For an ApplicationException only its message is shown, while any other exception
                // shows in full; this catch must stay before the general one.
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
