/*
 * Shows a fixed dialog where the user types two address lists and ticks two query options, then
 * checks them when Start is clicked. ButtonOk_Click parses both texts through ParseAddresses,
 * which strips spaces, returns an empty list for blank text, and otherwise sorts the list from
 * Helper.CreateAddressList. The raw texts, parsed lists and check states are written to the static
 * members, and the dialog closes with OK, only when both lists parse and together hold at least
 * one address. Because these members are static, each new dialog starts with the last accepted
 * texts and check states, and a cancelled dialog leaves them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AldeLio.Properties;

namespace AldeLio.Controls
{
    /// <summary>
    /// Asks which addresses a scan covers: a list of control gear addresses and of control device
    /// addresses (e.g. "0-63" or "1,3-7"), and whether device types and instances are queried.
    /// An empty list skips that kind of device. The choice stays in the static members for the
    /// caller and for the next scan.
    /// </summary>
    public class SearchAddressFilterDialog : Form
    {
        #region Fields

        private readonly TextBox textBoxControlGears = new TextBox();
        private readonly TextBox textBoxControlDevices = new TextBox();
        private readonly CheckBox checkBoxQueryDeviceTypes = new CheckBox();
        private readonly CheckBox checkBoxQueryInstances = new CheckBox();
        /// <summary>
        /// Raw texts of the last accepted entry; all instances share them, so each new dialog is
        /// pre-filled with them.
        /// </summary>
        private static string controlGearsText = "0-63";
        private static string controlDevicesText = "0-63";

        #endregion Fields

        #region Constructor

        public SearchAddressFilterDialog()
        {
            Text = Resources.ScanDevices;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 190);

            // Tops 12 and 82 put the two rows 70 pixels apart; inside a row the check box sits 26
            // pixels below the text box.
            AddRow(Resources.ControlGears, textBoxControlGears, controlGearsText, checkBoxQueryDeviceTypes, Resources.QueryDeviceTypes, QueryDeviceTypes, 12);
            AddRow(Resources.ControlDevices, textBoxControlDevices, controlDevicesText, checkBoxQueryInstances, Resources.QueryInstances, QueryInstances, 82);

            Button buttonOk = new Button { Text = Resources.Start, Location = new System.Drawing.Point(180, 152), Size = new System.Drawing.Size(80, 26) };
            Button buttonCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(268, 152), Size = new System.Drawing.Size(80, 26) };
            // The Start button has no DialogResult, so the click handler can keep the dialog open
            // on bad input; Cancel closes the dialog through its own DialogResult.
            buttonOk.Click += ButtonOk_Click;
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Null until a dialog is first accepted; after that it is sorted, and empty when that list
        /// was left blank.
        /// </summary>
        public static List<byte> AddressesControlGears { get; private set; }

        public static bool QueryDeviceTypes { get; private set; } = true;

        public static List<byte> AddressesControlDevices { get; private set; }

        public static bool QueryInstances { get; private set; } = true;

        #endregion Properties

        #region Methods

        private void AddRow(string title, TextBox textBox, string text, CheckBox checkBox, string checkText, bool check, int top)
        {
            Controls.Add(new Label { Text = title, Location = new System.Drawing.Point(12, top + 3), Size = new System.Drawing.Size(110, 20) });
            textBox.Text = text;
            textBox.Location = new System.Drawing.Point(128, top);
            textBox.Size = new System.Drawing.Size(220, 20);
            checkBox.Text = checkText;
            checkBox.Checked = check;
            checkBox.Location = new System.Drawing.Point(128, top + 26);
            checkBox.Size = new System.Drawing.Size(220, 22);
            Controls.Add(textBox);
            Controls.Add(checkBox);
        }

        /// <summary>
        /// Parses both lists; a malformed one keeps the dialog open with an error box.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            List<byte> controlGears = ParseAddresses(textBoxControlGears.Text);
            List<byte> controlDevices = ParseAddresses(textBoxControlDevices.Text);
            // Rejects a list that failed to parse (null), and rejects two blank lists, since ""
            // and "" give 0 + 0 addresses.
            if (controlGears == null || controlDevices == null || controlGears.Count + controlDevices.Count == 0)
            {
                MessageBox.Show(this, Resources.InputError0_63, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Static state is written only after the check passes, so a rejected entry keeps the
            // previous scan's choice.
            controlGearsText = textBoxControlGears.Text;
            controlDevicesText = textBoxControlDevices.Text;
            AddressesControlGears = controlGears;
            AddressesControlDevices = controlDevices;
            QueryDeviceTypes = checkBoxQueryDeviceTypes.Checked;
            QueryInstances = checkBoxQueryInstances.Checked;
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private static List<byte> ParseAddresses(string text)
        {
            // Spaces go first, so "1, 3 - 7" parses like "1,3-7" and an entry of only spaces
            // counts as empty.
            text = text.Replace(" ", string.Empty);
            if (text.Length == 0)
                return new List<byte>();
            List<byte> addresses = Helper.CreateAddressList(text, 63);
            // The ?. passes a null result through unsorted, so the caller treats it as malformed.
            addresses?.Sort();
            return addresses;
        }

        #endregion Methods
    }
}
