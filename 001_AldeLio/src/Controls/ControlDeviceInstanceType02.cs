/*
 * Shows the report and deadtime timers of an absolute input instance of type 2 as two editable
 * rows after Resolution. ReadValues queries both timers and stores null for a failed one.
 * WriteValues parses both fields and sends the two set commands, with their model handlers, only
 * when both are valid.
 */
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part302;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 2 of a control device: the report and deadtime timers
    /// of an absolute input device (IEC 62386-302).
    /// </summary>
    public class ControlDeviceInstanceType02 : ControlDeviceInstance
    {
        private readonly TextBox textBoxReportTimer, textBoxDeadtimeTimer;

        internal ControlDeviceInstanceType02(Model.ControlDeviceInstanceType02 instanceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
            : base(instanceModel, deviceCommunicationInterface, terminalInfo, Resources.ControlDeviceInstanceType02, Resources.AbsoluteInputDevice)
        {
            InstanceModel = instanceModel;
            // The getters read the model only when ShowValues runs, so the rows stay blank until a
            // read unless the model already holds values.
            this.textBoxReportTimer = this.AddField("Report Timer", () => InstanceModel.Report);
            this.textBoxDeadtimeTimer = this.AddField("Deadtime Timer", () => InstanceModel.Deadtime);
        }

        private Model.ControlDeviceInstanceType02 InstanceModel { get; }

        private protected override void ReadValues()
        {
            InstanceModel.Report = Query(() => this.Send(new QueryReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Report);
            InstanceModel.Deadtime = Query(() => this.Send(new QueryDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Deadtime);
        }

        private protected override bool WriteValues()
        {
            byte report, deadtime;

            // If either field is not a byte, its warning is shown and false makes the base class
            // send nothing.
            if (!TryValue(this.textBoxReportTimer, out report) || !TryValue(this.textBoxDeadtimeTimer, out deadtime))
                return false;

            // Report is sent before deadtime; both go before the common part 103 settings.
            this.Send(new SetReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Report = report }, Model.ControlDeviceInstanceType02.OnSetReportTimer);
            this.Send(new SetDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Deadtime = deadtime }, Model.ControlDeviceInstanceType02.OnSetDeadtimeTimer);
            return true;
        }
    }
}
