/*
 * Code-behind for the user control: the constructor builds the designer layout, keeps the device
 * interface and terminal info it is given, then sets the header label from a resource string.
 * Owners can subscribe to LongProcessChanged, raised through OnLongProcessChanged.
 */
namespace AldeLio.Controls;

public partial class ControlGearDeviceType02
{
    internal ControlGearDeviceType02(BKDCCOMLib.BkDevice deviceCommunicationInterface, AldeLio.Terminal.TerminalInfo terminalInfo)
    {
        // Must run before InitializeLanguage, which writes to labelDeviceType created here.
        InitializeComponent();
        DeviceCommunicationInterface = deviceCommunicationInterface;
        TerminalInfo = terminalInfo;
        InitializeLanguage();
    }

    private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

    private AldeLio.Terminal.TerminalInfo TerminalInfo { get; }

    public event System.EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

    protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
    {
        // With no subscribers the null-conditional call does nothing.
        LongProcessChanged?.Invoke(this, e);
    }

    private void InitializeLanguage()
    {
        try
        {
            labelDeviceType.Text = AldeLio.Properties.Resources.ControlGearDeviceType02;
        }
        catch (System.Exception ex)
        {
            // On failure the error is shown and the designer's default label text stays.
            System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
    }
}
