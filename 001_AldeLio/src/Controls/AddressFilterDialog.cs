using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Asks for the short addresses (0..63) that a group or scene read/write runs on, as a list
    /// such as "0-63" or "1,3-7".
    /// </summary>
    internal class AddressFilterDialog : Form
    {
        private readonly TextBox textBoxAddresses = new TextBox();

        /// <summary>
        /// Gets the addresses entered when the dialog was last closed with OK.
        /// </summary>
        public static List<byte> Addresses { get; private set; }

        public AddressFilterDialog()
        {
            Label labelAddresses = new Label();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();

            labelAddresses.AutoSize = true;
            labelAddresses.Location = new Point(12, 15);
            labelAddresses.Text = Properties.Resources.Address + " (0-63, e.g. 1,3-7):";
            textBoxAddresses.Bounds = new Rectangle(12, 35, 316, 20);
            textBoxAddresses.Text = "0-63";
            buttonOK.Bounds = new Rectangle(172, 70, 75, 25);
            buttonOK.Text = "OK";
            buttonOK.Click += new EventHandler(ButtonOK_Click);
            buttonCancel.Bounds = new Rectangle(253, 70, 75, 25);
            buttonCancel.Text = Properties.Resources.Cancel;
            buttonCancel.DialogResult = DialogResult.Cancel;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(340, 107);
            Controls.AddRange(new Control[] { labelAddresses, textBoxAddresses, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.SelectAddressRange;
        }

        /// <summary>
        /// Takes the address list and closes the dialog; an invalid or empty list keeps it open.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            List<byte> addresses = Helper.CreateAddressList(textBoxAddresses.Text, 63);

            if ((addresses == null) || (addresses.Count == 0))
            {
                MessageBox.Show(Properties.Resources.AddressFieldContainsInvalidCharacter, Properties.Resources.InputError,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Addresses = addresses;
            DialogResult = DialogResult.OK;
        }
    }
}
