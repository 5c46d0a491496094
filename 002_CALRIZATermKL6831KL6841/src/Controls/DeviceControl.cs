/*
 * Shows one connected drive's address, slave id and manufacturer code, and lets the user give the
 * drive a new address from 0 to 15. The constructor keeps the device model, the communication
 * interface and the terminal info, then hosts a Commands panel aimed at the drive's current
 * address. A change of address is written to the drive by its slave id through a SlaveAddrWrite
 * command. Only after a reply other than NACK is the shared Device model updated and
 * AddressChanged raised. LongProcessChanged tells the host when a command is running, both for the
 * address change and for commands of the hosted panel.
 */
namespace CALRIZATermKL6831KL6841.Controls
{
    using BKDCCOMLib;
    using CALRIZATermKL6831KL6841.Model;
    using CALRIZATermKL6831KL6841.Properties;
    using CALRIZATermKL6831KL6841.Terminal;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LongProcessChangedEventArgs = AldeLio.Controls.LongProcessChangedEventArgs;

    /// <summary>
    /// User Control for every connected device.
    /// </summary>
    internal class DeviceControl : UserControl
    {
        /// <summary>
        /// The event handler for LongProcessChanged Event.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Raised after the drive took a new address.
        /// </summary>
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControl"/> class.
        /// </summary>
        /// <param name="device">The device with all information.</param>
        /// <param name="deviceCommunicationInterface">The communcation interface.</param>
        /// <param name="terminalInfo">The terminal information.</param>
        internal DeviceControl(Device device, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            InitializeComponent();
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            Device = device;
            // Device, the interface and TerminalInfo must already be set here, because
            // InitializeLanguage reads Device to fill the text boxes.
            InitializeLanguage();
            // After the panel is cleared, the new Commands control is the panel's only child, so
            // the cast of Controls[0] below finds it.
            panelCommands.Controls.Clear();
            panelCommands.Controls.Add(new Commands(DeviceCommunicationInterface, TerminalInfo));
            Commands commands = panelCommands.Controls[0] as Commands;
            // The panel reaches this drive by its short address; the value is copied once here.
            commands.AddressType = SMIAddressType.Address;
            commands.Address = device.Address;
            commands.AddressOption = 0;
            // A command of the panel runs while the panel disables itself (not this control).
            commands.EnabledChanged += (sender, e) => { if (Enabled) OnLongProcessChanged(new LongProcessChangedEventArgs(!commands.Enabled)); };
        }

        /// <summary>
        /// Gets the device with all information.
        /// </summary>
        /// <value>The device.</value>
        private Device Device { get; }

        /// <summary>
        /// Gets the device communication interface.
        /// </summary>
        /// <value>The device communication interface.</value>
        private BkDevice DeviceCommunicationInterface { get; }

        /// <summary>
        /// Gets the terminal information.
        /// </summary>
        private TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Raises the <see cref="E:LongProcessChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="LongProcessChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // With no subscribers the null-conditional call does nothing.
            LongProcessChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:AddressChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="AddressChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnAddressChanged(AddressChangedEventArgs e)
        {
            // Subscribers get the old and new address, so they can update their own lists.
            AddressChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Writes the entered address (0..15, not used by another drive of the list) to the drive,
        /// addressed by its slave id.
        /// </summary>
        private void ButtonChangeAddress_Click(object sender, EventArgs e)
        {
            byte newAddress;
            // TryParse rejects text that is empty, negative, not a number or above 255; the second
            // test narrows the range to 0..15. For example, "16" parses but is rejected, and "-1"
            // fails to parse.
            if (!byte.TryParse(textBoxNewAddress.Text, out newAddress) || newAddress > 15)
            {
                MessageBox.Show(Resources.InputError0_15, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The control's own Device is excluded, so entering its current address passes this
            // check. For example, with this drive at A3 and another at A5, entering 5 is rejected
            // and the message ends with "(A5).".
            if (Line.Instance.Devices.Exists(d => d != Device && d.Address == newAddress))
            {
                MessageBox.Show(string.Format("{0} (A{1}).", Resources.AddressEnteredSeveralTimes, newAddress), Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Disabling this control also disables the hosted Commands panel. The panel's
                // EnabledChanged handler checks this control's Enabled, so it stays silent while
                // the address change itself reports the long process.
                Enabled = false;
                OnLongProcessChanged(new LongProcessChangedEventArgs(true));
                // The drive is addressed by its slave id, so the write reaches it whatever its
                // current short address is.
                var slaveAddrWrite = new CALRIZATermKL6831KL6841.Commands.SlaveAddrWrite(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = SMIAddressType.SlaveId,
                    Address = Device.SlaveId,
                    NewAddress = newAddress
                };
                slaveAddrWrite.Execute();

                // On NACK the model is not touched and no AddressChanged is raised. The return
                // still passes through the finally block, which re-enables the control.
                if (slaveAddrWrite.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Resources.NACKSlaveResponse, Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The old address is read before it is overwritten, so the event can carry both,
                // e.g. 3 and 7.
                byte oldAddress = Device.Address;
                Device.Address = newAddress;
                OnAddressChanged(new AddressChangedEventArgs(oldAddress, newAddress));
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                // ApplicationException is caught first and only its message is shown. Any other
                // exception shows its full text, including the stack trace.
                MessageBox.Show(ex.Message, Resources.ErrorChangeAddress, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorChangeAddress, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs on every path, including the early NACK return and both catches. It
                // re-enables the control and ends the long process the host was told about.
                Enabled = true;
                OnLongProcessChanged(new LongProcessChangedEventArgs(false));
            }
        }

        /// <summary>
        /// Initializes the language for this user control with the Resource files.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                // DeviceInfos GroupBox
                groupBoxDeviceInfos.Text = Resources.DeviceInfos;
                // Label and button texts come from the resource file, so they follow the current
                // UI language.
                labelAddress.Text = Resources.Address;
                labelManufacturerCode.Text = Resources.ManufacturerCode;
                labelNewAddress.Text = Resources.NewAddress;
                buttonChangeAddress.Text = Resources.ChangeAddresses;

                // Device Infos
                textBoxAddress.Text = string.Format("{0}", Device.Address);
                // The new-address box starts out holding the current address.
                textBoxNewAddress.Text = textBoxAddress.Text;
                textBoxSlaveIdDec.Text = string.Format("{0}", Device.SlaveId);
                // The slave id is shown twice: in decimal above and in hexadecimal here, e.g. 26
                // becomes "0x1A".
                textBoxSlaveIdHex.Text = string.Format("0x{0:X}", Device.SlaveId);
                // The plain code is written first and is then replaced by the switch below.
                textBoxManufacturerCode.Text = string.Format("{0}", Device.ManufacturerCode);

                // Codes 1 to 4 and 6 to 10 get the form "code - manufacturer name". Every other
                // code, including 5 and 0, falls to default and shows only the number.
                switch (Device.ManufacturerCode)
                {
                    case 1:
                        textBoxManufacturerCode.Text = "1 - Dunkermotoren GmbH";
                        break;

                    case 2:
                        textBoxManufacturerCode.Text = "2 - Becker Antriebe GmbH";
                        break;

                    case 3:
                        textBoxManufacturerCode.Text = "3 - elero GmbH";
                        break;

                    case 4:
                        textBoxManufacturerCode.Text = "4 - Selve GmbH & Co.KG";
                        break;

                    case 6:
                        textBoxManufacturerCode.Text = "6 - Vestamatic GmbH";
                        break;

                    case 7:
                        textBoxManufacturerCode.Text = "7 - WAREMA Renkhoff GmbH";
                        break;

                    case 8:
                        textBoxManufacturerCode.Text = "8 - Groeninger Antriebstechnik GmbH";
                        break;

                    case 9:
                        textBoxManufacturerCode.Text = "9 - Gerhard Geiger GmbH & Co. KG";
                        break;

                    case 10:
                        textBoxManufacturerCode.Text = "10 - Griesser AG";
                        break;

                    default:
                        textBoxManufacturerCode.Text = string.Format("{0}", Device.ManufacturerCode);
                        break;
                }

                // Commands GroupBox
                groupBoxCommands.Text = Resources.Commands;
            }
            catch (Exception ex)
            {
                // Any exception while filling the texts is shown in a box rather than thrown, so
                // the control is still built, with the texts set so far.
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region Code created by the Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal is explicit; the base
            // class then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxCommands = new System.Windows.Forms.GroupBox();
            panelCommands = new System.Windows.Forms.Panel();
            groupBoxDeviceInfos = new System.Windows.Forms.GroupBox();
            textBoxManufacturerCode = new System.Windows.Forms.TextBox();
            textBoxAddress = new System.Windows.Forms.TextBox();
            labelSlaveIdHex = new System.Windows.Forms.Label();
            textBoxSlaveIdHex = new System.Windows.Forms.TextBox();
            labelSlaveIdDec = new System.Windows.Forms.Label();
            textBoxSlaveIdDec = new System.Windows.Forms.TextBox();
            labelManufacturerCode = new System.Windows.Forms.Label();
            labelSlaveId = new System.Windows.Forms.Label();
            labelAddress = new System.Windows.Forms.Label();
            labelNewAddress = new System.Windows.Forms.Label();
            textBoxNewAddress = new System.Windows.Forms.TextBox();
            buttonChangeAddress = new System.Windows.Forms.Button();
            groupBoxCommands.SuspendLayout();
            groupBoxDeviceInfos.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxCommands
            // 
            groupBoxCommands.Controls.Add(panelCommands);
            groupBoxCommands.Location = new System.Drawing.Point(3, 106);
            groupBoxCommands.Name = "groupBoxCommands";
            groupBoxCommands.Size = new System.Drawing.Size(867, 246);
            groupBoxCommands.TabIndex = 0;
            groupBoxCommands.TabStop = false;
            groupBoxCommands.Text = "Commands";
            // 
            // panelCommands
            // 
            panelCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            panelCommands.Location = new System.Drawing.Point(3, 18);
            panelCommands.Name = "panelCommands";
            panelCommands.Size = new System.Drawing.Size(861, 225);
            panelCommands.TabIndex = 1;
            // 
            // groupBoxDeviceInfos
            // 
            groupBoxDeviceInfos.Controls.Add(textBoxManufacturerCode);
            groupBoxDeviceInfos.Controls.Add(textBoxAddress);
            groupBoxDeviceInfos.Controls.Add(labelSlaveIdHex);
            groupBoxDeviceInfos.Controls.Add(textBoxSlaveIdHex);
            groupBoxDeviceInfos.Controls.Add(labelSlaveIdDec);
            groupBoxDeviceInfos.Controls.Add(textBoxSlaveIdDec);
            groupBoxDeviceInfos.Controls.Add(labelManufacturerCode);
            groupBoxDeviceInfos.Controls.Add(labelSlaveId);
            groupBoxDeviceInfos.Controls.Add(labelAddress);
            groupBoxDeviceInfos.Controls.Add(labelNewAddress);
            groupBoxDeviceInfos.Controls.Add(textBoxNewAddress);
            groupBoxDeviceInfos.Controls.Add(buttonChangeAddress);
            groupBoxDeviceInfos.Location = new System.Drawing.Point(3, 3);
            groupBoxDeviceInfos.Name = "groupBoxDeviceInfos";
            groupBoxDeviceInfos.Size = new System.Drawing.Size(867, 97);
            groupBoxDeviceInfos.TabIndex = 1;
            groupBoxDeviceInfos.TabStop = false;
            groupBoxDeviceInfos.Text = "Device Infos";
            // 
            // textBoxManufacturerCode
            // 
            textBoxManufacturerCode.Location = new System.Drawing.Point(565, 27);
            textBoxManufacturerCode.MaxLength = 1000;
            textBoxManufacturerCode.Name = "textBoxManufacturerCode";
            textBoxManufacturerCode.ReadOnly = true;
            textBoxManufacturerCode.Size = new System.Drawing.Size(293, 22);
            textBoxManufacturerCode.TabIndex = 30;
            textBoxManufacturerCode.Text = "0";
            // 
            // textBoxAddress
            // 
            textBoxAddress.Location = new System.Drawing.Point(87, 27);
            textBoxAddress.MaxLength = 20;
            textBoxAddress.Name = "textBoxAddress";
            textBoxAddress.ReadOnly = true;
            textBoxAddress.Size = new System.Drawing.Size(100, 22);
            textBoxAddress.TabIndex = 29;
            textBoxAddress.Text = "0";
            // 
            // labelSlaveIdHex
            // 
            labelSlaveIdHex.AutoSize = true;
            labelSlaveIdHex.Location = new System.Drawing.Point(370, 61);
            labelSlaveIdHex.Name = "labelSlaveIdHex";
            labelSlaveIdHex.Size = new System.Drawing.Size(30, 17);
            labelSlaveIdHex.TabIndex = 28;
            labelSlaveIdHex.Text = "hex";
            // 
            // textBoxSlaveIdHex
            // 
            textBoxSlaveIdHex.Location = new System.Drawing.Point(264, 58);
            textBoxSlaveIdHex.MaxLength = 20;
            textBoxSlaveIdHex.Name = "textBoxSlaveIdHex";
            textBoxSlaveIdHex.ReadOnly = true;
            textBoxSlaveIdHex.Size = new System.Drawing.Size(100, 22);
            textBoxSlaveIdHex.TabIndex = 27;
            textBoxSlaveIdHex.Text = "0x0";
            // 
            // labelSlaveIdDec
            // 
            labelSlaveIdDec.AutoSize = true;
            labelSlaveIdDec.Location = new System.Drawing.Point(193, 61);
            labelSlaveIdDec.Name = "labelSlaveIdDec";
            labelSlaveIdDec.Size = new System.Drawing.Size(31, 17);
            labelSlaveIdDec.TabIndex = 26;
            labelSlaveIdDec.Text = "dec";
            // 
            // textBoxSlaveIdDec
            // 
            textBoxSlaveIdDec.Location = new System.Drawing.Point(87, 58);
            textBoxSlaveIdDec.MaxLength = 20;
            textBoxSlaveIdDec.Name = "textBoxSlaveIdDec";
            textBoxSlaveIdDec.ReadOnly = true;
            textBoxSlaveIdDec.Size = new System.Drawing.Size(100, 22);
            textBoxSlaveIdDec.TabIndex = 25;
            textBoxSlaveIdDec.Text = "0";
            // 
            // labelManufacturerCode
            // 
            labelManufacturerCode.AutoSize = true;
            labelManufacturerCode.Location = new System.Drawing.Point(426, 30);
            labelManufacturerCode.Name = "labelManufacturerCode";
            labelManufacturerCode.Size = new System.Drawing.Size(133, 17);
            labelManufacturerCode.TabIndex = 10;
            labelManufacturerCode.Text = "Manufacturer Code:";
            // 
            // labelSlaveId
            // 
            labelSlaveId.AutoSize = true;
            labelSlaveId.Location = new System.Drawing.Point(19, 61);
            labelSlaveId.Name = "labelSlaveId";
            labelSlaveId.Size = new System.Drawing.Size(62, 17);
            labelSlaveId.TabIndex = 9;
            labelSlaveId.Text = "Slave Id:";
            // 
            // labelAddress
            // 
            labelAddress.AutoSize = true;
            labelAddress.Location = new System.Drawing.Point(19, 30);
            labelAddress.Name = "labelAddress";
            labelAddress.Size = new System.Drawing.Size(64, 17);
            labelAddress.TabIndex = 8;
            labelAddress.Text = "Address:";
            // 
            // labelNewAddress
            // 
            labelNewAddress.AutoSize = true;
            labelNewAddress.Location = new System.Drawing.Point(426, 61);
            labelNewAddress.Name = "labelNewAddress";
            labelNewAddress.TabIndex = 31;
            labelNewAddress.Text = "New Address:";
            // 
            // textBoxNewAddress
            // 
            textBoxNewAddress.Location = new System.Drawing.Point(565, 58);
            textBoxNewAddress.MaxLength = 2;
            textBoxNewAddress.Name = "textBoxNewAddress";
            textBoxNewAddress.Size = new System.Drawing.Size(60, 22);
            textBoxNewAddress.TabIndex = 32;
            // 
            // buttonChangeAddress
            // 
            buttonChangeAddress.Location = new System.Drawing.Point(631, 56);
            buttonChangeAddress.Name = "buttonChangeAddress";
            buttonChangeAddress.Size = new System.Drawing.Size(227, 26);
            buttonChangeAddress.TabIndex = 33;
            buttonChangeAddress.Text = "Change Address";
            buttonChangeAddress.Click += new System.EventHandler(ButtonChangeAddress_Click);
            // 
            // DeviceControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBoxDeviceInfos);
            Controls.Add(groupBoxCommands);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "DeviceControl";
            Size = new System.Drawing.Size(873, 570);
            groupBoxCommands.ResumeLayout(false);
            groupBoxDeviceInfos.ResumeLayout(false);
            groupBoxDeviceInfos.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// The IContainer instance.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The groupBoxCommands.
        /// </summary>
        private GroupBox groupBoxCommands;

        /// <summary>
        /// The groupBoxDeviceInfos.
        /// </summary>
        private GroupBox groupBoxDeviceInfos;

        /// <summary>
        /// The panelCommands.
        /// </summary>
        private Panel panelCommands;

        /// <summary>
        /// The labelManufacturerCode.
        /// </summary>
        private Label labelManufacturerCode;

        /// <summary>
        /// The labelSlaveId.
        /// </summary>
        private Label labelSlaveId;

        /// <summary>
        /// The labelAddress.
        /// </summary>
        private Label labelAddress;

        /// <summary>
        /// The labelSlaveIdDec.
        /// </summary>
        private Label labelSlaveIdDec;

        /// <summary>
        /// The textBoxSlaveIdDec.
        /// </summary>
        private TextBox textBoxSlaveIdDec;

        /// <summary>
        /// The textBoxManufacturerCode.
        /// </summary>
        private TextBox textBoxManufacturerCode;

        /// <summary>
        /// The textBoxAddress.
        /// </summary>
        private TextBox textBoxAddress;

        /// <summary>
        /// The labelSlaveIdHex.
        /// </summary>
        private Label labelSlaveIdHex;

        /// <summary>
        /// The textBoxSlaveIdHex.
        /// </summary>
        private TextBox textBoxSlaveIdHex;

        /// <summary>
        /// The labelNewAddress, textBoxNewAddress and buttonChangeAddress.
        /// </summary>
        private Label labelNewAddress;
        /// <summary>
        /// The designer sets MaxLength to 2, so at most two characters can be typed; the click
        /// handler still checks the range 0..15.
        /// </summary>
        private TextBox textBoxNewAddress;
        /// <summary>
        /// InitializeComponent wires its Click event to ButtonChangeAddress_Click.
        /// </summary>
        private Button buttonChangeAddress;

        #endregion
    }
}
