/*
 * A WinForms user control exposed to COM, which a host fills through RefreshData with device XML,
 * a bus communication object and user-data XML; it then sets the UI language, shows terminal
 * header data and firmware, and places a command panel for groups and broadcast. Scanning and
 * random addressing run on two BackgroundWorkers, whose completion handlers re-enable the UI. The
 * scan fills the shared list Model.Line.Instance.Devices, which BuildTreeView turns into nodes
 * under a root. Selecting the root shows panelDevices, and selecting a drive shows a new
 * DeviceControl whose events lock or rebuild the list. RefreshData must run before a scan or an
 * addressing, because both use the communication object, terminal data and culture it stores.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MSXML2;
using CALRIZATermKL6831KL6841.Properties;
using LongProcessChangedEventArgs = AldeLio.Controls.LongProcessChangedEventArgs;

namespace CALRIZATermKL6831KL6841
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(AxConfigKL6831KL6841Events))]
    [Guid("179622AE-C166-499B-A582-2180EF490D1E")]
    public partial class ConfigKL6831KL6841 : UserControl, AxConfigKL6831KL6841
    {
        #region Members

        #region nested classes
        /// <summary>
        /// ComVisible(false) keeps this parameterless delegate out of the COM type library; it
        /// types the Click event that the COM source interface raises.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ClickEventHandler();
        #endregion nested classes

        /// <summary>
        /// Filled by reference through RegSyncReadReq in RefreshData; the high byte and low byte
        /// are shown as two characters.
        /// </summary>
        private short firmwareVersion = 0;

        /// <summary>
        /// Addresses of the group, one bit per drive address (bit 0 = A0 .. bit 15 = A15).
        /// </summary>
        private uint groupAddresses = 0;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Wires base clicks to the COM Click event, lost focus to the helper, and children added
        /// later to ValidationHandler. ControlAdded is subscribed after InitializeComponent, so the
        /// children that InitializeComponent creates do not pass through that handler.
        /// </summary>
        public ConfigKL6831KL6841()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
            base.Click += this.ConfigKL6831KL6841_Click;
            this.LostFocus += this.ConfigKL6831KL6841_LostFocus;
            this.ControlAdded += ConfigKL6831KL6841_ControlAdded;
            OnCreateControl();
        }
        #endregion Constructor

        #region Events

        /// <summary>
        /// A parameterless event for COM clients, raised from the base Click in
        /// ConfigKL6831KL6841_Click only when it has a subscriber.
        /// </summary>
        public event ConfigKL6831KL6841.ClickEventHandler Click;

        #region RegisterFunction for Reg Free COM

        /// <summary>
        /// Because of ComRegisterFunction, registration calls this method; a failure is written to
        /// the console and rethrown, so the registration fails.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            try
            {
                AldeLio.ActiveXCtrlHelper.RegasmRegisterControl(t);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw;
            }
        }

        /// <summary>
        /// The unregistration counterpart of Register: the error is printed and rethrown in the
        /// same way.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction()]
        public static void Unregister(Type t)
        {
            try
            {
                AldeLio.ActiveXCtrlHelper.RegasmUnregisterControl(t);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw;
            }
        }
        #endregion RegisterFunction for Reg Free COM
        #endregion Events

        #region Properties

        /// <summary>
        /// All three are null until RefreshData sets them; the scan and addressing workers use them
        /// without a check.
        /// </summary>
        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; set; } = null;
        private Terminal.TerminalInfo TerminalInfo { get; set; } = null;
        private CultureInfo CurrentCultureInfo { get; set; } = null;

        /// <summary>
        /// Command panel for a group or for all drives.
        /// </summary>
        private Controls.Commands GroupCommands { get; set; } = null;
        #endregion Properties

        #region Event Handlers
        /// <summary>
        /// ControlAdded fires only for direct children of this control, so each of them is handed
        /// to the helper together with ValidationHandler.
        /// </summary>
        private void ConfigKL6831KL6841_ControlAdded(object sender, ControlEventArgs e)
        {
            AldeLio.ActiveXCtrlHelper.WireUpHandlers(e.Control, new EventHandler(ValidationHandler));
        }

        private void ConfigKL6831KL6841_LostFocus(object sender, EventArgs e)
        {
            AldeLio.ActiveXCtrlHelper.HandleFocus(this);
        }

        private void ConfigKL6831KL6841_Load(object sender, EventArgs e)
        {
            try
            {
                labelVersionValue.Text = string.Format("V{0}.{1}.{2}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor, Assembly.GetExecutingAssembly().GetName().Version.Build);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error ConfigKL6831KL6841_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigKL6831KL6841_Click(object sender, System.EventArgs e)
        {
            if (Click != null)
                Click();
        }

        /// <summary>
        /// Acts only once focus has left the whole control. It raises Leave and then Validating; if
        /// validation is cancelled, focus goes back to the active child and Validated is not
        /// raised.
        /// </summary>
        internal void ValidationHandler(object sender, EventArgs e)
        {
            if (this.ContainsFocus)
                return;
            this.OnLeave(e);
            if (this.CausesValidation)
            {
                CancelEventArgs e1 = new CancelEventArgs();
                this.OnValidating(e1);
                if (e1.Cancel && (this.ActiveControl != null))
                {
                    this.ActiveControl.Focus();
                    return;
                }
                this.OnValidated(e);
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // WM_SETFOCUS comes with the activation of the host form: raise OnEnter if it was not
            // raised yet.
            if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_SETFOCUS)
            {
                OnEnter(EventArgs.Empty);
            }
            else if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_PARENTNOTIFY)
            {
                // A mouse button pressed on a child: raise OnEnter before any other mouse action,
                // as a button would.
                if (AldeLio.ActiveXCtrlHelper.WM_LBUTTONDOWN == m.WParam.ToInt32() ||
                   AldeLio.ActiveXCtrlHelper.WM_RBUTTONDOWN == m.WParam.ToInt32())
                {
                    // Raises Enter only if focus is not already inside the control, so a click
                    // inside an active control does not raise it twice.
                    if (!ContainsFocus)
                        OnEnter(EventArgs.Empty);
                }
            }
            else if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_DESTROY)
            {
                // The container window is destroyed without a Dispose() call of the control.
                if (!IsDisposed && !Disposing)
                {
                    // Dispose runs only once: the checks skip it while disposal is under way or
                    // done.
                    Dispose();
                }
            }
            // The base procedure runs for every message, including those handled above, so normal
            // window processing goes on.
            base.WndProc(ref m);
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Entry point called by the host with the device XML node, the bus communication object
        /// and a user-data XML string: loads the terminal data, sets the language, fills the header
        /// and reads the firmware. Every failure ends in a message box.
        /// </summary>
        public void RefreshData(IXMLDOMNode deviceXmlNode, BKDCCOMLib.BkDevice deviceCommunicationInterface, object userData)
        {
            try
            {
                DeviceCommunicationInterface = deviceCommunicationInterface;

                XmlDocument slavePresentXmlDoc = new XmlDocument();
                // The parent of the device node and the node itself are copied into separate
                // documents, and TerminalInfo reads the position, channel, byte order and offsets
                // from them.
                slavePresentXmlDoc.LoadXml(deviceXmlNode.parentNode.xml);
                XmlDocument slaveConfigXmlDoc = new XmlDocument();
                slaveConfigXmlDoc.LoadXml(deviceXmlNode.xml);
                XmlDocument dataContext = new XmlDocument();
                // userData must be an XML string with a Params/LanguageId node. If the node is
                // missing, SelectSingleNode returns null, the next line throws, and the rest of
                // RefreshData is skipped in favour of the message box.
                dataContext.LoadXml(userData.ToString());

                TerminalInfo = new Terminal.TerminalInfo(slavePresentXmlDoc, slaveConfigXmlDoc, dataContext);
                // Text that does not parse leaves languageId at 0, which InitializeLanguage turns
                // into en-US.
                int.TryParse(dataContext.SelectSingleNode("Params/LanguageId").InnerText, out int languageId);

                // Clearing first leaves a single command panel when the host calls RefreshData
                // again.
                panelGroupCommands.Controls.Clear();
                // The panel is created before InitializeLanguage, because setting the combo box
                // index there leads to SetGroupCommandsAddress, which only aims an existing panel.
                GroupCommands = new Controls.Commands(DeviceCommunicationInterface, TerminalInfo);
                panelGroupCommands.Controls.Add(GroupCommands);
                InitializeLanguage(languageId);

                switch (TerminalInfo.ByteOrder)
                {
                    case Terminal.ByteOrder.BigEndian:
                        labelFormatValue.Text = "Motorola";
                        break;
                    case Terminal.ByteOrder.LittleEndian:
                        labelFormatValue.Text = "Intel";
                        break;
                    default:
                        labelFormatValue.Text = "???";
                        break;
                }

                // A position or channel of 0 or less is shown as "???".
                labelPositionValue.Text = TerminalInfo.Position > 0 ? TerminalInfo.Position.ToString() : "???";
                labelChannelValue.Text = TerminalInfo.Channel > 0 ? TerminalInfo.Channel.ToString() : "???";
                // A word is two bytes and a byte is eight bits: OffsetWord 3 and OffsetBit 16 give
                // 6 + 2 = "8 [Byte]".
                labelOffsetValue.Text = string.Format("{0} [Byte]", (TerminalInfo.StatusVariableInfo.OffsetWord * 2) + (TerminalInfo.StatusVariableInfo.OffsetBit / 8));
                labelTypeValue.Text = TerminalInfo.Type;

                // e.g. 0x4231 is shown as "B1 (0x4231)".
                DeviceCommunicationInterface.RegSyncReadReq(TerminalInfo.Position, 0, Terminal.IndexOffset.FirmwareVersion, 1, ref this.firmwareVersion);
                // The masks keep each character code in 0..255, even when the short is negative:
                // the high byte is shifted down to form the first character, and the low byte
                // forms the second.
                labelFirmwareValue.Text = string.Format("{0}{1} (0x{2:x02})", System.Convert.ToChar((this.firmwareVersion & 0xff00) >> 8), System.Convert.ToChar(this.firmwareVersion & 0x00ff), this.firmwareVersion);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error RefreshData()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the UI culture (7 gives de-DE, every other id en-US), reloads the resource strings
        /// and rebuilds the root node of the device list.
        /// </summary>
        private void InitializeLanguage(int languageId)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(((languageId == 7) ? "de-DE" : "en-US"));
                // Stored so that the worker threads can take over the same UI culture.
                CurrentCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

                // General
                labelPosition.Text = Resources.Position + ":";
                labelType.Text = Resources.Type + ":";
                labelChannel.Text = Resources.Channel + ":";
                labelOffset.Text = Resources.Offset + ":";
                labelFormat.Text = Resources.Format + ":";
                labelFirmware.Text = Resources.Firmware + ":";

                // Device Settings
                groupMain.Text = Resources.DeviceSettings;
                buttonScanDevices.Text = Resources.ScanDevices;
                // The progress label and bar stay hidden until a scan or an addressing uses them.
                labelProgress.Text = string.Empty;
                progressBar.Visible = false;
                groupBoxRandomAddressing.Text = Resources.RandomAddressing;
                checkBoxCompleteNewInstallation.Text = Resources.CompleteNewInstallation;
                checkBoxAscendingAddressingOrder.Text = Resources.AscendingAddressingOrder;
                labelInfoRandomAddressing.Text = Resources.InfoRandomAddressing;
                buttonRandomAddressing.Text = Resources.Start;
                groupBoxGroupCommands.Text = Resources.Commands;
                labelAddressType.Text = Resources.AddressType + ":";
                labelGroup.Text = Resources.Group + ":";
                // The item order sets the meaning of the index: 0 is broadcast and 1 is group, as
                // SetGroupCommandsAddress expects.
                comboBoxAddressType.Items.Clear();
                comboBoxAddressType.Items.AddRange(new object[] { Resources.Broadcast, Resources.Group });
                comboBoxAddressType.SelectedIndex = 0;

                // The key "Devices" is looked up by BuildTreeView and TreeViewDevices_AfterSelect.
                treeViewDevices.Nodes.Clear();
                treeViewDevices.SelectedNode = treeViewDevices.Nodes.Add("Devices", Resources.Devices);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Device list
        /// <summary>
        /// Rebuilds the drives under the root node from Model.Line.Instance, sorted by address, and
        /// selects the drive that was selected before (else the root).
        /// </summary>
        private void BuildTreeView()
        {
            // Selecting the root before clearing the children keeps the selection off a removed
            // node; setting SelectedNode raises AfterSelect, which shows the panel for that node.
            TreeNode devices = treeViewDevices.Nodes["Devices"];
            Model.Device selected = treeViewDevices.SelectedNode?.Tag as Model.Device;
            treeViewDevices.SelectedNode = devices;
            devices.Nodes.Clear();
            // Sorts the shared list in place, so the list itself is also ordered by address
            // afterwards.
            Model.Line.Instance.Devices.Sort((d1, d2) => d1.Address.CompareTo(d2.Address));
            foreach (Model.Device device in Model.Line.Instance.Devices)
            {
                // Address 3 with slave id 0x12ABCD is shown as "A3 - 0x0012ABCD". Drive nodes use
                // the key "Device", so only the root matches "Devices".
                TreeNode node = devices.Nodes.Add("Device", string.Format("A{0} - 0x{1:X8}", device.Address, device.SlaveId));
                node.Tag = device;
                // Only a drive that equals the one selected before is selected again, which raises
                // AfterSelect a second time and builds its dialog anew.
                if (device == selected)
                    treeViewDevices.SelectedNode = node;
            }
            devices.Expand();
        }

        /// <summary>
        /// The root shows the panel for all drives (addressing, group and broadcast commands), a
        /// drive its DeviceControl.
        /// </summary>
        private void TreeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = treeViewDevices.SelectedNode;
            if (node == null)
                return;

            // Each selection replaces the detail panel's content; a drive gets a new DeviceControl
            // every time it is selected.
            panelDetail.Controls.Clear();
            if (node.Name == "Devices")
            {
                panelDetail.Controls.Add(panelDevices);
            }
            else
            {
                Controls.DeviceControl nextControl = new Controls.DeviceControl((Model.Device)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                // The dialog can lock the list while a command runs and can rebuild it after it
                // changes a drive's address.
                nextControl.LongProcessChanged += new EventHandler<LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                nextControl.AddressChanged += new EventHandler<Controls.AddressChangedEventArgs>(this.DeviceDialog_AddressChanged);
                panelDetail.Controls.Add(nextControl);
            }
        }

        private void DeviceDialog_AddressChanged(object sender, Controls.AddressChangedEventArgs e)
        {
            // Rebuilding updates the node text and the sort order to the new address and selects
            // the same drive again.
            BuildTreeView();
        }

        /// <summary>
        /// The list and the scan button are off while a drive dialog runs a command.
        /// </summary>
        private void DeviceDialog_LongProcessChanged(object sender, LongProcessChangedEventArgs e)
        {
            this.treeViewDevices.Enabled = !e.LongProcessActive;
            this.buttonScanDevices.Enabled = !e.LongProcessActive;
        }
        #endregion Device list

        #region Scan
        /// <summary>
        /// The same button starts and cancels a scan.
        /// </summary>
        private void ButtonScanDevices_Click(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync only sets CancellationPending; the worker checks it before each
                // address, so the commands for the current address still finish first.
                if (backgroundWorkerScanDevices.IsBusy)
                    backgroundWorkerScanDevices.CancelAsync();
                else
                    StartScan();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Also called after an addressing the user accepted. The list and detail panel stay
        /// disabled, and the button reads Cancel, until RunWorkerCompleted restores them.
        /// </summary>
        private void StartScan()
        {
            treeViewDevices.Enabled = false;
            panelDetail.Enabled = false;
            buttonScanDevices.Text = Resources.Cancel;
            progressBar.Value = 0;
            progressBar.Visible = true;
            backgroundWorkerScanDevices.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread: reads slave id, manufacturer and drive type of the drive at each
        /// address 0..15 into Model.Line.Instance. An address without answer has no drive.
        /// </summary>
        private void BackgroundWorkerScanDevices_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // A worker thread does not take over the UI culture chosen in InitializeLanguage,
                // so it is set here. A failure is ignored, e.g. a null CurrentCultureInfo before
                // RefreshData, which CurrentUICulture rejects.
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { /* do nothing */ }

            Commands.SlaveIdRead slaveIdRead = new Commands.SlaveIdRead(TerminalInfo, DeviceCommunicationInterface) { AddressType = SMIAddressType.Address };
            Commands.Syn syn = new Commands.Syn(TerminalInfo, DeviceCommunicationInterface) { AddressType = SMIAddressType.Address };
            // The shared list is emptied at the start, so after a cancel or an error it holds only
            // the drives found so far.
            Model.Line.Instance.Devices.Clear();
            // byte is enough here: the loop stops at 15, well below 255.
            for (byte address = 0; address <= 15; address++)
            {
                if (worker.CancellationPending)
                    break;
                // The address is passed as the progress value; ProgressChanged turns it into the
                // label text and a percentage.
                worker.ReportProgress(address);
                try
                {
                    slaveIdRead.Address = address;
                    slaveIdRead.Execute();
                    // Only an address that answers the slave id read with STX is queried for
                    // manufacturer and drive type.
                    if (slaveIdRead.Response != SMISlaveResponse.STX)
                        continue;
                    syn.Address = address;
                    syn.Execute();
                    // A timeout in Syn after a good slave id read also skips the drive; any other
                    // exception ends the loop and arrives as e.Error in RunWorkerCompleted.
                    Model.Line.Instance.Devices.Add(new Model.Device() { Address = address, SlaveId = slaveIdRead.SlaveId, ManufacturerCode = syn.ManufacturerCode, DriveType = syn.DriveType });
                }
                catch (TimeoutSlaveResponseException)
                {
                    // no drive at this address
                }
            }
        }

        private void BackgroundWorkerScanDevices_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            labelProgress.Text = string.Format("{0}: A{1}", Resources.SearchingForSMIDevice, e.ProgressPercentage);
            // Counts the current address as done: address 0 gives 1 * 100 / 16 = 6, and address 15
            // gives 16 * 100 / 16 = 100.
            progressBar.Value = (e.ProgressPercentage + 1) * 100 / 16;
        }

        private void BackgroundWorkerScanDevices_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                treeViewDevices.Enabled = true;
                panelDetail.Enabled = true;
                buttonScanDevices.Text = Resources.ScanDevices;
                labelProgress.Text = string.Empty;
                progressBar.Visible = false;
                // After an error the tree is not rebuilt. A cancelled scan has no error, so it
                // reaches BuildTreeView and shows the drives found before the cancel.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                BuildTreeView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Scan

        #region Random addressing
        private void ButtonRandomAddressing_Click(object sender, EventArgs e)
        {
            // An addressing cannot be cancelled and does not start while either worker runs; the
            // scan button is disabled below, so no scan can start during it.
            if (backgroundWorkerAddressing.IsBusy || backgroundWorkerScanDevices.IsBusy)
                return;
            labelProgress.Text = Resources.AddressingDevices;
            treeViewDevices.Enabled = false;
            buttonScanDevices.Enabled = false;
            panelDevices.Enabled = false;
            backgroundWorkerAddressing.RunWorkerAsync();
        }

        private void BackgroundWorkerAddressing_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { /* do nothing */ }
            // The options are taken from the two check boxes when the worker starts.
            Commands.RandomAddressing randomAddressing = new Commands.RandomAddressing(TerminalInfo, DeviceCommunicationInterface)
            {
                CompleteNewInstallation = checkBoxCompleteNewInstallation.Checked,
                AscendingAddressingOrder = checkBoxAscendingAddressingOrder.Checked
            };
            randomAddressing.Execute();
            // AddressingInfo is a struct, since its fields are assigned without new; it carries
            // the error code and the drive count back through e.Result.
            Controls.AddressingInfo addressingInfo;
            addressingInfo.errorCode = randomAddressing.ErrorCode;
            addressingInfo.addressedDevices = randomAddressing.AddressedDevices;
            e.Result = addressingInfo;
        }

        /// <summary>
        /// Shows the result; after a successful addressing of drives a scan is offered.
        /// </summary>
        private void BackgroundWorkerAddressing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                treeViewDevices.Enabled = true;
                buttonScanDevices.Enabled = true;
                panelDevices.Enabled = true;
                labelProgress.Text = string.Empty;
                DialogResult dialogResult = DialogResult.No;
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Controls.AddressingInfo addressingInfo = (Controls.AddressingInfo)e.Result;
                switch (addressingInfo.errorCode)
                {
                    // Error code 0 means success. One drive selects the singular texts; 0 drives
                    // give only an information box; more drives use the plural texts and offer a
                    // scan with Yes/No.
                    case 0:
                        bool one = addressingInfo.addressedDevices == 1;
                        string text = string.Format("{0} {1}", addressingInfo.addressedDevices, one ? Resources.AddressedDevice : Resources.AddressedDevices);
                        if (addressingInfo.addressedDevices == 0)
                            MessageBox.Show(text, Resources.Addressing, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            dialogResult = MessageBox.Show(text + Environment.NewLine + (one ? Resources.ScanAddressedDevice : Resources.ScanAddressedDevices), Resources.Addressing, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        break;
                    // 254 has its own message; every other code gets the general addressing error.
                    case 254:
                        MessageBox.Show(Resources.ProgrammingAddressFailedThreeTimes, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    default:
                        MessageBox.Show(Resources.UnknownErrorOccurredWhileAddressing, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
                // The scan starts after the controls above were re-enabled, and StartScan then
                // locks them again for its own run.
                if (dialogResult == DialogResult.Yes)
                    StartScan();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Random addressing

        #region Group and broadcast commands
        private void ComboBoxAddressType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGroupCommandsAddress();
        }

        /// <summary>
        /// Takes the group as a list of drive addresses 0..15, e.g. "0, 3, 7".
        /// </summary>
        private void TextBoxGroup_Validating(object sender, CancelEventArgs e)
        {
            uint addresses = 0;
            // Commas and spaces both separate entries, and empty entries are dropped, so "0,3  7"
            // is taken like "0, 3, 7".
            foreach (string item in textBoxGroup.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // byte.TryParse rejects signs, letters and values over 255, and the check catches
                // 16..255. On a bad entry e.Cancel keeps focus in the box, and groupAddresses
                // keeps its previous value.
                if (!byte.TryParse(item, out byte address) || address > 15)
                {
                    MessageBox.Show(Resources.InputError0_15, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                // Each address sets its bit: "0, 3, 7" gives 1 + 8 + 128 = 0x89. A duplicate sets
                // the same bit again, and an empty text gives 0.
                addresses |= 1u << address;
            }
            groupAddresses = addresses;
            SetGroupCommandsAddress();
        }

        /// <summary>
        /// Aims the command panel at all drives (broadcast) or at the drives of the group.
        /// </summary>
        private void SetGroupCommandsAddress()
        {
            // The text box is enabled only in group mode. Before RefreshData creates the panel,
            // this method does no more than that.
            bool group = comboBoxAddressType.SelectedIndex == 1;
            textBoxGroup.Enabled = group;
            if (GroupCommands == null)
                return;
            GroupCommands.AddressType = group ? SMIAddressType.Group : SMIAddressType.Broadcast;
            // Broadcast sends address 0; group mode sends the bit mask from
            // TextBoxGroup_Validating.
            GroupCommands.Address = group ? groupAddresses : 0;
            GroupCommands.AddressOption = 0;
        }
        #endregion Group and broadcast commands

        #endregion Methods
    }
}
