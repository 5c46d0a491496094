/*
 * A Windows Forms user control, exposed to COM hosts, that shows a terminal's header data, sets
 * its options and scans the DALI devices behind it, using the BkDevice object the host passes to
 * RefreshData. RefreshData must come first: it stores that object, builds TerminalInfo from the
 * host XML, switches the UI language and starts a 100 ms timer that rewrites monitoring registers.
 * On the Options tab, a background worker reads parameters through ReadTerminalParameter, and the
 * event handlers write them back through WriteTerminalParameter, each write framed by
 * RemoveWriteProtection and SetWriteProtection. The shared initializingControls flag stops those
 * handlers from writing while code fills the controls. On the Device Settings tab, a second worker
 * enables quiescent mode, queries the chosen addresses, fills Model.Line.Instance and ends
 * quiescent mode. BuildTreeView then rebuilds the tree, and selecting a node loads a detail view
 * into panelDetail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using MSXML2;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace AldeLio
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach the
    /// control only through AxConfigKL6821, and the events of AxConfigKL6821Events are offered to
    /// COM event sinks. The Guid is the class identity written at registration, so changing it
    /// breaks every registration and host reference made under the old value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
   	[ComSourceInterfaces(typeof(AxConfigKL6821Events))]
	[Guid("3B68156C-0686-4D6C-9836-6438C84E6458")]
	public class ConfigKL6821 : UserControl,  AxConfigKL6821
    {
        #region Members

        #region nested classes
        /// <summary>
        /// Delegate of the argument-less Click event below; ComVisible(false) keeps the delegate
        /// type itself out of COM export.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ClickEventHandler();
        #endregion nested classes

        /// <summary>
        /// True while code fills controls (RefreshData, the switch to Options, the read worker's
        /// completion); every option handler returns at once while it is set, so a value set from
        /// code is not written back to the terminal. Each place that sets it resets it in a finally
        /// or right after, because a value left true would silently stop all option writes.
        /// </summary>
        private bool initializingControls = false;
        /// <summary>
        /// Last LongProcessActive value reported by a detail view; TabControlMain_Selecting refuses
        /// tab changes while it is true.
        /// </summary>
        private bool longProcessActive = false;
        /// <summary>
        /// Filled by reference from RegSyncReadReq in RefreshData and shown there as two characters
        /// plus the raw hex value.
        /// </summary>
        private short firmwareVersion = 0;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Order matters: visual styles are enabled before InitializeComponent creates any control,
        /// the extra handlers are attached once the controls exist, and OnCreateControl runs last,
        /// after the designer code has wired the Load handler.
        /// </summary>
        public ConfigKL6821()
        {
            // Must run before any control is created to affect the controls built by
            // InitializeComponent.
            Application.EnableVisualStyles();
            InitializeComponent();
            // Explicitly the inherited Control.Click, since the Click event declared in this class
            // hides it; the handler turns it into a call of that argument-less event.
            base.Click += this.ConfigKL6821_Click;
            this.LostFocus += this.ConfigKL6821_LostFocus;
            this.ControlAdded += ConfigKL6821_ControlAdded;
            // Called directly from the constructor rather than left to handle creation, so it runs
            // before any host has placed the control.
            OnCreateControl();
        }
        #endregion Constructor

        #region Events

        /// <summary>
        /// Declared with the same name as Control.Click and so hides it; code holding a
        /// ConfigKL6821 reference subscribes here, and it is raised with no arguments each time the
        /// inherited Click fires.
        /// </summary>
        public event ConfigKL6821.ClickEventHandler Click;

        #region RegisterFunction for Reg Free COM

        /// <summary>
        /// Runs when the type is registered for COM through the assembly registration tool;
        /// ActiveXCtrlHelper does the control-specific registration. The exception message goes to
        /// the console and the exception is rethrown, so the registration itself reports failure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            try
            {
                ActiveXCtrlHelper.RegasmRegisterControl(t);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Counterpart of Register, run on unregistration; same console message and rethrow when
        /// RegasmUnregisterControl fails.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction()]
        public static void Unregister(Type t)
        {
            try
            {
                ActiveXCtrlHelper.RegasmUnregisterControl(t);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw;
            }
        }
        #endregion RegisterFunction for Reg Fre COM
        #endregion Events


        #region Properties

        /// <summary>
        /// Set on each RefreshData call and used by every terminal read and write, the monitoring
        /// timer, both workers and every detail view created in TreeViewDevices_AfterSelect; it is
        /// null until the host calls RefreshData.
        /// </summary>
        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; set; } = null;
        /// <summary>
        /// Built in RefreshData from the host XML; supplies position, channel, byte order, status
        /// variable offset and type for the header, and is passed to every command object and
        /// detail view.
        /// </summary>
        private Terminal.TerminalInfo TerminalInfo { get; set; } = null;
        /// <summary>
        /// UI culture chosen in InitializeLanguage; both workers copy it to their own thread,
        /// because a worker thread otherwise looks up resources in its own default culture.
        /// </summary>
        private CultureInfo CurrentCultureInfo { get; set; } = null;
        #endregion Properties

        #region Event Handlers
        /// <summary>
        /// Runs for each control added directly to this UserControl and passes it, together with
        /// ValidationHandler, to ActiveXCtrlHelper.WireUpHandlers. The handler is attached after
        /// InitializeComponent, so the two group boxes the designer adds are not passed here.
        /// </summary>
        private void ConfigKL6821_ControlAdded(object sender, ControlEventArgs e)
        {
            ActiveXCtrlHelper.WireUpHandlers(e.Control, new EventHandler(ValidationHandler));
        }

        /// <summary>
        /// Leaves focus handling on LostFocus to ActiveXCtrlHelper.HandleFocus.
        /// </summary>
        private void ConfigKL6821_LostFocus(object sender, EventArgs e)
        {
            ActiveXCtrlHelper.HandleFocus(this);
        }

        /// <summary>
        /// Any failure while reading the version is shown in a message box instead of escaping to
        /// the host.
        /// </summary>
        private void ConfigKL6821_Load(object sender, EventArgs e)
        {
            try
            {
                labelVersionValue.Text = string.Format("V{0}.{1}.{2}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor, Assembly.GetExecutingAssembly().GetName().Version.Build);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error ConfigKL6821_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards the inherited Click to subscribers of this class's Click; with no subscriber
        /// nothing is raised.
        /// </summary>
        private void ConfigKL6821_Click(object sender, System.EventArgs e)
        {
            if (Click != null)
                Click();
        }

        /// <summary>
        /// Does nothing while focus is still anywhere inside this control, so moving between child
        /// controls raises no Leave. Once focus has left, it raises Leave and, when
        /// CausesValidation is set, Validating; a cancelled validation puts focus back on the
        /// active child and skips Validated.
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

        /// <summary>
        /// LinkDemand requires the immediate caller to hold unmanaged code permission. Each branch
        /// below only adds work before the default processing at the end.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            //
            // A message with WM_SETFOCUS is received in response to the host form activation.
            // If control didn't raise OnEnter for the host form yet (in case of initial activation)
            // raise OnEnter now.
            //
            if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_SETFOCUS)
            {
                // Raised on every WM_SETFOCUS without checking ContainsFocus, unlike the mouse
                // branch below, so Enter handlers can run on each activation.
                OnEnter(EventArgs.Empty);
            }
            else if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_PARENTNOTIFY)
            {
                // Control should behave like a button for mouse actions. For button control, when clicked, parent form receives
                // Activated and GetFocus events before the WM_LBUTTONDOWN message is sent. We have to raise OnEnter event from
                // WM_LBUTTONDOWN handler in order to guarantee that OnEnter is raised before any other mouse button action.
                // Catching WM_RBUTTONDOWN too since right clicking does not focus this control for some reason.
                if (AldeLio.ActiveXCtrlHelper.WM_LBUTTONDOWN == m.WParam.ToInt32() ||
                   AldeLio.ActiveXCtrlHelper.WM_RBUTTONDOWN == m.WParam.ToInt32())
                {
                    // The ContainsFocus check keeps a click inside an already focused control from
                    // raising Enter a second time.
                    if (!ContainsFocus)
                        OnEnter(EventArgs.Empty);
                }
            }
            else if (m.Msg == AldeLio.ActiveXCtrlHelper.WM_DESTROY)
            {
                //
                // The control container window is being destroyed.
                // WinForm control will not get a Dispose() call when MFC container is destroyed,
                // notify the control before its window rip gets away, otherwise AxHost wrapper will
                // get a NullReferenceException when it tries to access AxHost.window.Handle in
                // SetAboutBoxDelegate or GetAboutBoxDelegate.
                //
                if (!IsDisposed && !Disposing)
                {
                    // The IsDisposed and Disposing checks keep a second WM_DESTROY, or one
                    // arriving during disposal, from calling Dispose again.
                    Dispose();
                }
            }
            // Every message, including the three handled above, still reaches the default
            // processing.
            base.WndProc(ref m);
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Host entry point. The node's parent, the node itself and userData are each loaded into a
        /// separate XmlDocument, then the steps run in order: store the interface, build
        /// TerminalInfo, switch the language, fill the header, read the firmware word, start the
        /// timer. An exception at any step shows a message box and skips the rest, so the timer
        /// starts only when every earlier step succeeded; initializingControls is reset in finally
        /// either way.
        /// </summary>
        public void RefreshData(IXMLDOMNode deviceXmlNode, BKDCCOMLib.BkDevice deviceCommunicationInterface, object userData)
        {
            try
            {
                DeviceCommunicationInterface = deviceCommunicationInterface;
                initializingControls = true;

                XmlDocument slavePresentXmlDoc = new XmlDocument();
                // MSXML nodes and System.Xml documents are separate object models, so each node
                // crosses over as its xml text; the parent's markup contains the node itself.
                slavePresentXmlDoc.LoadXml(deviceXmlNode.parentNode.xml);

                XmlDocument slaveConfigXmlDoc = new XmlDocument();
                slaveConfigXmlDoc.LoadXml(deviceXmlNode.xml);

                XmlDocument dataContext = new XmlDocument();
                // userData must give well-formed XML from ToString with a Params/LanguageId
                // element; a null userData or non-XML text throws here and lands in the message
                // box below.
                dataContext.LoadXml(userData.ToString());

                // A new TerminalInfo replaces the previous one on each call, and later terminal
                // access uses the new one.
                TerminalInfo = new Terminal.TerminalInfo(slavePresentXmlDoc, slaveConfigXmlDoc, dataContext);
                // A missing LanguageId element makes SelectSingleNode return null and InnerText
                // throw; text that is not an integer leaves languageId at 0, which selects
                // English.
                int.TryParse(dataContext.SelectSingleNode("Params/LanguageId").InnerText, out int languageId);
                InitializeLanguage(languageId);

                // Big and little endian each get their own fixed label text; any other ByteOrder
                // value shows three question marks.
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

                // Position and Channel of 0 or below show ??? instead of a number.
                labelPositionValue.Text = TerminalInfo.Position > 0 ? TerminalInfo.Position.ToString() : "???";
                labelChannelValue.Text = TerminalInfo.Channel > 0 ? TerminalInfo.Channel.ToString() : "???";
                // Byte offset of the status variable: two bytes per word plus whole bytes of the
                // bit offset, with integer division. For OffsetWord 5 and OffsetBit 12 this gives
                // 10 + 1 = 11 [Byte].
                labelOffsetValue.Text = string.Format("{0} [Byte]", (TerminalInfo.StatusVariableInfo.OffsetWord * 2) + (TerminalInfo.StatusVariableInfo.OffsetBit / 8));
                labelTypeValue.Text = TerminalInfo.Type;

                // Reads the firmware word at TerminalInfo.Position into the field by reference.
                DeviceCommunicationInterface.RegSyncReadReq(TerminalInfo.Position, 0, Terminal.IndexOffset.FirmwareVersion, 1, ref this.firmwareVersion);
                // High byte and low byte become two characters, followed by the whole word in hex;
                // a word 0x4231 shows as B1 (0x4231). The masks keep each byte in 0 to 255 even
                // when the short is negative.
                labelFirmwareValue.Text = string.Format("{0}{1} (0x{2:x02})", System.Convert.ToChar((this.firmwareVersion & 0xff00) >> 8), System.Convert.ToChar(this.firmwareVersion & 0x00ff), this.firmwareVersion);

                // A repeated RefreshData sets the same interval and enables the timer again.
                this.timerOnlineMonitoring.Interval = 100;
                this.timerOnlineMonitoring.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error RefreshData()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                initializingControls = false;
            }
        }

        /// <summary>
        /// Switches the UI thread's culture and reloads every localised text from
        /// Properties.Resources, which looks strings up by CurrentUICulture. It also recreates the
        /// two tree root nodes, so any scanned devices shown under them disappear until
        /// BuildTreeView runs again. The two link blocks contain their own failures; any other
        /// exception stops the remaining texts and shows a message box.
        /// </summary>
        private void InitializeLanguage(int languageId)
        {
            try
            {
                treeViewDevices.Select();

                // de-DE for languageId 7, en-US for all others.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(((languageId == 7) ? "de-DE" : "en-US"));
                //UICulture CurrentUICulture -> The culture that is currently being used in the resource manager to look up culture-specific resources at run time.
                //CurrentCultureInfo -> The CultureInfo object that represents the culture used by the current thread.
                CurrentCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

                // General
                labelPosition.Text = Properties.Resources.Position + ":";
                // As for the position caption, each header caption is the resource word with a
                // colon appended here, so the resource strings carry no colon.
                labelType.Text = Properties.Resources.Type + ":";
                labelChannel.Text = Properties.Resources.Channel + ":";
                labelOffset.Text = Properties.Resources.Offset + ":";
                labelFormat.Text = Properties.Resources.Format + ":";
                labelFirmware.Text = Properties.Resources.Firmware + ":";

                // Device Settings
                tabPageDeviceSettings.Text = Properties.Resources.DeviceSettings;
                buttonScanDevices.Text = Properties.Resources.ScanDevices;
                // The roots are added with keys ControlGears and ControlDevices, which become
                // their Name; BuildTreeView looks them up by these keys and
                // TreeViewDevices_AfterSelect switches on the same names, so all three places must
                // agree.
                treeViewDevices.Nodes.Clear();
                treeViewDevices.Nodes.Add("ControlGears", Properties.Resources.ControlGears);
                treeViewDevices.Nodes.Add("ControlDevices", Properties.Resources.ControlDevices);

                // Options
                tabPageOptions.Text = Properties.Resources.Options;
                checkBoxPowerSupply.Text = Properties.Resources.DALIPowerSupply;
                labelInfo.Text = Properties.Resources.TabPageOptions_Info;
                labelDaliCommandOnEvent.Text = Properties.Resources.DaliCommandOnEvent;
                labelEvent.Text = Properties.Resources.Event;
                labelKBusWatchdog.Text = Properties.Resources.KBusWatchdog;
                labelDI1RisingEdge.Text = Properties.Resources.DI1RisingEdge;
                labelDI1FallingEdge.Text = Properties.Resources.DI1FallingEdge;
                labelDI2RisingEdge.Text = Properties.Resources.DI2RisingEdge;
                labelDI2FallingEdge.Text = Properties.Resources.DI2FallingEdge;
                checkBoxDoNotLockProcessImage.Text = Properties.Resources.DoNotLockTheProcessImage;
                buttonDefaultValues.Text = Properties.Resources.DefaultValues;
                buttonResetInactiveProcessImage.Text = Properties.Resources.ResetInactiveProcessImage;
                // Each link has its own try, so a failure in one shows error in that label only
                // and leaves the other link and the remaining texts untouched.
                try
                {
                    linkLabelProductDatabase.Text = Properties.Resources.ProductDatabase;
                    linkLabelProductDatabase.Links.Clear();
                    LinkLabel.Link itemDevice = new LinkLabel.Link();
                    // Added first: the link needs its label before Start and Length are set.
                    linkLabelProductDatabase.Links.Add(itemDevice);
                    // LinkData is what LinkLabelProductDatabase_LinkClicked passes to
                    // Process.Start; the link spans the whole label text.
                    itemDevice.LinkData = "https://www.dali-alliance.org/products/4844/kl6821-dali-dali-2-multi-master-and-power-supply";
                    itemDevice.Length = linkLabelProductDatabase.Text.Length;
                    itemDevice.Start = 0;
                }
                catch
                {
                    // With its links cleared the label shows error as plain text and opens
                    // nothing.
                    linkLabelProductDatabase.Text = "error";
                    linkLabelProductDatabase.Links.Clear();
                }
                try
                {
                    linkLabelProduct.Text = Properties.Resources.ProductInformation;
                    linkLabelProduct.Links.Clear();
                    LinkLabel.Link itemDevice = new LinkLabel.Link();
                    // Added first: the link needs its label before Start and Length are set.
                    linkLabelProduct.Links.Add(itemDevice);
                    // Language 7 selects the German page; every other id, including 0 from a
                    // failed parse, gets the English one.
                    itemDevice.LinkData = (languageId == 7 ? // EnglishId = 0, GermanId = 7
                        "https://www.vendor.example/de-de/produkte/i-o/busklemmen/kl6xxx-kommunikation/kl6821.html" :
                        "https://www.vendor.example/en-en/products/i-o/bus-terminals/kl6xxx-communication/kl6821.html");
                    itemDevice.Length = linkLabelProduct.Text.Length;
                    itemDevice.Start = 0;
                }
                catch
                {
                    linkLabelProduct.Text = "error";
                    linkLabelProduct.Links.Clear();
                }
                // Clears progress text and hides the bar left from an earlier scan.
                labelProgress.Text = string.Empty;
                progressBar.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The timer is disabled during the two synchronous writes and enabled again only after
        /// both return, so ticks cannot queue up behind a slow call. When a write throws, the catch
        /// shows a message box and the timer stays disabled, so the error appears once and
        /// monitoring writes stop until RefreshData enables the timer again.
        /// </summary>
        private void TimerOnlineMonitoring_Tick(object sender, EventArgs e)
        {
            try
            {
                this.timerOnlineMonitoring.Enabled = false;
                // The buffer is rebuilt on every tick; element 0 is sent by the second call,
                // elements 1 and 2 by the first.
                short[] arrDaliMonitoring = new short[3];
                arrDaliMonitoring[0] = 4096 + 1792; // DALI Monitoring  Production test: 1 primary gear + one source unit + 2 secondary slaves (KL Terminals)
                arrDaliMonitoring[1] = 1; // Parameter 1: Number of slaves in the first under process image variables.
                arrDaliMonitoring[2] = 5000; // Parameter 2: Activation delay (RUN + primary OP).

                // This call starts at element 1 and the next passes element 0, with different
                // third and fourth arguments, so the two parameter words are written before
                // element 0 on every tick.
                DeviceCommunicationInterface.RegSyncWriteReq(0, 99, 1, 2, ref arrDaliMonitoring[1]); // DALI Monitoring 
                DeviceCommunicationInterface.RegSyncWriteReq(0, 99, 0, 1, ref arrDaliMonitoring[0]); // DALI Monitoring 
                this.timerOnlineMonitoring.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error timerOnlineMonitoring_Tick()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region KL6821IsBusyWithSetParameter

        /// <summary>
        /// Reads one terminal parameter through a handshake on the control and status words and
        /// returns the input data. Phase one waits for status bits 14 and 15 to clear, writing
        /// control word 0 each time they are still set; phase two writes the request and waits for
        /// status bit 14. Each phase polls at most 20 times after 50 ms sleeps, about one second,
        /// then throws TimeoutTerminalResponseException. Called on the UI thread by option
        /// handlers, which then block, and on the read worker.
        /// </summary>
        private ushort[] ReadTerminalParameter(ushort parameter)
        {
            // Both output words are set to 0xffff before the handshake starts;
            // WriteTerminalParameter opens the same way.
            Commands.Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, new ushort[] { 0xffff, 0xffff });
            bool isBusy = true;
            // The status check follows the sleep, so even an idle channel costs at least 50 ms.
            for (int i = 1; i <= 20; i++)
            {
                Thread.Sleep(50);
                // if channel is not busy -> leave waiting loop
                if ((Commands.Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface) & (ushort)(0b1100000000000000)) == 0b0000000000000000)
                {
                    isBusy = false;
                    break;
                }
                // stop operation if channel is busy
                Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            }
            if (isBusy)
            {
                // channel still busy, abort
                throw new TimeoutTerminalResponseException();
            }
            // Builds the request: parameter bits 0 to 5 stay in control bits 0 to 5, parameter
            // bits 6 to 9 move to control bits 8 to 11, and bit 14 is set, leaving bit 6 clear.
            // Parameter 80 (0b1010000) gives 0x10 | 0x100 | 0x4000 = 0x4110; parameter 48 gives
            // 0x4030. Bits above 9 of the parameter are dropped.
            ushort control = (ushort)(parameter & 0b0000000000111111);
            control |= (ushort)((parameter << 2) & 0b0000111100000000);
            control |= 0b0100000000000000;
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, control);
            isBusy = true;
            for (int i = 1; i <= 20; i++)
            {
                Thread.Sleep(50);
                // if channel is busy -> leave waiting loop
                if ((Commands.Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface) & (ushort)(0b0100000000000000)) == 0b0100000000000000)
                {
                    isBusy = false;
                    break;
                }
            }
            if (isBusy)
            {
                throw new TimeoutTerminalResponseException();
            }
            // The answer is taken before the control word returns to 0, written twice. Callers
            // index elements 0 and 1 of the returned array, so it must hold at least two words.
            ushort[] value = Commands.Helper.ReadInputData(TerminalInfo, DeviceCommunicationInterface);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            return value;
        }

        /// <summary>
        /// Writes one parameter with the same handshake as ReadTerminalParameter: wait until status
        /// bits 14 and 15 are clear, put the value in the output data, write the request with bit 6
        /// added to bit 14, and wait for status bit 14; parameter 80 gives 0x4150. Callers frame it
        /// with RemoveWriteProtection and SetWriteProtection. After the handshake a second fixed
        /// sequence follows. The second wait can throw after the value has already been placed in
        /// the output data.
        /// </summary>
        private void WriteTerminalParameter(ushort parameter, ushort[] value)
        {
            Commands.Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, new ushort[] { 0xffff, 0xffff });
            bool isBusy = true;
            for (int i = 1; i <= 20; i++)
            {
                Thread.Sleep(50);
                // if channel is not busy -> leave waiting loop
                if ((Commands.Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface) & (ushort)(0b1100000000000000)) == 0b0000000000000000)
                {
                    isBusy = false;
                    break;
                }
                // stop operation if channel is busy
                Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            }
            if (isBusy)
            {
                // channel still busy, abort
                throw new TimeoutTerminalResponseException();
            }
            // The value array is written as passed; every caller builds it with two words, either
            // as read back by ReadTerminalParameter or created new for the watchdog.
            Commands.Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, value);
            ushort control = (ushort)(parameter & 0b0000000000111111);
            control |= (ushort)((parameter << 2) & 0b0000111100000000);
            // Same layout as the read request plus bit 6; parameter 96 gives 0x4120 | 0x0040 =
            // 0x4160.
            control |= 0b0100000001000000;
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, control);
            isBusy = true;
            for (int i = 1; i <= 20; i++)
            {
                Thread.Sleep(50);
                // if channel is busy -> leave waiting loop
                if ((Commands.Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface) & (ushort)(0b0100000000000000)) == 0b0100000000000000)
                {
                    isBusy = false;
                    break;
                }
            }
            if (isBusy)
            {
                throw new TimeoutTerminalResponseException();
            }
            // As after a read, control word 0 is written twice, here before the follow-up sequence
            // below.
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);

            // No process data to slave with id 0x7f'ffff (all) [Part 202 HF Dimming & User Operation]
            Commands.Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, new ushort[] { 0x00fb, 0x00cf });
            // Control words 1, 0, 1 follow the fixed output data, so control word 1 is left in
            // place when the method returns.
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 1);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 0);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, 1);
        }

        #endregion KL6821IsBusyWithSetParameter

        #region WriteProtection

        /// <summary>
        /// Writes the fixed word 0x4D89 to the write-protection register at the terminal's
        /// position. A non-zero return only shows a message box and does not throw, so the caller
        /// goes on to write the parameter.
        /// </summary>
        private void RemoveWriteProtection()
        {
            short sdoValue = 0x4D89;
            if (DeviceCommunicationInterface.RegSyncWriteReq(TerminalInfo.Position, 0, Terminal.IndexOffset.WriteProtection, 1, ref sdoValue) != 0)
                MessageBox.Show("Remove write protection failed", "Error RegSyncWriteReq()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Writes 0 to the same register; a non-zero return is reported in a message box and
        /// nothing is thrown.
        /// </summary>
        private void SetWriteProtection()
        {
            short sdoValue = 0x0;
            if (DeviceCommunicationInterface.RegSyncWriteReq(TerminalInfo.Position, 0, Terminal.IndexOffset.WriteProtection, 1, ref sdoValue) != 0)
                MessageBox.Show("Set write protection failed", "Error RegSyncWriteReq()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion WriteProtection

        #region GUI Events
        #region TabControl
        /// <summary>
        /// Index 1 is tabPageOptions, the second page added in InitializeComponent. Switching to it
        /// blanks and disables the option controls, then starts the read worker, whose completion
        /// enables and fills them again. initializingControls is set meanwhile, so blanking the
        /// controls writes nothing to the terminal. Any exception in this block is swallowed, and
        /// the flag is reset in finally.
        /// </summary>
        private void TabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedIndex == 1)
            {
                initializingControls = true;
                try
                {
                    //Clear Controls
                    checkBoxPowerSupply.Enabled = false;
                    this.comboBoxWatchdog.SelectedIndex = -1;
                    this.comboBoxWatchdog.Enabled = false;
                    this.comboBoxDI1RisingEdge.SelectedIndex = -1;
                    this.comboBoxDI1RisingEdge.Enabled = false;
                    this.comboBoxDI1FallingEdge.SelectedIndex = -1;
                    this.comboBoxDI1FallingEdge.Enabled = false;
                    this.comboBoxDI2RisingEdge.SelectedIndex = -1;
                    this.comboBoxDI2RisingEdge.Enabled = false;
                    this.comboBoxDI2FallingEdge.SelectedIndex = -1;
                    this.comboBoxDI2FallingEdge.Enabled = false;
                    checkBoxDoNotLockProcessImage.Checked = false;
                    checkBoxDoNotLockProcessImage.Enabled = false;
                    this.buttonResetInactiveProcessImage.Enabled = false;
                    this.buttonDefaultValues.Enabled = false;
                    // RunWorkerAsync cannot start a worker that is still busy, so a busy worker
                    // gets CancelAsync instead of a second run.
                    if (this.backgroundWorkerReadParameters.IsBusy)
                        backgroundWorkerReadParameters.CancelAsync();
                    else
                        backgroundWorkerReadParameters.RunWorkerAsync();
                }
                catch
                {
                    // do nothing
                }
                finally
                {
                    initializingControls = false;
                }
            }
        }

        /// <summary>
        /// Blocks every tab change while a detail view reports a long process or a device scan
        /// runs; since a switch to Options is cancelled here, no parameter reads start alongside
        /// that terminal traffic.
        /// </summary>
        private void TabControlMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = (this.longProcessActive || this.backgroundWorkerScanDevices.IsBusy);
        }
        #endregion TabControl

        #region TabPage: Options
        /// <summary>
        /// Reads parameter 48, sets bits 0 and 1 to 00 when checked and 01 when cleared, and writes
        /// the word back; bits 2 to 15, including the Do-not-lock flag in bit 2, are kept. Read
        /// back, the box is checked only when both bits are 0. The read and the write both run on
        /// the UI thread and can block it for several seconds while the handshakes poll.
        /// </summary>
        private void CheckBoxPowerSupply_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls)
                    return;

                ushort[] value = ReadTerminalParameter(48);
                // A read of 0x0006 becomes 0x0004 when checked and 0x0005 when cleared.
                if (checkBoxPowerSupply.Checked) // Power supply On
                    value[0] &= 0b1111111111111100;
                else // Power supply Off
                {
                    value[0] &= 0b1111111111111100; value[0] |= 1;
                }

                // Every option handler uses this order: unlock, write, relock; the read above
                // happens while protection is still set.
                RemoveWriteProtection();
                WriteTerminalParameter(48, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                // Timeouts show only the exception message under a localised title; any other
                // exception shows its full text. The other option handlers follow the same
                // pattern.
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxPowerSupply_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads nothing back: parameter 96 gets the command pair and parameter 97 a new word pair
        /// with 0 or 1 in element 0 and 0 in element 1. Index 0 and any index outside 1 to 19,
        /// including 20 and -1, write zeros to both. Indices 1 to 19 write flag 1 with the command
        /// listed for that index, the same table the edge handlers use and the read worker matches
        /// against.
        /// </summary>
        private void ComboBoxWatchdog_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls)
                    return;

                ushort[] value = new ushort[2];
                ushort[] command = new ushort[2];

                // Index to command word: 1 gives 0x00ff, 2 gives 0x05ff, 3 gives 0x06ff, and 4 to
                // 19 give 0x10ff to 0x1fff in steps of 0x0100; element 1 stays 0. Index 7, for
                // example, writes 0x13ff.
                switch (this.comboBoxWatchdog.SelectedIndex)
                {
                    case 0:
                        value[0] = 0x0000; command[1] = 0x0000; command[0] = 0x0000;
                        break;
                    case 1:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x00ff;
                        break;
                    case 2:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x05ff;
                        break;
                    case 3:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x06ff;
                        break;
                    case 4:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x10ff;
                        break;
                    case 5:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x11ff;
                        break;
                    case 6:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x12ff;
                        break;
                    case 7:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x13ff;
                        break;
                    case 8:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x14ff;
                        break;
                    case 9:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x15ff;
                        break;
                    case 10:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x16ff;
                        break;
                    case 11:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x17ff;
                        break;
                    case 12:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x18ff;
                        break;
                    case 13:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x19ff;
                        break;
                    case 14:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1aff;
                        break;
                    case 15:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1bff;
                        break;
                    case 16:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1cff;
                        break;
                    case 17:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1dff;
                        break;
                    case 18:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1eff;
                        break;
                    case 19:
                        value[0] = 0x0001; command[1] = 0x0000; command[0] = 0x1fff;
                        break;
                    default:
                        value[0] = 0x0000; command[1] = 0x0000; command[0] = 0x0000;
                        break;
                }

                RemoveWriteProtection();
                // Command (96) before flag (97), each in its own handshake; a timeout on 96 leaves
                // 97 untouched.
                WriteTerminalParameter(96, command);
                WriteTerminalParameter(97, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxWatchdog_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads parameter 80, the flag word shared by all four edges, and changes only the low
        /// byte of element 0: 0 for index 0 or an unmapped index, 1 for indices 1 to 19. The high
        /// byte (DI1 falling) and element 1 (DI2) go back as read. The command goes to parameter
        /// 64, then the flags to 80. Because each edge handler reads 80 afresh, the four handlers
        /// keep each other's bits.
        /// </summary>
        private void ComboBoxDI1RisingEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls) return;

                ushort[] value = ReadTerminalParameter(80);
                ushort[] command = new ushort[2];

                switch (this.comboBoxDI1RisingEdge.SelectedIndex)
                {
                    case 0:
                        // A read of {0x0101, 0x0000} with index 0 becomes {0x0100, 0x0000},
                        // leaving DI1 falling enabled.
                        value[0] &= 0b1111111100000000;
                        command[1] = 0x0000; command[0] = 0x0000;
                        break;
                    case 1:
                        // The low byte is replaced by 1; a read of 0x0100 becomes 0x0101.
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0xff;
                        break;
                    case 2:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x5ff;
                        break;
                    case 3:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x6ff;
                        break;
                    case 4:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x10ff;
                        break;
                    case 5:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x11ff;
                        break;
                    case 6:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x12ff;
                        break;
                    case 7:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x13ff;
                        break;
                    case 8:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x14ff;
                        break;
                    case 9:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x15ff;
                        break;
                    case 10:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x16ff;
                        break;
                    case 11:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x17ff;
                        break;
                    case 12:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x18ff;
                        break;
                    case 13:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x19ff;
                        break;
                    case 14:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1aff;
                        break;
                    case 15:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1bff;
                        break;
                    case 16:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1cff;
                        break;
                    case 17:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1dff;
                        break;
                    case 18:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1eff;
                        break;
                    case 19:
                        value[0] = (ushort)((value[0] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1fff;
                        break;
                    default:
                        value[0] &= 0b1111111100000000;
                        command[1] = 0x0000; command[0] = 0x0000;
                        break;
                }

                // Command to 64 before flags to 80, in separate handshakes.
                RemoveWriteProtection();
                WriteTerminalParameter(64, command);
                WriteTerminalParameter(80, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxDI1RisingEdge_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same scheme as DI1 rising, on the high byte of element 0: 0x00 for index 0 or unmapped
        /// indices, 0x01 (word bit 8) for indices 1 to 19, with the command going to parameter 65.
        /// The low byte holding the DI1 rising flag and all of element 1 are kept.
        /// </summary>
        private void ComboBoxDI1FallingEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls)
                    return;

                ushort[] value = ReadTerminalParameter(80);
                ushort[] command = new ushort[2];

                switch (this.comboBoxDI1FallingEdge.SelectedIndex)
                {
                    case 0:
                        value[0] &= 0b0000000011111111;
                        command[1] = 0x00; command[0] = 0x0000;
                        break;
                    case 1:
                        // Element 0 of 0x0001 becomes 0x0101, keeping DI1 rising enabled.
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0xff;
                        break;
                    case 2:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x5ff;
                        break;
                    case 3:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x6ff;
                        break;
                    case 4:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x10ff;
                        break;
                    case 5:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x11ff;
                        break;
                    case 6:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x12ff;
                        break;
                    case 7:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x13ff;
                        break;
                    case 8:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x14ff;
                        break;
                    case 9:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x15ff;
                        break;
                    case 10:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x16ff;
                        break;
                    case 11:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x17ff;
                        break;
                    case 12:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x18ff;
                        break;
                    case 13:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x19ff;
                        break;
                    case 14:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1aff;
                        break;
                    case 15:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1bff;
                        break;
                    case 16:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1cff;
                        break;
                    case 17:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1dff;
                        break;
                    case 18:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1eff;
                        break;
                    case 19:
                        value[0] = (ushort)((value[0] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1fff;
                        break;
                    default:
                        value[0] &= 0b0000000011111111;
                        command[1] = 0x00; command[0] = 0x0000;
                        break;
                }

                RemoveWriteProtection();
                // Parameter 65 takes this edge's command, 80 the shared flags.
                WriteTerminalParameter(65, command);
                WriteTerminalParameter(80, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxDI1FallingEdge_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as DI1 rising but on the low byte of element 1 of parameter 80, with the command in
        /// parameter 66; element 0 goes back unchanged.
        /// </summary>
        private void ComboBoxDI2RisingEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls)
                    return;

                ushort[] value = ReadTerminalParameter(80);
                ushort[] command = new ushort[2];

                switch (this.comboBoxDI2RisingEdge.SelectedIndex)
                {
                    case 0:
                        // Only the low byte of element 1 is cleared; 0x0101 becomes 0x0100.
                        value[1] &= 0b1111111100000000;
                        command[1] = 0x0000; command[0] = 0x0000;
                        break;
                    case 1:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0xff;
                        break;
                    case 2:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x5ff;
                        break;
                    case 3:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x6ff;
                        break;
                    case 4:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x10ff;
                        break;
                    case 5:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x11ff;
                        break;
                    case 6:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x12ff;
                        break;
                    case 7:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x13ff;
                        break;
                    case 8:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x14ff;
                        break;
                    case 9:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x15ff;
                        break;
                    case 10:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x16ff;
                        break;
                    case 11:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x17ff;
                        break;
                    case 12:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x18ff;
                        break;
                    case 13:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x19ff;
                        break;
                    case 14:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1aff;
                        break;
                    case 15:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1bff;
                        break;
                    case 16:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1cff;
                        break;
                    case 17:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1dff;
                        break;
                    case 18:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1eff;
                        break;
                    case 19:
                        value[1] = (ushort)((value[1] & 0b1111111100000000) | (ushort)0b00000001); command[1] = 0x00; command[0] = 0x1fff;
                        break;
                    default:
                        value[1] &= 0b1111111100000000;
                        command[1] = 0x0000; command[0] = 0x0000;
                        break;
                }

                RemoveWriteProtection();
                WriteTerminalParameter(66, command);
                WriteTerminalParameter(80, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxDI2RisingEdge_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// High byte of element 1 of parameter 80, command in parameter 67; element 0 and the low
        /// byte of element 1 are kept.
        /// </summary>
        private void ComboBoxDI2FallingEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initializingControls)
                    return;

                ushort[] value = this.ReadTerminalParameter(80);
                ushort[] command = new ushort[2];

                switch (this.comboBoxDI2FallingEdge.SelectedIndex)
                {
                    case 0:
                        value[1] &= 0b0000000011111111;
                        command[1] = 0x00; command[0] = 0x0000;
                        break;
                    case 1:
                        // Element 1 of 0x0001 becomes 0x0101.
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0xff;
                        break;
                    case 2:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x5ff;
                        break;
                    case 3:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x6ff;
                        break;
                    case 4:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x10ff;
                        break;
                    case 5:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x11ff;
                        break;
                    case 6:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x12ff;
                        break;
                    case 7:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x13ff;
                        break;
                    case 8:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x14ff;
                        break;
                    case 9:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x15ff;
                        break;
                    case 10:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x16ff;
                        break;
                    case 11:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x17ff;
                        break;
                    case 12:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x18ff;
                        break;
                    case 13:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x19ff;
                        break;
                    case 14:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1aff;
                        break;
                    case 15:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1bff;
                        break;
                    case 16:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1cff;
                        break;
                    case 17:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1dff;
                        break;
                    case 18:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1eff;
                        break;
                    case 19:
                        value[1] = (ushort)((value[1] & 0b0000000011111111) | (ushort)0b0000000100000000); command[1] = 0x00; command[0] = 0x1fff;
                        break;
                    default:
                        value[1] &= 0b0000000011111111;
                        command[1] = 0x00; command[0] = 0x0000;
                        break;
                }

                RemoveWriteProtection();
                WriteTerminalParameter(67, command);
                WriteTerminalParameter(80, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error comboBoxDI2FallingEdge_SelectedIndexChanged()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets or clears bit 2 of parameter 48 and keeps the power-supply bits 0 and 1. A
        /// terminal timeout here is shown in a message box.
        /// </summary>
        private void CheckBoxDoNotLockProcessImage_CheckedChanged(object sender, EventArgs e)
        {
            if (initializingControls)
                return;

            try
            {
                ushort[] value = ReadTerminalParameter(48);
                // A read of 0x0001 becomes 0x0005 when checked and stays 0x0001 when cleared.
                if (checkBoxDoNotLockProcessImage.Checked)
                    value[0] |= (ushort)0b0000000000000100;
                else
                    value[0] &= (ushort)0b1111111111111011;

                RemoveWriteProtection();
                WriteTerminalParameter(48, value);
                SetWriteProtection();
            }
            catch (TimeoutTerminalResponseException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies defaults by setting the controls from code while initializingControls is false,
        /// so every control that actually changes runs its own handler and writes its parameter to
        /// the terminal, one handshake series after another on the UI thread. Each handler catches
        /// its own errors, so a timeout in one shows a message box and the next default is still
        /// applied. The controls are disabled meanwhile and enabled again at the end.
        /// </summary>
        private void ButtonDefaultValues_Click(object sender, EventArgs e)
        {
            this.checkBoxPowerSupply.Enabled = false;
            this.comboBoxWatchdog.Enabled = false;
            this.comboBoxDI1RisingEdge.Enabled = false;
            this.comboBoxDI1FallingEdge.Enabled = false;
            this.comboBoxDI2RisingEdge.Enabled = false;
            this.comboBoxDI2FallingEdge.Enabled = false;
            checkBoxDoNotLockProcessImage.Enabled = false;
            this.buttonDefaultValues.Enabled = false;

            // Checked = true raises CheckedChanged only if the box was cleared, which then writes
            // parameter 48.
            this.checkBoxPowerSupply.Checked = true;
            if (this.comboBoxWatchdog.SelectedIndex != 0)
                this.comboBoxWatchdog.SelectedIndex = 0;

            // Default for DI1 rising is index 1, for DI2 rising index 2, for both falling edges
            // index 0; the if guards skip controls already at their default, so these cause no
            // write.
            if (this.comboBoxDI1RisingEdge.SelectedIndex != 1)
                this.comboBoxDI1RisingEdge.SelectedIndex = 1;
            if (this.comboBoxDI1FallingEdge.SelectedIndex != 0)
                this.comboBoxDI1FallingEdge.SelectedIndex = 0;

            if (this.comboBoxDI2RisingEdge.SelectedIndex != 2)
                this.comboBoxDI2RisingEdge.SelectedIndex = 2;
            if (this.comboBoxDI2FallingEdge.SelectedIndex != 0)
                this.comboBoxDI2FallingEdge.SelectedIndex = 0;

            // Applied last, so its handler reads parameter 48 after the power-supply write above
            // has completed.
            checkBoxDoNotLockProcessImage.Checked = false;

            checkBoxPowerSupply.Enabled = true;
            this.comboBoxWatchdog.Enabled = true;
            this.comboBoxDI1RisingEdge.Enabled = true;
            this.comboBoxDI1FallingEdge.Enabled = true;
            this.comboBoxDI2RisingEdge.Enabled = true;
            this.comboBoxDI2FallingEdge.Enabled = true;
            checkBoxDoNotLockProcessImage.Enabled = true;
            this.buttonDefaultValues.Enabled = true;
        }

        /// <summary>
        /// Works on the control word directly, without the parameter handshake or write protection.
        /// It toggles bit 11 from its current value; if status bit 9 is then set, it reads the
        /// control word again and toggles bit 11 back. The last write always clears bit 11. From
        /// 0x0000: 0x0800 is written, then 0x0000 when bit 9 was set, then 0x0000; with bit 9
        /// clear, 0x0800 is followed by 0x0000.
        /// </summary>
        private void ButtonResetInactiveProcessImage_Click(object sender, EventArgs e)
        {
            // The current word is read first, so all bits other than 11 are written back as they
            // were.
            ushort control = Commands.Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);
            control ^= 0b0000100000000000;
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, control);
            // The status word is read once, right after the write, with no wait in between.
            if ((Commands.Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface) & (ushort)0b0000001000000000) == 0b0000001000000000)
            {
                control = Commands.Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);
                control ^= 0b0000100000000000;
                Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, control);
            }
            control = (ushort)(control & (ushort)0b1111011111111111);
            Commands.Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, control);
        }
        #endregion TabPage: Options

        #endregion GUI Events

        #region Backgroundworker
        /// <summary>
        /// Carries the eight parameter reads from the read worker to its completion handler;
        /// e.Result is assigned only after the last read, so the handler never sees a partly filled
        /// instance, and its null checks guard each array anyway.
        /// </summary>
        private class EventCommands
        {
            /// <summary>
            /// Parameter 48: bits 0 and 1 power supply, bit 2 the Do-not-lock flag.
            /// </summary>
            public ushort[] arrPowerSupply;
            /// <summary>
            /// Parameter 64: command pair for DI1 rising.
            /// </summary>
            public ushort[] arrCommandDI1RisingEdges;
            /// <summary>
            /// Parameter 65: command pair for DI1 falling.
            /// </summary>
            public ushort[] arrCommandDI1FallingEdges;
            /// <summary>
            /// Parameter 66: command pair for DI2 rising.
            /// </summary>
            public ushort[] arrCommandDI2RisingEdges;
            /// <summary>
            /// Parameter 67: command pair for DI2 falling.
            /// </summary>
            public ushort[] arrCommandDI2FallingEdges;
            /// <summary>
            /// Parameter 80: element 0 holds the DI1 rising and falling flags in its low and high
            /// byte, element 1 the same for DI2.
            /// </summary>
            public ushort[] arrOptions;
            /// <summary>
            /// Parameter 96: command pair for the watchdog.
            /// </summary>
            public ushort[] arrKBusWatchdogCommand;
            /// <summary>
            /// Parameter 97: watchdog flag in the low byte of element 0.
            /// </summary>
            public ushort[] arrKBusWatchdogOption;
        }

        /// <summary>
        /// Runs on a worker thread and reads parameters 48, 80, 96, 97, 64, 65, 66 and 67 in that
        /// order. A timeout from any read ends the run and reaches the completion handler as
        /// e.Error. If each read only succeeds on its last poll, the whole run takes about 16
        /// seconds.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            EventCommands command = new EventCommands();
            try
            {
                // Resource lookups on this thread then use the language chosen in
                // InitializeLanguage; if CurrentCultureInfo is null, setting it throws, the catch
                // ignores that, and the reads run in the thread's own culture.
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { /* do nothing */ }

            // read current value power supply
            command.arrPowerSupply = ReadTerminalParameter(48);
            // Cancellation is checked between reads, never inside one, so it takes effect only
            // after the current handshake ends. Returning here sets neither e.Result nor e.Cancel.
            if (bw.CancellationPending) return;
            // read current options (DI1R; DI1F; DI2R; DI2F)
            command.arrOptions = ReadTerminalParameter(80);
            if (bw.CancellationPending) return;
            // read current command watchdog
            command.arrKBusWatchdogCommand = ReadTerminalParameter(96);
            if (bw.CancellationPending) return;
            // read current option watchdog
            command.arrKBusWatchdogOption = ReadTerminalParameter(97);
            if (bw.CancellationPending) return;
            // read current command DI1 rising
            command.arrCommandDI1RisingEdges = ReadTerminalParameter(64);
            if (bw.CancellationPending) return;
            // read current command DI1 falling
            command.arrCommandDI1FallingEdges = ReadTerminalParameter(65);
            if (bw.CancellationPending) return;
            // read current command DI2 rising
            command.arrCommandDI2RisingEdges = ReadTerminalParameter(66);
            if (bw.CancellationPending) return;
            // read current command DI2 falling
            command.arrCommandDI2FallingEdges = ReadTerminalParameter(67);
            if (bw.CancellationPending) return;

            e.Result = command;
        }

        /// <summary>
        /// Runs on the UI thread. Enables every option control first, whatever the outcome, then
        /// shows a message box on error, blanks the ComboBoxes when cancelled, and otherwise sets
        /// every control from the read words under initializingControls, so filling them writes
        /// nothing back. Each ComboBox starts at index 20, the &lt;Undefined&gt; entry, and moves
        /// only when its flag byte is 0 (index 0) or 1 with a command pair found in the table.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.checkBoxPowerSupply.Enabled = true;
            this.comboBoxWatchdog.Enabled = true;
            this.comboBoxDI1RisingEdge.Enabled = true;
            this.comboBoxDI1FallingEdge.Enabled = true;
            this.comboBoxDI2RisingEdge.Enabled = true;
            this.comboBoxDI2FallingEdge.Enabled = true;
            checkBoxDoNotLockProcessImage.Enabled = true;
            this.buttonResetInactiveProcessImage.Enabled = true;
            this.buttonDefaultValues.Enabled = true;
            // On error the controls stay enabled but blank, at index -1 from the tab switch.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Properties.Resources.ErrorWhileReadingTerminalParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (e.Cancelled)
            {
                // Clear dropdownListBoxes
                initializingControls = true;
                // Blanks the five ComboBoxes with writes suppressed; the checkboxes are not
                // touched here.
                this.comboBoxWatchdog.SelectedIndex = -1;
                this.comboBoxDI1RisingEdge.SelectedIndex = -1;
                this.comboBoxDI1FallingEdge.SelectedIndex = -1;
                this.comboBoxDI2RisingEdge.SelectedIndex = -1;
                this.comboBoxDI2FallingEdge.SelectedIndex = -1;
                initializingControls = false;
                return;
            }

            // An early return in the worker leaves e.Result null, which ends the handler here with
            // the controls enabled but still blank.
            if (!(e.Result is EventCommands)) return;

            // Adjust dropdownListBoxes
            initializingControls = true;

            try
            {
                EventCommands command = e.Result as EventCommands;

                // Power supply - Check
                if (command.arrPowerSupply != null)
                    checkBoxPowerSupply.Checked = (command.arrPowerSupply[0] & 0b0000000000000011) == 0b0000000000000000;

                // KBus Watchdog - Check
                this.comboBoxWatchdog.SelectedIndex = 20;
                // The watchdog flag is the low byte of element 0 of parameter 97: 0 selects index
                // 0, 1 with a known command pair selects 1 to 19, anything else keeps 20.
                if ((command.arrOptions != null) && (command.arrKBusWatchdogCommand != null))
                {
                    if ((command.arrKBusWatchdogOption[0] & 0b0000000011111111) == 0b0000000000000000)
                        this.comboBoxWatchdog.SelectedIndex = 0;

                    if ((command.arrKBusWatchdogOption[0] & 0b0000000011111111) == 0b0000000000000001)
                    {
                        // Reverse of the table in ComboBoxWatchdog_SelectedIndexChanged: element 1
                        // must be 0 and element 0 one of the twenty words. {0x13ff, 0x0000}
                        // selects index 7; a pair not in the table keeps index 20.
                        if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0000000011111111))
                            this.comboBoxWatchdog.SelectedIndex = 1;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0000010111111111))
                            this.comboBoxWatchdog.SelectedIndex = 2;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0000011011111111))
                            this.comboBoxWatchdog.SelectedIndex = 3;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001000011111111))
                            this.comboBoxWatchdog.SelectedIndex = 4;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001000111111111))
                            this.comboBoxWatchdog.SelectedIndex = 5;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001001011111111))
                            this.comboBoxWatchdog.SelectedIndex = 6;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001001111111111))
                            this.comboBoxWatchdog.SelectedIndex = 7;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001010011111111))
                            this.comboBoxWatchdog.SelectedIndex = 8;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001010111111111))
                            this.comboBoxWatchdog.SelectedIndex = 9;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001011011111111))
                            this.comboBoxWatchdog.SelectedIndex = 10;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001011111111111))
                            this.comboBoxWatchdog.SelectedIndex = 11;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001100011111111))
                            this.comboBoxWatchdog.SelectedIndex = 12;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001100111111111))
                            this.comboBoxWatchdog.SelectedIndex = 13;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001101011111111))
                            this.comboBoxWatchdog.SelectedIndex = 14;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001101111111111))
                            this.comboBoxWatchdog.SelectedIndex = 15;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001110011111111))
                            this.comboBoxWatchdog.SelectedIndex = 16;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001110111111111))
                            this.comboBoxWatchdog.SelectedIndex = 17;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001111011111111))
                            this.comboBoxWatchdog.SelectedIndex = 18;
                        else if ((command.arrKBusWatchdogCommand[1] == 0b0000000000000000) && (command.arrKBusWatchdogCommand[0] == 0b0001111111111111))
                            this.comboBoxWatchdog.SelectedIndex = 19;
                    }
                }

                // DI1 rising edge  - Check
                this.comboBoxDI1RisingEdge.SelectedIndex = 20;
                // DI1 rising takes its flag from the low byte of element 0 of parameter 80 and its
                // command from parameter 64.
                if ((command.arrOptions != null) && (command.arrCommandDI1RisingEdges != null))
                {
                    if ((command.arrOptions[0] & 0b0000000011111111) == 0b0000000000000000)
                        this.comboBoxDI1RisingEdge.SelectedIndex = 0;

                    if ((command.arrOptions[0] & 0b0000000011111111) == 0b0000000000000001)
                    {
                        // Option word 0x0001 with command {0x05ff, 0x0000} selects index 2.
                        if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0000000011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 1;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0000010111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 2;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0000011011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 3;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001000011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 4;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001000111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 5;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001001011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 6;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001001111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 7;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001010011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 8;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001010111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 9;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001011011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 10;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001011111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 11;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001100011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 12;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001100111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 13;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001101011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 14;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001101111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 15;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001110011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 16;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001110111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 17;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001111011111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 18;
                        else if ((command.arrCommandDI1RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1RisingEdges[0] == 0b0001111111111111))
                            this.comboBoxDI1RisingEdge.SelectedIndex = 19;
                    }
                }

                // DI1 falling edge  - Check
                this.comboBoxDI1FallingEdge.SelectedIndex = 20;
                if ((command.arrOptions != null) && (command.arrCommandDI1FallingEdges != null))
                {
                    // DI1 falling uses the high byte of element 0: after masking, 0x0000 gives
                    // index 0 and 0x0100 enables the command match. An option word 0x0101 enables
                    // both DI1 edges.
                    if ((command.arrOptions[0] & 0b1111111100000000) == 0b0000000000000000)
                        this.comboBoxDI1FallingEdge.SelectedIndex = 0;

                    if ((command.arrOptions[0] & 0b1111111100000000) == 0b0000000100000000)
                    {
                        if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0000000011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 1;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0000010111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 2;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0000011011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 3;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001000011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 4;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001000111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 5;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001001011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 6;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001001111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 7;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001010011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 8;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001010111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 9;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001011011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 10;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001011111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 11;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001100011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 12;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001100111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 13;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001101011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 14;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001101111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 15;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001110011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 16;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001110111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 17;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001111011111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 18;
                        else if ((command.arrCommandDI1FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI1FallingEdges[0] == 0b0001111111111111))
                            this.comboBoxDI1FallingEdge.SelectedIndex = 19;
                    }
                }

                // DI2 rising edge  - Check
                this.comboBoxDI2RisingEdge.SelectedIndex = 20;
                if ((command.arrOptions != null) && (command.arrCommandDI2RisingEdges != null))
                {
                    // DI2 rising: low byte of element 1, command from parameter 66.
                    if ((command.arrOptions[1] & 0b0000000011111111) == 0b0000000000000000)
                        this.comboBoxDI2RisingEdge.SelectedIndex = 0;

                    if ((command.arrOptions[1] & 0b0000000011111111) == 0b0000000000000001)
                    {
                        if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0000000011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 1;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0000010111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 2;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0000011011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 3;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001000011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 4;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001000111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 5;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001001011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 6;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001001111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 7;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001010011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 8;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001010111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 9;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001011011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 10;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001011111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 11;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001100011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 12;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001100111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 13;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001101011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 14;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001101111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 15;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001110011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 16;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001110111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 17;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001111011111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 18;
                        else if ((command.arrCommandDI2RisingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2RisingEdges[0] == 0b0001111111111111))
                            this.comboBoxDI2RisingEdge.SelectedIndex = 19;
                    }
                }

                // DI2 falling edge  - Check
                this.comboBoxDI2FallingEdge.SelectedIndex = 20;
                if ((command.arrOptions!= null) && (command.arrCommandDI2FallingEdges != null))
                {
                    // DI2 falling: high byte of element 1, command from parameter 67.
                    if ((command.arrOptions[1] & 0b1111111100000000) == 0b0000000000000000)
                        this.comboBoxDI2FallingEdge.SelectedIndex = 0;

                    if ((command.arrOptions[1] & 0b1111111100000000) == 0b0000000100000000)
                    {
                        if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0000000011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 1;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0000010111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 2;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0000011011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 3;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001000011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 4;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001000111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 5;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001001011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 6;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001001111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 7;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001010011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 8;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001010111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 9;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001011011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 10;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001011111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 11;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001100011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 12;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001100111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 13;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001101011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 14;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001101111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 15;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001110011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 16;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001110111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 17;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001111011111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 18;
                        else if ((command.arrCommandDI2FallingEdges[1] == 0b0000000000000000) && (command.arrCommandDI2FallingEdges[0] == 0b0001111111111111))
                            this.comboBoxDI2FallingEdge.SelectedIndex = 19;
                    }
                }

                // do not lock process image
                checkBoxDoNotLockProcessImage.Checked = false;
                // Follows bit 2 of parameter 48, the bit
                // CheckBoxDoNotLockProcessImage_CheckedChanged sets and clears.
                if ((command.arrPowerSupply != null) && (command.arrPowerSupply[0] & 0b0000000000000100) == 0b0000000000000100)
                    checkBoxDoNotLockProcessImage.Checked = true;

            }
            finally
            {
                // Reset in finally, so even an exception while filling the controls leaves later
                // user changes writing to the terminal; the exception itself is not caught here.
                initializingControls = false;
            }
        }
        #endregion Backgroundworker

        #region Tabpage Device Settings
        /// <summary>
        /// LinkData holds the target set in InitializeLanguage; Process.Start on that string hands
        /// it to the shell, and any failure, including a missing link, is ignored.
        /// </summary>
        private void LinkLabelProductDatabase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(e.Link.LinkData as string);
            }
            catch
            { /* Do nothing */ }
        }

        /// <summary>
        /// Same as the database link, for the product link whose target depends on the language.
        /// </summary>
        private void LinkLabelProduct_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(e.Link.LinkData as string);
            }
            catch
            { /* Do nothing */ }
        }
        /// <summary>
        /// Rebuilds the children of the two root nodes from Model.Line.Instance, which the scan
        /// worker fills. Each gear node is named ControlGear with the gear as Tag and one child per
        /// device type; each device node is named ControlDevice with one child per instance.
        /// TreeViewDevices_AfterSelect picks the detail view by these names. The roots must exist
        /// from InitializeLanguage; otherwise the lookup returns null and the next line throws.
        /// </summary>
        private void BuildTreeView()
        {
            TreeNode links;
            // Control Gears
            TreeNode cgs = treeViewDevices.Nodes["ControlGears"];
            cgs.Nodes.Clear();
            foreach (Model.ControlGear devCg in Model.Line.Instance.ControlGears)
            {
                int? add = devCg?.Address;
                // add is null for a null entry, and a comparison with null is false, so null
                // entries and negative addresses both drop out here.
                if (add >= 0)
                {
                    #region ControlGear
                    TreeNode c = new TreeNode(string.Format("{0} A{1}", Properties.Resources.ControlGear, devCg.Address))
                    {
                        Name = "ControlGear",
                        Tag = devCg,
                        ImageIndex = 1,
                        SelectedImageIndex = 1,
                    };
                    cgs.Nodes.Add(c);
                    if (devCg.DeviceTypes?.Count > 0)
                    {
                        foreach (Model.IControlGearDeviceType deviceType in devCg.DeviceTypes)
                        {
                            // The name embeds the device type in decimal, so 0x31 becomes
                            // ControlGearDeviceType49, the case label AfterSelect looks for.
                            links = new TreeNode()
                            {
                                Name = string.Format("ControlGearDeviceType{0}", deviceType.DeviceType),
                                Tag = devCg.DeviceTypes.Find(a => a.DeviceType == deviceType.DeviceType),
                            };
                            switch (deviceType.DeviceType)
                            {
                                case 0x01:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.EmergencyLighting, deviceType.DeviceType);
                                    links.ImageIndex = 4;
                                    links.SelectedImageIndex = 4;
                                    break;
                                case 0x02:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.DischargeLamp, deviceType.DeviceType);
                                    links.ImageIndex = 1;
                                    links.SelectedImageIndex = 1;
                                    break;
                                case 0x03:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.LowVoltageHalogenLamp, deviceType.DeviceType);
                                    links.ImageIndex = 5;
                                    links.SelectedImageIndex = 5;
                                    break;
                                case 0x04:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.DimmingBulb, deviceType.DeviceType);
                                    links.ImageIndex = 18;
                                    links.SelectedImageIndex = 18;
                                    break;
                                case 0x05:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.ConvertingDigitalSignalsIntoDCSignal, deviceType.DeviceType);
                                    links.ImageIndex = 1;
                                    links.SelectedImageIndex = 1;
                                    break;
                                case 0x06:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.LightEmittingDiode, deviceType.DeviceType);
                                    links.ImageIndex = 6;
                                    links.SelectedImageIndex = 6;
                                    break;
                                case 0x07:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.SwitchingFunction, deviceType.DeviceType);
                                    links.ImageIndex = 17;
                                    links.SelectedImageIndex = 17;
                                    break;
                                case 0x08:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.ColourTemperatureControl, deviceType.DeviceType);
                                    links.ImageIndex = 7;
                                    links.SelectedImageIndex = 7;
                                    break;
                                case 0x31:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.IntegratedBusPowerSupply, deviceType.DeviceType);
                                    links.ImageIndex = 11;
                                    links.SelectedImageIndex = 11;
                                    break;
                                case 0x32:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.MemoryBank1Extension, deviceType.DeviceType);
                                    links.ImageIndex = 12;
                                    links.SelectedImageIndex = 12;
                                    break;
                                case 0x33:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.EnergyReporting, deviceType.DeviceType);
                                    links.ImageIndex = 13;
                                    links.SelectedImageIndex = 13;
                                    break;
                                case 0x34:
                                    links.Text = string.Format("{0} DT{1}", Properties.Resources.DiagnosticAndMaintenance, deviceType.DeviceType);
                                    links.ImageIndex = 14;
                                    links.SelectedImageIndex = 14;
                                    break;
                                // An unknown type keeps an empty text and the gear image; its
                                // name, for example ControlGearDeviceType9, has no case in
                                // AfterSelect, so selecting it only clears the detail panel.
                                default:
                                    links.ImageIndex = 1;
                                    links.SelectedImageIndex = 1;
                                    break;
                            }
                            c.Nodes.Add(links);
                        }
                    }
                    #endregion ControlGear
                }
            }

            cgs.EnsureVisible();
            cgs.Expand();

            // Control Devices
            TreeNode cds = treeViewDevices.Nodes["ControlDevices"];
            cds.Nodes.Clear();
            foreach (Model.ControlDevice devCd in Model.Line.Instance.ControlDevices)
            {
                int? add = devCd?.Address;
                if (add >= 0)
                {
                    #region ControlDevice
                    TreeNode d = new TreeNode(string.Format("{0} A{1}", Properties.Resources.ControlDevice, devCd.Address))
                    {
                        Name = "ControlDevice",
                        Tag = devCd,
                        ImageIndex = 3,
                        SelectedImageIndex = 3,
                    };
                    cds.Nodes.Add(d);
                    if (devCd.Instances?.Count > 0)
                    {
                        foreach (Model.IControlDeviceInstanceType deviceType in devCd.Instances)
                        {
                            // Named ControlDeviceInstanceType plus the instance type in decimal;
                            // the text shows the instance address after iN.
                            links = new TreeNode()
                            {
                                Name = string.Format("ControlDeviceInstanceType{0}", deviceType.InstanceType),
                            };
                            switch (deviceType.InstanceType)
                            {
                                case 0x00:
                                    links.Text = string.Format("{0} iN{1}", Properties.Resources.GenericInstance, deviceType.InstanceAddress);
                                    links.ImageIndex = 15;
                                    links.SelectedImageIndex = 15;
                                    links.Tag = deviceType;
                                    break;
                                case 0x01:
                                    links.Text = string.Format("{0} iN{1}", Properties.Resources.PushButton, deviceType.InstanceAddress);
                                    links.ImageIndex = 8;
                                    links.SelectedImageIndex = 8;
                                    links.Tag = deviceType;
                                    break;
                                case 0x02:
                                    links.Text = string.Format("{0} iN{1}", Properties.Resources.AbsoluteInputDevice, deviceType.InstanceAddress);
                                    links.ImageIndex = 16;
                                    links.SelectedImageIndex = 16;
                                    links.Tag = deviceType;
                                    break;
                                case 0x03:
                                    links.Text = string.Format("{0} iN{1}", Properties.Resources.OccupancySensor, deviceType.InstanceAddress);
                                    links.ImageIndex = 9;
                                    links.SelectedImageIndex = 9;
                                    links.Tag = deviceType;
                                    break;
                                case 0x04:
                                    links.Text = string.Format("{0} iN{1}", Properties.Resources.LightSensor, deviceType.InstanceAddress);
                                    links.ImageIndex = 10;
                                    links.SelectedImageIndex = 10;
                                    links.Tag = deviceType;
                                    break;
                                default:
                                    // Unknown instance types get a generic text and a null Tag;
                                    // AfterSelect handles types 0 to 4 only, so selecting this
                                    // node just clears the detail panel.
                                    links.Text = string.Format("iT {0} iN{1}", deviceType.InstanceType, deviceType.InstanceAddress);
                                    links.ImageIndex = 3;
                                    links.SelectedImageIndex = 3;
                                    links.Tag = null;
                                    break;
                            }
                            d.Nodes.Add(links);
                        }
                    }
                    #endregion ControlDevice
                }
            }
            cds.EnsureVisible();
            cds.Expand();
        }

        /// <summary>
        /// Replaces the detail panel content with a view chosen by the node's name and built from
        /// its Tag, the communication interface and TerminalInfo. Every view's LongProcessChanged
        /// goes to DeviceDialog_LongProcessChanged; only the two list views also report
        /// AddressChanged, which rebuilds the tree, and addressing finished, which starts a rescan.
        /// A name with no case leaves the panel empty.
        /// </summary>
        private void TreeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = treeViewDevices.SelectedNode;
            if (node == null)
                return;

            // The previous view is removed before the new one is built, so the panel holds at most
            // one view.
            panelDetail.Controls.Clear();
            switch (node.Name)
            {
                case "ControlGears":
                    {
                        // The gear list view gets the live gear list from Model.Line.Instance
                        // instead of a Tag.
                        Controls.ControlGears nextControl = new AldeLio.Controls.ControlGears(Model.Line.Instance.ControlGears, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        nextControl.AddressChanged += new EventHandler<AldeLio.Controls.AddressChangedEventArgs>(this.DeviceDialog_AddressChanged);
                        nextControl.DeviceAddressingFinished += new EventHandler(this.ControlGears_DeviceAddressingFinished);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGear":
                    {
                        // Tag must hold the Model.ControlGear set in BuildTreeView; the cast
                        // throws for anything else, and the typed device-type and instance casts
                        // below follow the same rule.
                        Controls.ControlGear nextControl = new AldeLio.Controls.ControlGear(((Model.ControlGear)node.Tag), DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType1":
                    {
                        Controls.ControlGearDeviceType01 nextControl = new AldeLio.Controls.ControlGearDeviceType01((Model.ControlGearDeviceType01)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType2":
                    {
                        // Device types 2, 3 and 5 get views built without the model object from
                        // the node's Tag.
                        Controls.ControlGearDeviceType02 nextControl = new AldeLio.Controls.ControlGearDeviceType02(DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType3":
                    {
                        Controls.ControlGearDeviceType03 nextControl = new AldeLio.Controls.ControlGearDeviceType03(DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType4":
                    {
                        Controls.ControlGearDeviceType04 nextControl = new AldeLio.Controls.ControlGearDeviceType04((Model.ControlGearDeviceType04)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType5":
                    {
                        Controls.ControlGearDeviceType05 nextControl = new AldeLio.Controls.ControlGearDeviceType05(DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType6":
                    {
                        Controls.ControlGearDeviceType06 nextControl = new AldeLio.Controls.ControlGearDeviceType06((Model.ControlGearDeviceType06)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType7":
                    {
                        Controls.ControlGearDeviceType07 nextControl = new AldeLio.Controls.ControlGearDeviceType07((Model.ControlGearDeviceType07)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType8":
                    {
                        Controls.ControlGearDeviceType08 nextControl = new AldeLio.Controls.ControlGearDeviceType08((Model.ControlGearDeviceType08)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType49":
                    {
                        Controls.ControlGearDeviceType49 nextControl = new AldeLio.Controls.ControlGearDeviceType49((Model.ControlGearDeviceType49)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType50":
                    {
                        Controls.ControlGearDeviceType50 nextControl = new AldeLio.Controls.ControlGearDeviceType50((Model.ControlGearDeviceType50)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType51":
                    {
                        Controls.ControlGearDeviceType51 nextControl = new AldeLio.Controls.ControlGearDeviceType51((Model.ControlGearDeviceType51)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlGearDeviceType52":
                    {
                        Controls.ControlGearDeviceType52 nextControl = new AldeLio.Controls.ControlGearDeviceType52((Model.ControlGearDeviceType52)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDevices":
                    {
                        Controls.ControlDevices nextControl = new AldeLio.Controls.ControlDevices(DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        nextControl.AddressChanged += new EventHandler<AldeLio.Controls.AddressChangedEventArgs>(this.DeviceDialog_AddressChanged);
                        nextControl.DeviceAddressingFinished += new EventHandler(this.ControlDevices_DeviceAddressingFinished);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDevice":
                    {
                        Controls.ControlDevice nextControl = new Controls.ControlDevice((Model.ControlDevice)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDeviceInstanceType0":
                    {
                        Controls.ControlDeviceInstanceType00 nextControl = new Controls.ControlDeviceInstanceType00((Model.ControlDeviceInstanceType00)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDeviceInstanceType1":
                    {
                        Controls.ControlDeviceInstanceType01 nextControl = new Controls.ControlDeviceInstanceType01((Model.ControlDeviceInstanceType01)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDeviceInstanceType2":
                    {
                        Controls.ControlDeviceInstanceType02 nextControl = new Controls.ControlDeviceInstanceType02((Model.ControlDeviceInstanceType02)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDeviceInstanceType3":
                    {
                        Controls.ControlDeviceInstanceType03 nextControl = new Controls.ControlDeviceInstanceType03((Model.ControlDeviceInstanceType03)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
                case "ControlDeviceInstanceType4":
                    {
                        Controls.ControlDeviceInstanceType04 nextControl = new Controls.ControlDeviceInstanceType04((Model.ControlDeviceInstanceType04)node.Tag, DeviceCommunicationInterface, TerminalInfo);
                        nextControl.LongProcessChanged += new EventHandler<AldeLio.Controls.LongProcessChangedEventArgs>(this.DeviceDialog_LongProcessChanged);
                        panelDetail.Controls.Add(nextControl);
                    }
                    break;
            }
        }

        /// <summary>
        /// Any address change reported by a list view rebuilds the whole tree from the model.
        /// </summary>
        private void DeviceDialog_AddressChanged(object sender, Controls.AddressChangedEventArgs e)
        {
            BuildTreeView();
        }

        /// <summary>
        /// Stores the flag TabControlMain_Selecting checks and locks the tree and the scan button
        /// while a detail view runs a long process.
        /// </summary>
        private void DeviceDialog_LongProcessChanged(object sender, Controls.LongProcessChangedEventArgs e)
        {
            this.longProcessActive = e.LongProcessActive;
            this.treeViewDevices.Enabled = !e.LongProcessActive;
            this.buttonScanDevices.Enabled = !e.LongProcessActive;
        }

        /// <summary>
        /// Raised when the gear list view finishes addressing. A running scan is cancelled instead;
        /// otherwise a scan of gear addresses 0 to 63 with device-type queries starts. The device
        /// list is left null, so the worker skips control devices and keeps the device model as it
        /// was. Unlike ButtonScanDevices_Click, the tree and the Options tab stay enabled here; the
        /// completion handler enables them either way.
        /// </summary>
        private void ControlGears_DeviceAddressingFinished(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerScanDevices.IsBusy)
                    backgroundWorkerScanDevices.CancelAsync();
                else
                {
                    AddressSearchFilter filter = new AddressSearchFilter();
                    filter.AddressesControlGears = new List<byte>();
                    // The byte counter stops at 63, far below 255, so it cannot wrap; the list is
                    // built ascending, so the Sort below leaves it as is.
                    for (byte i = 0; i <= 63; i++)
                        filter.AddressesControlGears.Add(i);
                    filter.AddressesControlGears.Sort();
                    filter.QueryDeviceTypes = true;
                    foreach (Control control in panelDetail.Controls)
                        control.Enabled = false;
                    this.buttonScanDevices.Text = AldeLio.Properties.Resources.Cancel;
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 0;
                    this.backgroundWorkerScanDevices.RunWorkerAsync(filter);
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same for control devices: addresses 0 to 63 with instance queries, the gear list left
        /// null so the gear model is kept.
        /// </summary>
        private void ControlDevices_DeviceAddressingFinished(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerScanDevices.IsBusy)
                    backgroundWorkerScanDevices.CancelAsync();
                else
                {
                    AddressSearchFilter filter = new AddressSearchFilter();
                    filter.AddressesControlDevices = new List<byte>();
                    for (byte i = 0; i <= 63; i++)
                        filter.AddressesControlDevices.Add(i);
                    filter.AddressesControlDevices.Sort();
                    filter.QueryInstances = true;
                    foreach (Control control in panelDetail.Controls)
                        control.Enabled = false;
                    this.buttonScanDevices.Text = AldeLio.Properties.Resources.Cancel;
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 0;
                    this.backgroundWorkerScanDevices.RunWorkerAsync(filter);
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The button doubles as Cancel: while a scan runs its text is the Cancel resource and a
        /// click calls CancelAsync. Otherwise the filter dialog opens; after OK the filter is taken
        /// over, the tree, the Options tab and the detail controls are disabled, and the worker
        /// starts. BackgroundWorkerScanDevices_RunWorkerCompleted restores all of it.
        /// </summary>
        private void ButtonScanDevices_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerScanDevices.IsBusy)
                    backgroundWorkerScanDevices.CancelAsync();
                else
                {
                    var f = new Controls.SearchAddressFilterDialog();
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        treeViewDevices.Enabled = false;
                        tabPageOptions.Enabled = false;

                        AddressSearchFilter filter = new AddressSearchFilter();
                        // The settings are read from static members of SearchAddressFilterDialog,
                        // not from the instance f.
                        filter.AddressesControlGears = AldeLio.Controls.SearchAddressFilterDialog.AddressesControlGears;
                        filter.QueryDeviceTypes = AldeLio.Controls.SearchAddressFilterDialog.QueryDeviceTypes;
                        filter.AddressesControlDevices = AldeLio.Controls.SearchAddressFilterDialog.AddressesControlDevices;
                        filter.QueryInstances = AldeLio.Controls.SearchAddressFilterDialog.QueryInstances;
                        foreach (Control control in panelDetail.Controls)
                            control.Enabled = false;
                        this.buttonScanDevices.Text = AldeLio.Properties.Resources.Cancel;
                        this.progressBar.Visible = true;
                        this.progressBar.Value = 0;
                        this.backgroundWorkerScanDevices.RunWorkerAsync(filter);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Worker argument: a null or empty address list skips that half of the scan and leaves
        /// that model list untouched; the query flags decide whether device types or instances are
        /// read for each address that answers.
        /// </summary>
        private class AddressSearchFilter
        {
            public bool QueryDeviceTypes;
            public List<byte> AddressesControlGears;
            public bool QueryInstances;
            public List<byte> AddressesControlDevices;
        }

        #region BackgroundWorkerScanDevices_DoWork
        /// <summary>
        /// Runs on a worker thread. It puts all devices into quiescent mode, then queries each
        /// listed gear address for its device type and each listed device address for its instance
        /// count. It fills Model.Line.Instance and ends quiescent mode. An address that times out
        /// with TimeoutSlaveResponseException is treated as empty. Any other exception ends the
        /// scan, and quiescent mode is still ended before the exception leaves this method.
        /// </summary>
        private void BackgroundWorkerScanDevices_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument must be an AddressSearchFilter; all three callers pass one.
            BackgroundWorker worker = sender as BackgroundWorker;
            AddressSearchFilter filter = e.Argument as AddressSearchFilter;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { /* do nothing */ }

            // Set Commandregister (QUIESCENT MODE ENABLE)
            new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true, }.Execute();

            // Quiescent mode is enabled before this try, so the finally below runs only once
            // enabling has succeeded; from here on every exit sends the disabling broadcast.
            try
            {
            #region Control Gears
            // Reset before the device loop as well, so each kind of query gets its repeated first
            // execution. If the first address times out, the flag stays true and the repeat moves
            // to the first address that answers.
            bool firstQuery = true;
            if (filter.AddressesControlGears?.Count > 0)
            {
                Commands.Part102.QueryDeviceType communication_part102_QDT = new Commands.Part102.QueryDeviceType(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
                // Cleared only when gear addresses were given; a cancel mid-loop leaves a partial
                // list that is still sorted and shown.
                Model.Line.Instance.ControlGears.Clear();
                foreach (byte addressControlGears in filter.AddressesControlGears)
                {
                    try
                    {
                        // Checked before each address, so the current address finishes first;
                        // break skips the remaining gear addresses but not the sort, the device
                        // half or the finally.
                        if (worker.CancellationPending)
                            break;
                        // The gear address itself is the progress value (0 to 63);
                        // BackgroundWorkerScanDevices_ProgressChanged turns it into label text and
                        // a bar value.
                        worker.ReportProgress(addressControlGears, ConfigKL6821.ScanDeviceState.searching);
                        communication_part102_QDT.Address = addressControlGears;
                        communication_part102_QDT.Execute();
                        // First query commands are unreliable means must be repeated
                        if (firstQuery)
                        {
                            communication_part102_QDT.Execute();
                            firstQuery = false;
                        }
                        Model.ControlGear cg = new Model.ControlGear()
                        {
                            Address = addressControlGears
                        };
                        // Every address that answered gets a ControlGear; when types are not
                        // queried, or the reply is 254 or an unlisted code, no device type is
                        // added to it.
                        if (filter.QueryDeviceTypes)
                        {
                            switch (communication_part102_QDT.DeviceType)
                            {
                                case 254:
                                default:
                                    break;
                                case 1:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType01(cg));
                                    break;
                                case 2:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType02(cg));
                                    break;
                                case 3:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType03(cg));
                                    break;
                                case 4:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType04(cg));
                                    break;
                                case 5:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType05(cg));
                                    break;
                                case 6:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType06(cg));
                                    break;
                                case 7:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType07(cg));
                                    break;
                                case 8:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType08(cg));
                                    break;
                                case 49:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType49(cg));
                                    break;
                                case 50:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType50(cg));
                                    break;
                                case 51:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType51(cg));
                                    break;
                                case 52:
                                    cg.DeviceTypes.Add(new Model.ControlGearDeviceType52(cg));
                                    break;
                                // 255 replaces the list with the result of CreateDeviceTypeList,
                                // which asks the gear for each of its types in turn.
                                case 255:
                                    worker.ReportProgress(addressControlGears, ConfigKL6821.ScanDeviceState.reading);
                                    cg.DeviceTypes = CreateDeviceTypeList(cg);
                                    break;
                            }
                        }
                        Model.Line.Instance.ControlGears.Add(cg);
                    }
                    catch (TimeoutSlaveResponseException)
                    {
                        // is a Timeout of KL6821 but slave is not available at this address
                    }
                }
                // Sorted by address ascending, whatever order the filter listed the addresses in.
                Model.Line.Instance.ControlGears.Sort(delegate (Model.ControlGear d1, Model.ControlGear d2) { return (d1.Address.CompareTo(d2.Address)); });
            }
            #endregion Control Gears

            #region Control Device
            firstQuery = true;
            if (filter.AddressesControlDevices?.Count > 0)
            {
                // One command object serves every address; only Address changes per iteration.
                Commands.Part103.QueryNumberOfInstances commuication_part103_QNOI = new Commands.Part103.QueryNumberOfInstances(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
                // Cleared before the loop, so when device addresses were given, a scan cancelled
                // during the gear half still empties this list and then stops at the first check
                // below.
                Model.Line.Instance.ControlDevices.Clear();
                foreach (byte addressControlDevices in filter.AddressesControlDevices)
                {
                    try
                    {
                        if (worker.CancellationPending)
                            break;
                        // Device addresses are reported plus 64, so 0 to 63 map to 64 to 127 and
                        // the progress handler can tell them from gears; device 10 reports 74.
                        worker.ReportProgress(addressControlDevices + 64, ConfigKL6821.ScanDeviceState.searching);
                        commuication_part103_QNOI.Address = addressControlDevices;
                        commuication_part103_QNOI.Execute();
                        // First query commands are unreliable means must be repeated
                        if (firstQuery)
                        {
                            commuication_part103_QNOI.Execute();
                            firstQuery = false;
                        }
                        Model.ControlDevice cd = new Model.ControlDevice()
                        {
                            Address = addressControlDevices
                        };
                        // Instances are read only when the device reports at least one and the
                        // filter asks for them; otherwise Instances stays as the new ControlDevice
                        // has it.
                        if ((commuication_part103_QNOI.NumberOfInstances >= 1) && (filter.QueryInstances))
                        {
                            worker.ReportProgress(addressControlDevices + 64, ConfigKL6821.ScanDeviceState.reading);
                            cd.Instances = CreateControlDeviceInstanceList(addressControlDevices, commuication_part103_QNOI.NumberOfInstances);
                        }
                        Model.Line.Instance.ControlDevices.Add(cd);
                    }
                    catch (TimeoutSlaveResponseException)
                    {
                        // is a Timeout of KL6821 but slave is not available at this address
                    }
                }
                Model.Line.Instance.ControlDevices.Sort(delegate (Model.ControlDevice d1, Model.ControlDevice d2) { return (d1.Address.CompareTo(d2.Address)); });
            }
            #endregion Control Device

            }
            finally
            {
                // Resume Commandregister (QUIESCENT MODE DISABLE)
                new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false, }.Execute();
            }

            // A cancelled scan also reaches this line, so the completion handler never sees
            // Cancelled; it rebuilds the tree from Model.Line.Instance and does not read e.Result.
            e.Result = Model.Line.Instance;
        }

        /// <summary>
        /// Asks the gear for its next device type up to 20 times, adding a model for each listed
        /// code and stopping at 254; unlisted codes are skipped without ending the loop. Any
        /// exception ends the loop and returns the types found so far. Replies 6, 8, 254 give DT06
        /// and DT08 after three queries; 20 replies without 254 give at most 20 entries.
        /// </summary>
        private List<Model.IControlGearDeviceType> CreateDeviceTypeList(Model.ControlGear controlGear)
        {
            List<Model.IControlGearDeviceType> result = new List<Model.IControlGearDeviceType>();
            try
            {
                Commands.Part102.QueryNextDeviceType communication_part102_QNDT = new Commands.Part102.QueryNextDeviceType(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = controlGear.Address,
                    AddressType = DALIAddressType.Short,
                };

                try
                {
                    bool endList = false;
                    // The 20-query limit ends the loop even when 254 never arrives.
                    for (int i = 0; i < 20; i++)
                    {
                        communication_part102_QNDT.Execute();
                        switch (communication_part102_QNDT.DeviceType)
                        {
                            case 1:
                                result.Add(new Model.ControlGearDeviceType01(controlGear));
                                break;
                            case 2:
                                result.Add(new Model.ControlGearDeviceType02(controlGear));
                                break;
                            case 3:
                                result.Add(new Model.ControlGearDeviceType03(controlGear));
                                break;
                            case 4:
                                result.Add(new Model.ControlGearDeviceType04(controlGear));
                                break;
                            case 5:
                                result.Add(new Model.ControlGearDeviceType05(controlGear));
                                break;
                            case 6:
                                result.Add(new Model.ControlGearDeviceType06(controlGear));
                                break;
                            case 7:
                                result.Add(new Model.ControlGearDeviceType07(controlGear));
                                break;
                            case 8:
                                result.Add(new Model.ControlGearDeviceType08(controlGear));
                                break;
                            case 49:
                                result.Add(new Model.ControlGearDeviceType49(controlGear));
                                break;
                            case 50:
                                result.Add(new Model.ControlGearDeviceType50(controlGear));
                                break;
                            case 51:
                                result.Add(new Model.ControlGearDeviceType51(controlGear));
                                break;
                            case 52:
                                result.Add(new Model.ControlGearDeviceType52(controlGear));
                                break;
                            case 254:
                                endList = true;
                                break;
                        }
                        if (endList)
                            break;
                    }
                }
                catch
                {
                    // Do nothing
                }
            }
            catch
            {
                // Do nothing
            }
            return result;
        }

        /// <summary>
        /// Queries the type of each instance number from 0 to numberOfInstances - 1 and adds a
        /// model for types 0 to 4. A failed or unlisted instance is skipped and the loop continues,
        /// so the list can be shorter than numberOfInstances; 0 instances give an empty list.
        /// </summary>
        private List<Model.IControlDeviceInstanceType> CreateControlDeviceInstanceList(byte deviceAddress, byte numberOfInstances)
        {
            List<Model.IControlDeviceInstanceType> result = new List<Model.IControlDeviceInstanceType>();
            try
            {
                Commands.Part103.QueryInstanceType commuication_part103_QIT = new Commands.Part103.QueryInstanceType(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = deviceAddress,
                    AddressType = DALIAddressType.Short,
                    InstanceAddressType = DALIInstanceAddressType.Number,
                };
                // The byte counter cannot wrap: for 255 instances it stops when it reaches 255.
                for (byte instanceNumber = 0; instanceNumber < numberOfInstances; instanceNumber++)
                {
                    // One query object serves every instance; only InstanceAddress changes,
                    // addressed by number.
                    commuication_part103_QIT.InstanceAddress = instanceNumber;
                    try
                    {
                        commuication_part103_QIT.Execute();
                        switch (commuication_part103_QIT.InstanceType)
                        {
                            case 0:
                                result.Add(new Model.ControlDeviceInstanceType00(instanceNumber, deviceAddress));
                                break;
                            case 1:
                                result.Add(new Model.ControlDeviceInstanceType01(instanceNumber, deviceAddress));
                                break;
                            case 2:
                                result.Add(new Model.ControlDeviceInstanceType02(instanceNumber, deviceAddress));
                                break;
                            case 3:
                                result.Add(new Model.ControlDeviceInstanceType03(instanceNumber, deviceAddress));
                                break;
                            case 4:
                                result.Add(new Model.ControlDeviceInstanceType04(instanceNumber, deviceAddress));
                                break;
                        }
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }
            catch
            {
                // Do nothing
            }
            return result;
        }
        /// <summary>
        /// Progress UserState: searching while an address is probed, reading while its device types
        /// or instances are read.
        /// </summary>
        private enum ScanDeviceState
        {
            searching,
            reading
        }
        #endregion BackgroundWorkerScanDevices_DoWork
        /// <summary>
        /// Decodes the value set by the worker: below 64 a gear address, 64 and above a device
        /// address plus 64. The bar shows the value as a share of 128, truncated: gear 32 gives 25,
        /// device 10 (74) gives 57, and device 63 (127) gives 99, so with addresses up to 63 the
        /// bar never reaches 100. Reports without a ScanDeviceState are ignored.
        /// </summary>
        private void BackgroundWorkerScanDevices_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is ScanDeviceState)) return;

            if ((ScanDeviceState)e.UserState == ScanDeviceState.searching)
            {
                if (e.ProgressPercentage < 64)
                    labelProgress.Text = string.Format("{0}: A{1}", AldeLio.Properties.Resources.SearchingForDALIControlGear, e.ProgressPercentage);
                else
                    labelProgress.Text = string.Format("{0}: A{1}", AldeLio.Properties.Resources.SearchingForDALIControlDevice, e.ProgressPercentage - 64);
            }
            else if ((ScanDeviceState)e.UserState == ScanDeviceState.reading)
            {
                if (e.ProgressPercentage < 64)
                    labelProgress.Text = string.Format("{0}: A{1}", AldeLio.Properties.Resources.ReadingInfoFromDALIControlGear, e.ProgressPercentage);
                else
                    labelProgress.Text = string.Format("{0}: A{1}", AldeLio.Properties.Resources.ReadingInfoFromDALIControlDevice, e.ProgressPercentage - 64);
            }
            progressBar.Value = ((int)(e.ProgressPercentage * 100d / 128d));
        }
        /// <summary>
        /// Restores everything the scan start disabled, the button text and the progress display,
        /// then either shows the error or rebuilds the tree.
        /// </summary>
        private void BackgroundWorkerScanDevices_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.treeViewDevices.Enabled = true;
                this.tabPageOptions.Enabled = true;
                foreach (Control control in panelDetail.Controls)
                    control.Enabled = true;
                this.buttonScanDevices.Text = AldeLio.Properties.Resources.ScanDevices;
                labelProgress.Text = string.Empty;
                progressBar.Visible = false;
                progressBar.Value = 0;
                // On error the tree is not rebuilt, though the worker's finally has already ended
                // quiescent mode and the model may hold a partial list.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                BuildTreeView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileScanningDevices, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Tabpage Device Settings

        #endregion Methods

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer and the image list, which InitializeComponent creates with
            // it as container; disposing them stops the timer, so no tick runs on a disposed
            // control.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: the header group holds the label pairs RefreshData fills, and the main
        /// tab control holds Device Settings at index 0 and Options at index 1, which
        /// TabControlMain_SelectedIndexChanged relies on. All five event ComboBoxes share one
        /// 21-item list whose positions the option handlers and the read-back code use as indices,
        /// with &lt;Undefined&gt; at 20. Only the scan worker is set to report progress and accept
        /// cancellation. Reordering items, pages or images here changes what the indices in the
        /// handlers mean.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigKL6821));
            this.groupHeader = new System.Windows.Forms.GroupBox();
            this.labelFirmwareValue = new System.Windows.Forms.Label();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.labelVersionValue = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelOffsetValue = new System.Windows.Forms.Label();
            this.labelPositionValue = new System.Windows.Forms.Label();
            this.labelTypeValue = new System.Windows.Forms.Label();
            this.labelFormatValue = new System.Windows.Forms.Label();
            this.labelChannelValue = new System.Windows.Forms.Label();
            this.groupMain = new System.Windows.Forms.GroupBox();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageDeviceSettings = new System.Windows.Forms.TabPage();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.buttonScanDevices = new System.Windows.Forms.Button();
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.linkLabelProduct = new System.Windows.Forms.LinkLabel();
            this.linkLabelProductDatabase = new System.Windows.Forms.LinkLabel();
            this.pictureBoxDALI2Logo = new System.Windows.Forms.PictureBox();
            this.checkBoxPowerSupply = new System.Windows.Forms.CheckBox();
            this.checkBoxDoNotLockProcessImage = new System.Windows.Forms.CheckBox();
            this.buttonResetInactiveProcessImage = new System.Windows.Forms.Button();
            this.comboBoxDI2FallingEdge = new System.Windows.Forms.ComboBox();
            this.comboBoxDI2RisingEdge = new System.Windows.Forms.ComboBox();
            this.comboBoxDI1FallingEdge = new System.Windows.Forms.ComboBox();
            this.comboBoxDI1RisingEdge = new System.Windows.Forms.ComboBox();
            this.comboBoxWatchdog = new System.Windows.Forms.ComboBox();
            this.buttonDefaultValues = new System.Windows.Forms.Button();
            this.labelKBusWatchdog = new System.Windows.Forms.Label();
            this.pictureBoxTerminal = new System.Windows.Forms.PictureBox();
            this.labelDI1RisingEdge = new System.Windows.Forms.Label();
            this.labelDI1FallingEdge = new System.Windows.Forms.Label();
            this.labelDI2RisingEdge = new System.Windows.Forms.Label();
            this.labelDI2FallingEdge = new System.Windows.Forms.Label();
            this.labelDaliCommandOnEvent = new System.Windows.Forms.Label();
            this.labelEvent = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.timerOnlineMonitoring = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerScanDevices = new System.ComponentModel.BackgroundWorker();
            this.groupHeader.SuspendLayout();
            this.groupMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageDeviceSettings.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDALI2Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTerminal)).BeginInit();
            this.SuspendLayout();
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.Add(this.labelFirmwareValue);
            this.groupHeader.Controls.Add(this.labelFirmware);
            this.groupHeader.Controls.Add(this.labelVersionValue);
            this.groupHeader.Controls.Add(this.labelFormat);
            this.groupHeader.Controls.Add(this.labelOffset);
            this.groupHeader.Controls.Add(this.labelChannel);
            this.groupHeader.Controls.Add(this.labelType);
            this.groupHeader.Controls.Add(this.labelPosition);
            this.groupHeader.Controls.Add(this.labelOffsetValue);
            this.groupHeader.Controls.Add(this.labelPositionValue);
            this.groupHeader.Controls.Add(this.labelTypeValue);
            this.groupHeader.Controls.Add(this.labelFormatValue);
            this.groupHeader.Controls.Add(this.labelChannelValue);
            this.groupHeader.Location = new System.Drawing.Point(10, 0);
            this.groupHeader.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupHeader.Size = new System.Drawing.Size(1599, 138);
            this.groupHeader.TabIndex = 2;
            this.groupHeader.TabStop = false;
            // 
            // labelFirmwareValue
            // 
            this.labelFirmwareValue.AutoSize = true;
            this.labelFirmwareValue.Location = new System.Drawing.Point(776, 86);
            this.labelFirmwareValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFirmwareValue.Name = "labelFirmwareValue";
            this.labelFirmwareValue.Size = new System.Drawing.Size(27, 25);
            this.labelFirmwareValue.TabIndex = 12;
            this.labelFirmwareValue.Text = "...";
            // 
            // labelFirmware
            // 
            this.labelFirmware.AutoSize = true;
            this.labelFirmware.Location = new System.Drawing.Point(568, 86);
            this.labelFirmware.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Size = new System.Drawing.Size(92, 25);
            this.labelFirmware.TabIndex = 11;
            this.labelFirmware.Text = "Firmware";
            // 
            // labelVersionValue
            // 
            this.labelVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionValue.Location = new System.Drawing.Point(1484, 14);
            this.labelVersionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersionValue.Name = "labelVersionValue";
            this.labelVersionValue.Size = new System.Drawing.Size(110, 18);
            this.labelVersionValue.TabIndex = 0;
            this.labelVersionValue.Text = "V0.0.0";
            this.labelVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFormat
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Location = new System.Drawing.Point(1156, 86);
            this.labelFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(73, 25);
            this.labelFormat.TabIndex = 1;
            this.labelFormat.Text = "Format";
            // 
            // labelOffset
            // 
            this.labelOffset.AutoSize = true;
            this.labelOffset.Location = new System.Drawing.Point(1156, 38);
            this.labelOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(64, 25);
            this.labelOffset.TabIndex = 2;
            this.labelOffset.Tag = "";
            this.labelOffset.Text = "Offset";
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(568, 38);
            this.labelChannel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(86, 25);
            this.labelChannel.TabIndex = 3;
            this.labelChannel.Text = "Channel";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(28, 86);
            this.labelType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(57, 25);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(28, 38);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(81, 25);
            this.labelPosition.TabIndex = 5;
            this.labelPosition.Text = "Position";
            // 
            // labelOffsetValue
            // 
            this.labelOffsetValue.AutoSize = true;
            this.labelOffsetValue.Location = new System.Drawing.Point(1346, 38);
            this.labelOffsetValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOffsetValue.Name = "labelOffsetValue";
            this.labelOffsetValue.Size = new System.Drawing.Size(27, 25);
            this.labelOffsetValue.TabIndex = 6;
            this.labelOffsetValue.Text = "...";
            // 
            // labelPositionValue
            // 
            this.labelPositionValue.AutoSize = true;
            this.labelPositionValue.Location = new System.Drawing.Point(213, 38);
            this.labelPositionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPositionValue.Name = "labelPositionValue";
            this.labelPositionValue.Size = new System.Drawing.Size(27, 25);
            this.labelPositionValue.TabIndex = 7;
            this.labelPositionValue.Text = "...";
            // 
            // labelTypeValue
            // 
            this.labelTypeValue.AutoSize = true;
            this.labelTypeValue.Location = new System.Drawing.Point(213, 86);
            this.labelTypeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTypeValue.Name = "labelTypeValue";
            this.labelTypeValue.Size = new System.Drawing.Size(27, 25);
            this.labelTypeValue.TabIndex = 8;
            this.labelTypeValue.Text = "...";
            // 
            // labelFormatValue
            // 
            this.labelFormatValue.AutoSize = true;
            this.labelFormatValue.Location = new System.Drawing.Point(1346, 86);
            this.labelFormatValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFormatValue.Name = "labelFormatValue";
            this.labelFormatValue.Size = new System.Drawing.Size(27, 25);
            this.labelFormatValue.TabIndex = 9;
            this.labelFormatValue.Text = "...";
            // 
            // labelChannelValue
            // 
            this.labelChannelValue.AutoSize = true;
            this.labelChannelValue.Location = new System.Drawing.Point(776, 38);
            this.labelChannelValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelChannelValue.Name = "labelChannelValue";
            this.labelChannelValue.Size = new System.Drawing.Size(27, 25);
            this.labelChannelValue.TabIndex = 10;
            this.labelChannelValue.Text = "...";
            // 
            // groupMain
            // 
            this.groupMain.Controls.Add(this.tabControlMain);
            this.groupMain.Location = new System.Drawing.Point(10, 146);
            this.groupMain.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupMain.Name = "groupMain";
            this.groupMain.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupMain.Size = new System.Drawing.Size(1599, 1018);
            this.groupMain.TabIndex = 4;
            this.groupMain.TabStop = false;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageDeviceSettings);
            this.tabControlMain.Controls.Add(this.tabPageOptions);
            this.tabControlMain.Location = new System.Drawing.Point(7, 18);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1585, 994);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.TabControlMain_SelectedIndexChanged);
            this.tabControlMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControlMain_Selecting);
            // 
            // tabPageDeviceSettings
            // 
            this.tabPageDeviceSettings.Controls.Add(this.labelProgress);
            this.tabPageDeviceSettings.Controls.Add(this.progressBar);
            this.tabPageDeviceSettings.Controls.Add(this.panelDetail);
            this.tabPageDeviceSettings.Controls.Add(this.buttonScanDevices);
            this.tabPageDeviceSettings.Controls.Add(this.treeViewDevices);
            this.tabPageDeviceSettings.Location = new System.Drawing.Point(4, 33);
            this.tabPageDeviceSettings.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabPageDeviceSettings.Name = "tabPageDeviceSettings";
            this.tabPageDeviceSettings.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabPageDeviceSettings.Size = new System.Drawing.Size(1577, 957);
            this.tabPageDeviceSettings.TabIndex = 1;
            this.tabPageDeviceSettings.Text = "Device Settings";
            this.tabPageDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(363, 870);
            this.labelProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(131, 25);
            this.labelProgress.TabIndex = 4;
            this.labelProgress.Text = "labelProgress";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(363, 906);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1198, 32);
            this.progressBar.TabIndex = 3;
            // 
            // panelDetail
            // 
            this.panelDetail.Location = new System.Drawing.Point(363, 8);
            this.panelDetail.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.panelDetail.Name = "panelDetail";
            this.panelDetail.Size = new System.Drawing.Size(1200, 854);
            this.panelDetail.TabIndex = 2;
            // 
            // buttonScanDevices
            // 
            this.buttonScanDevices.Location = new System.Drawing.Point(7, 870);
            this.buttonScanDevices.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonScanDevices.Name = "buttonScanDevices";
            this.buttonScanDevices.Size = new System.Drawing.Size(346, 70);
            this.buttonScanDevices.TabIndex = 1;
            this.buttonScanDevices.Text = "Scan Devices by address";
            this.buttonScanDevices.UseVisualStyleBackColor = true;
            this.buttonScanDevices.Click += new System.EventHandler(this.ButtonScanDevices_Click);
            // 
            // treeViewDevices
            // 
            this.treeViewDevices.FullRowSelect = true;
            this.treeViewDevices.HideSelection = false;
            this.treeViewDevices.ImageIndex = 0;
            this.treeViewDevices.ImageList = this.imageListTreeView;
            this.treeViewDevices.Location = new System.Drawing.Point(7, 8);
            this.treeViewDevices.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.SelectedImageIndex = 0;
            this.treeViewDevices.Size = new System.Drawing.Size(345, 852);
            this.treeViewDevices.TabIndex = 0;
            this.treeViewDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewDevices_AfterSelect);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "DALI.png");
            this.imageListTreeView.Images.SetKeyName(1, "ControlGear.png");
            this.imageListTreeView.Images.SetKeyName(2, "ControlGearError.png");
            this.imageListTreeView.Images.SetKeyName(3, "ControlDevice.png");
            this.imageListTreeView.Images.SetKeyName(4, "DeviceType01.png");
            this.imageListTreeView.Images.SetKeyName(5, "DeviceType03.png");
            this.imageListTreeView.Images.SetKeyName(6, "DeviceType06.png");
            this.imageListTreeView.Images.SetKeyName(7, "DeviceType08.png");
            this.imageListTreeView.Images.SetKeyName(8, "InstanceType01.png");
            this.imageListTreeView.Images.SetKeyName(9, "InstanceType03.png");
            this.imageListTreeView.Images.SetKeyName(10, "InstanceType04.png");
            this.imageListTreeView.Images.SetKeyName(11, "DeviceType49.png");
            this.imageListTreeView.Images.SetKeyName(12, "DeviceType50.png");
            this.imageListTreeView.Images.SetKeyName(13, "DeviceType51.png");
            this.imageListTreeView.Images.SetKeyName(14, "DeviceType52.png");
            this.imageListTreeView.Images.SetKeyName(15, "InstanceType00.png");
            this.imageListTreeView.Images.SetKeyName(16, "InstanceType02.png");
            this.imageListTreeView.Images.SetKeyName(17, "DeviceType07.png");
            this.imageListTreeView.Images.SetKeyName(18, "DeviceType04.png");
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.linkLabelProduct);
            this.tabPageOptions.Controls.Add(this.linkLabelProductDatabase);
            this.tabPageOptions.Controls.Add(this.pictureBoxDALI2Logo);
            this.tabPageOptions.Controls.Add(this.checkBoxPowerSupply);
            this.tabPageOptions.Controls.Add(this.checkBoxDoNotLockProcessImage);
            this.tabPageOptions.Controls.Add(this.buttonResetInactiveProcessImage);
            this.tabPageOptions.Controls.Add(this.comboBoxDI2FallingEdge);
            this.tabPageOptions.Controls.Add(this.comboBoxDI2RisingEdge);
            this.tabPageOptions.Controls.Add(this.comboBoxDI1FallingEdge);
            this.tabPageOptions.Controls.Add(this.comboBoxDI1RisingEdge);
            this.tabPageOptions.Controls.Add(this.comboBoxWatchdog);
            this.tabPageOptions.Controls.Add(this.buttonDefaultValues);
            this.tabPageOptions.Controls.Add(this.labelKBusWatchdog);
            this.tabPageOptions.Controls.Add(this.pictureBoxTerminal);
            this.tabPageOptions.Controls.Add(this.labelDI1RisingEdge);
            this.tabPageOptions.Controls.Add(this.labelDI1FallingEdge);
            this.tabPageOptions.Controls.Add(this.labelDI2RisingEdge);
            this.tabPageOptions.Controls.Add(this.labelDI2FallingEdge);
            this.tabPageOptions.Controls.Add(this.labelDaliCommandOnEvent);
            this.tabPageOptions.Controls.Add(this.labelEvent);
            this.tabPageOptions.Controls.Add(this.labelInfo);
            this.tabPageOptions.Location = new System.Drawing.Point(4, 33);
            this.tabPageOptions.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabPageOptions.Size = new System.Drawing.Size(1577, 957);
            this.tabPageOptions.TabIndex = 0;
            this.tabPageOptions.Text = "Options";
            this.tabPageOptions.UseVisualStyleBackColor = true;
            // 
            // linkLabelProduct
            // 
            this.linkLabelProduct.AutoSize = true;
            this.linkLabelProduct.Location = new System.Drawing.Point(942, 825);
            this.linkLabelProduct.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelProduct.Name = "linkLabelProduct";
            this.linkLabelProduct.Size = new System.Drawing.Size(156, 25);
            this.linkLabelProduct.TabIndex = 60;
            this.linkLabelProduct.TabStop = true;
            this.linkLabelProduct.Text = "linkLabelProduct";
            this.linkLabelProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelProduct_LinkClicked);
            // 
            // linkLabelProductDatabase
            // 
            this.linkLabelProductDatabase.AutoSize = true;
            this.linkLabelProductDatabase.Location = new System.Drawing.Point(942, 778);
            this.linkLabelProductDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelProductDatabase.Name = "linkLabelProductDatabase";
            this.linkLabelProductDatabase.Size = new System.Drawing.Size(240, 25);
            this.linkLabelProductDatabase.TabIndex = 59;
            this.linkLabelProductDatabase.TabStop = true;
            this.linkLabelProductDatabase.Text = "linkLabelProductDatabase";
            this.linkLabelProductDatabase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelProductDatabase_LinkClicked);
            // 
            // pictureBoxDALI2Logo
            // 
            this.pictureBoxDALI2Logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDALI2Logo.Image")));
            this.pictureBoxDALI2Logo.Location = new System.Drawing.Point(1309, 4);
            this.pictureBoxDALI2Logo.Name = "pictureBoxDALI2Logo";
            this.pictureBoxDALI2Logo.Size = new System.Drawing.Size(241, 128);
            this.pictureBoxDALI2Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDALI2Logo.TabIndex = 58;
            this.pictureBoxDALI2Logo.TabStop = false;
            // 
            // checkBoxPowerSupply
            // 
            this.checkBoxPowerSupply.AutoSize = true;
            this.checkBoxPowerSupply.Location = new System.Drawing.Point(32, 54);
            this.checkBoxPowerSupply.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPowerSupply.Name = "checkBoxPowerSupply";
            this.checkBoxPowerSupply.Size = new System.Drawing.Size(270, 29);
            this.checkBoxPowerSupply.TabIndex = 57;
            this.checkBoxPowerSupply.Text = "internal DALI power supply";
            this.checkBoxPowerSupply.UseVisualStyleBackColor = true;
            this.checkBoxPowerSupply.CheckedChanged += new System.EventHandler(this.CheckBoxPowerSupply_CheckedChanged);
            // 
            // checkBoxDoNotLockProcessImage
            // 
            this.checkBoxDoNotLockProcessImage.AutoSize = true;
            this.checkBoxDoNotLockProcessImage.Location = new System.Drawing.Point(32, 650);
            this.checkBoxDoNotLockProcessImage.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.checkBoxDoNotLockProcessImage.Name = "checkBoxDoNotLockProcessImage";
            this.checkBoxDoNotLockProcessImage.Size = new System.Drawing.Size(754, 29);
            this.checkBoxDoNotLockProcessImage.TabIndex = 56;
            this.checkBoxDoNotLockProcessImage.Text = "Do not lock the process image after DALI commands have been sent by DI1 or DI2.";
            this.checkBoxDoNotLockProcessImage.UseVisualStyleBackColor = true;
            this.checkBoxDoNotLockProcessImage.CheckedChanged += new System.EventHandler(this.CheckBoxDoNotLockProcessImage_CheckedChanged);
            // 
            // buttonResetInactiveProcessImage
            // 
            this.buttonResetInactiveProcessImage.Location = new System.Drawing.Point(540, 700);
            this.buttonResetInactiveProcessImage.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonResetInactiveProcessImage.Name = "buttonResetInactiveProcessImage";
            this.buttonResetInactiveProcessImage.Size = new System.Drawing.Size(370, 56);
            this.buttonResetInactiveProcessImage.TabIndex = 55;
            this.buttonResetInactiveProcessImage.Text = "Reset Inactive Process Image";
            this.buttonResetInactiveProcessImage.UseVisualStyleBackColor = true;
            this.buttonResetInactiveProcessImage.Click += new System.EventHandler(this.ButtonResetInactiveProcessImage_Click);
            // 
            // comboBoxDI2FallingEdge
            // 
            this.comboBoxDI2FallingEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDI2FallingEdge.FormattingEnabled = true;
            this.comboBoxDI2FallingEdge.Items.AddRange(new object[] {
            "Do Nothing",
            "Off",
            "Recall Max Level",
            "Recall Min Level",
            "Go To Scene 0",
            "Go To Scene 1",
            "Go To Scene 2",
            "Go To Scene 3",
            "Go To Scene 4",
            "Go To Scene 5",
            "Go To Scene 6",
            "Go To Scene 7",
            "Go To Scene 8",
            "Go To Scene 9",
            "Go To Scene 10",
            "Go To Scene 11",
            "Go To Scene 12",
            "Go To Scene 13",
            "Go To Scene 14",
            "Go To Scene 15",
            "<Undefined>"});
            this.comboBoxDI2FallingEdge.Location = new System.Drawing.Point(249, 598);
            this.comboBoxDI2FallingEdge.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxDI2FallingEdge.MaxDropDownItems = 12;
            this.comboBoxDI2FallingEdge.Name = "comboBoxDI2FallingEdge";
            this.comboBoxDI2FallingEdge.Size = new System.Drawing.Size(658, 32);
            this.comboBoxDI2FallingEdge.TabIndex = 52;
            this.comboBoxDI2FallingEdge.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDI2FallingEdge_SelectedIndexChanged);
            // 
            // comboBoxDI2RisingEdge
            // 
            this.comboBoxDI2RisingEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDI2RisingEdge.FormattingEnabled = true;
            this.comboBoxDI2RisingEdge.Items.AddRange(new object[] {
            "Do Nothing",
            "Off",
            "Recall Max Level",
            "Recall Min Level",
            "Go To Scene 0",
            "Go To Scene 1",
            "Go To Scene 2",
            "Go To Scene 3",
            "Go To Scene 4",
            "Go To Scene 5",
            "Go To Scene 6",
            "Go To Scene 7",
            "Go To Scene 8",
            "Go To Scene 9",
            "Go To Scene 10",
            "Go To Scene 11",
            "Go To Scene 12",
            "Go To Scene 13",
            "Go To Scene 14",
            "Go To Scene 15",
            "<Undefined>"});
            this.comboBoxDI2RisingEdge.Location = new System.Drawing.Point(249, 546);
            this.comboBoxDI2RisingEdge.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxDI2RisingEdge.MaxDropDownItems = 12;
            this.comboBoxDI2RisingEdge.Name = "comboBoxDI2RisingEdge";
            this.comboBoxDI2RisingEdge.Size = new System.Drawing.Size(658, 32);
            this.comboBoxDI2RisingEdge.TabIndex = 51;
            this.comboBoxDI2RisingEdge.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDI2RisingEdge_SelectedIndexChanged);
            // 
            // comboBoxDI1FallingEdge
            // 
            this.comboBoxDI1FallingEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDI1FallingEdge.FormattingEnabled = true;
            this.comboBoxDI1FallingEdge.Items.AddRange(new object[] {
            "Do Nothing",
            "Off",
            "Recall Max Level",
            "Recall Min Level",
            "Go To Scene 0",
            "Go To Scene 1",
            "Go To Scene 2",
            "Go To Scene 3",
            "Go To Scene 4",
            "Go To Scene 5",
            "Go To Scene 6",
            "Go To Scene 7",
            "Go To Scene 8",
            "Go To Scene 9",
            "Go To Scene 10",
            "Go To Scene 11",
            "Go To Scene 12",
            "Go To Scene 13",
            "Go To Scene 14",
            "Go To Scene 15",
            "<Undefined>"});
            this.comboBoxDI1FallingEdge.Location = new System.Drawing.Point(249, 496);
            this.comboBoxDI1FallingEdge.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxDI1FallingEdge.MaxDropDownItems = 12;
            this.comboBoxDI1FallingEdge.Name = "comboBoxDI1FallingEdge";
            this.comboBoxDI1FallingEdge.Size = new System.Drawing.Size(658, 32);
            this.comboBoxDI1FallingEdge.TabIndex = 50;
            this.comboBoxDI1FallingEdge.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDI1FallingEdge_SelectedIndexChanged);
            // 
            // comboBoxDI1RisingEdge
            // 
            this.comboBoxDI1RisingEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDI1RisingEdge.FormattingEnabled = true;
            this.comboBoxDI1RisingEdge.Items.AddRange(new object[] {
            "Do Nothing",
            "Off",
            "Recall Max Level",
            "Recall Min Level",
            "Go To Scene 0",
            "Go To Scene 1",
            "Go To Scene 2",
            "Go To Scene 3",
            "Go To Scene 4",
            "Go To Scene 5",
            "Go To Scene 6",
            "Go To Scene 7",
            "Go To Scene 8",
            "Go To Scene 9",
            "Go To Scene 10",
            "Go To Scene 11",
            "Go To Scene 12",
            "Go To Scene 13",
            "Go To Scene 14",
            "Go To Scene 15",
            "<Undefined>"});
            this.comboBoxDI1RisingEdge.Location = new System.Drawing.Point(249, 446);
            this.comboBoxDI1RisingEdge.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxDI1RisingEdge.MaxDropDownItems = 12;
            this.comboBoxDI1RisingEdge.Name = "comboBoxDI1RisingEdge";
            this.comboBoxDI1RisingEdge.Size = new System.Drawing.Size(658, 32);
            this.comboBoxDI1RisingEdge.TabIndex = 49;
            this.comboBoxDI1RisingEdge.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDI1RisingEdge_SelectedIndexChanged);
            // 
            // comboBoxWatchdog
            // 
            this.comboBoxWatchdog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWatchdog.FormattingEnabled = true;
            this.comboBoxWatchdog.Items.AddRange(new object[] {
            "Do Nothing",
            "Off",
            "Recall Max Level",
            "Recall Min Level",
            "Go To Scene 0",
            "Go To Scene 1",
            "Go To Scene 2",
            "Go To Scene 3",
            "Go To Scene 4",
            "Go To Scene 5",
            "Go To Scene 6",
            "Go To Scene 7",
            "Go To Scene 8",
            "Go To Scene 9",
            "Go To Scene 10",
            "Go To Scene 11",
            "Go To Scene 12",
            "Go To Scene 13",
            "Go To Scene 14",
            "Go To Scene 15",
            "<Undefined>"});
            this.comboBoxWatchdog.Location = new System.Drawing.Point(249, 398);
            this.comboBoxWatchdog.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxWatchdog.MaxDropDownItems = 12;
            this.comboBoxWatchdog.Name = "comboBoxWatchdog";
            this.comboBoxWatchdog.Size = new System.Drawing.Size(658, 32);
            this.comboBoxWatchdog.TabIndex = 48;
            this.comboBoxWatchdog.SelectedIndexChanged += new System.EventHandler(this.ComboBoxWatchdog_SelectedIndexChanged);
            // 
            // buttonDefaultValues
            // 
            this.buttonDefaultValues.Location = new System.Drawing.Point(26, 700);
            this.buttonDefaultValues.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonDefaultValues.Name = "buttonDefaultValues";
            this.buttonDefaultValues.Size = new System.Drawing.Size(202, 56);
            this.buttonDefaultValues.TabIndex = 47;
            this.buttonDefaultValues.Text = "Default Values";
            this.buttonDefaultValues.UseVisualStyleBackColor = true;
            this.buttonDefaultValues.Click += new System.EventHandler(this.ButtonDefaultValues_Click);
            // 
            // labelKBusWatchdog
            // 
            this.labelKBusWatchdog.AutoSize = true;
            this.labelKBusWatchdog.Location = new System.Drawing.Point(26, 402);
            this.labelKBusWatchdog.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKBusWatchdog.Name = "labelKBusWatchdog";
            this.labelKBusWatchdog.Size = new System.Drawing.Size(156, 25);
            this.labelKBusWatchdog.TabIndex = 0;
            this.labelKBusWatchdog.Text = "K-Bus watchdog";
            // 
            // pictureBoxTerminal
            // 
            this.pictureBoxTerminal.Image = global::AldeLio.Properties.Resources.KL6821;
            this.pictureBoxTerminal.Location = new System.Drawing.Point(946, 88);
            this.pictureBoxTerminal.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pictureBoxTerminal.Name = "pictureBoxTerminal";
            this.pictureBoxTerminal.Size = new System.Drawing.Size(612, 668);
            this.pictureBoxTerminal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxTerminal.TabIndex = 4;
            this.pictureBoxTerminal.TabStop = false;
            // 
            // labelDI1RisingEdge
            // 
            this.labelDI1RisingEdge.AutoSize = true;
            this.labelDI1RisingEdge.Location = new System.Drawing.Point(26, 454);
            this.labelDI1RisingEdge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDI1RisingEdge.Name = "labelDI1RisingEdge";
            this.labelDI1RisingEdge.Size = new System.Drawing.Size(142, 25);
            this.labelDI1RisingEdge.TabIndex = 1;
            this.labelDI1RisingEdge.Text = "DI1 rising edge";
            // 
            // labelDI1FallingEdge
            // 
            this.labelDI1FallingEdge.AutoSize = true;
            this.labelDI1FallingEdge.Location = new System.Drawing.Point(26, 502);
            this.labelDI1FallingEdge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDI1FallingEdge.Name = "labelDI1FallingEdge";
            this.labelDI1FallingEdge.Size = new System.Drawing.Size(146, 25);
            this.labelDI1FallingEdge.TabIndex = 0;
            this.labelDI1FallingEdge.Text = "DI1 falling edge";
            // 
            // labelDI2RisingEdge
            // 
            this.labelDI2RisingEdge.AutoSize = true;
            this.labelDI2RisingEdge.Location = new System.Drawing.Point(26, 552);
            this.labelDI2RisingEdge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDI2RisingEdge.Name = "labelDI2RisingEdge";
            this.labelDI2RisingEdge.Size = new System.Drawing.Size(142, 25);
            this.labelDI2RisingEdge.TabIndex = 9;
            this.labelDI2RisingEdge.Text = "DI2 rising edge";
            // 
            // labelDI2FallingEdge
            // 
            this.labelDI2FallingEdge.AutoSize = true;
            this.labelDI2FallingEdge.Location = new System.Drawing.Point(26, 602);
            this.labelDI2FallingEdge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDI2FallingEdge.Name = "labelDI2FallingEdge";
            this.labelDI2FallingEdge.Size = new System.Drawing.Size(146, 25);
            this.labelDI2FallingEdge.TabIndex = 10;
            this.labelDI2FallingEdge.Text = "DI2 falling edge";
            // 
            // labelDaliCommandOnEvent
            // 
            this.labelDaliCommandOnEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDaliCommandOnEvent.Location = new System.Drawing.Point(243, 346);
            this.labelDaliCommandOnEvent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDaliCommandOnEvent.Name = "labelDaliCommandOnEvent";
            this.labelDaliCommandOnEvent.Size = new System.Drawing.Size(667, 38);
            this.labelDaliCommandOnEvent.TabIndex = 35;
            this.labelDaliCommandOnEvent.Text = "DALI command on event (to all DALI devices)";
            this.labelDaliCommandOnEvent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelEvent
            // 
            this.labelEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEvent.Location = new System.Drawing.Point(40, 346);
            this.labelEvent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEvent.Name = "labelEvent";
            this.labelEvent.Size = new System.Drawing.Size(165, 38);
            this.labelEvent.TabIndex = 40;
            this.labelEvent.Text = "Event";
            this.labelEvent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(26, 152);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(913, 170);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = resources.GetString("labelInfo.Text");
            // 
            // timerOnlineMonitoring
            // 
            this.timerOnlineMonitoring.Tick += new System.EventHandler(this.TimerOnlineMonitoring_Tick);
            // 
            // backgroundWorkerReadParameters
            // 
            this.backgroundWorkerReadParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadParameters_DoWork);
            this.backgroundWorkerReadParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadParameters_RunWorkerCompleted);
            // 
            // backgroundWorkerScanDevices
            // 
            this.backgroundWorkerScanDevices.WorkerReportsProgress = true;
            this.backgroundWorkerScanDevices.WorkerSupportsCancellation = true;
            this.backgroundWorkerScanDevices.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerScanDevices_DoWork);
            this.backgroundWorkerScanDevices.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerScanDevices_ProgressChanged);
            this.backgroundWorkerScanDevices.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerScanDevices_RunWorkerCompleted);
            // 
            // ConfigKL6821
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupMain);
            this.Controls.Add(this.groupHeader);
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = "ConfigKL6821";
            this.Size = new System.Drawing.Size(1617, 1168);
            this.Load += new System.EventHandler(this.ConfigKL6821_Load);
            this.groupHeader.ResumeLayout(false);
            this.groupHeader.PerformLayout();
            this.groupMain.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageDeviceSettings.ResumeLayout(false);
            this.tabPageDeviceSettings.PerformLayout();
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDALI2Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTerminal)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        private System.Windows.Forms.GroupBox groupHeader;
        private System.Windows.Forms.Label labelFirmwareValue;
        private System.Windows.Forms.Label labelFirmware;
        /// <summary>
        /// Filled in ConfigKL6821_Load with the assembly version.
        /// </summary>
        private System.Windows.Forms.Label labelVersionValue;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.Label labelOffset;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelPosition;
        /// <summary>
        /// Byte offset computed in RefreshData from the status variable's word and bit offsets.
        /// </summary>
        private System.Windows.Forms.Label labelOffsetValue;
        private System.Windows.Forms.Label labelPositionValue;
        private System.Windows.Forms.Label labelTypeValue;
        private System.Windows.Forms.Label labelFormatValue;
        private System.Windows.Forms.Label labelChannelValue;
        private System.Windows.Forms.GroupBox groupMain;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageDeviceSettings;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Holds at most one detail view, replaced in TreeViewDevices_AfterSelect; the scan
        /// handlers disable and enable whatever it contains.
        /// </summary>
        private System.Windows.Forms.Panel panelDetail;
        /// <summary>
        /// Starts a scan or, while one runs, cancels it; its text switches between the scan and the
        /// cancel resource.
        /// </summary>
        private System.Windows.Forms.Button buttonScanDevices;
        /// <summary>
        /// Root nodes ControlGears and ControlDevices come from InitializeLanguage, their children
        /// from BuildTreeView.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewDevices;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.Button buttonDefaultValues;
        private System.Windows.Forms.Label labelKBusWatchdog;
        private System.Windows.Forms.PictureBox pictureBoxTerminal;
        private System.Windows.Forms.Label labelDI1RisingEdge;
        private System.Windows.Forms.Label labelDI1FallingEdge;
        private System.Windows.Forms.Label labelDI2RisingEdge;
        private System.Windows.Forms.Label labelDI2FallingEdge;
        private System.Windows.Forms.Label labelDaliCommandOnEvent;
        private System.Windows.Forms.Label labelEvent;
        private System.Windows.Forms.Label labelInfo;
        /// <summary>
        /// Index 0 writes flag 0, indices 1 to 19 write flag 1 with a command word, and 20 appears
        /// only when a read value matches no entry.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWatchdog;
        private System.Windows.Forms.ComboBox comboBoxDI2FallingEdge;
        private System.Windows.Forms.ComboBox comboBoxDI2RisingEdge;
        private System.Windows.Forms.ComboBox comboBoxDI1FallingEdge;
        /// <summary>
        /// The four edge ComboBoxes follow the same index rules as comboBoxWatchdog, each tied to
        /// its own command parameter from 64 to 67 and its byte of parameter 80.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxDI1RisingEdge;
        /// <summary>
        /// Enabled by RefreshData with a 100 ms interval; disabled during each tick and left
        /// disabled after a failed write.
        /// </summary>
        private System.Windows.Forms.Timer timerOnlineMonitoring;
        /// <summary>
        /// Started on each switch to the Options tab to read the eight option parameters.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
        /// <summary>
        /// Runs the address scan; reports progress and checks for cancellation between addresses.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerScanDevices;
        /// <summary>
        /// BuildTreeView uses these images by index 0 to 18, so reordering them changes the tree
        /// icons.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.Button buttonResetInactiveProcessImage;
        /// <summary>
        /// Mirrors bit 2 of parameter 48.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxDoNotLockProcessImage;
        /// <summary>
        /// Checked when bits 0 and 1 of parameter 48 are both 0.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxPowerSupply;
        private System.Windows.Forms.PictureBox pictureBoxDALI2Logo;
        /// <summary>
        /// Text and link target are set in InitializeLanguage; LinkLabelProductDatabase_LinkClicked
        /// opens the target.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabelProductDatabase;
        private System.Windows.Forms.LinkLabel linkLabelProduct;
        #endregion Component Designer generated code
    }
}
