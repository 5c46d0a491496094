/*
 * Shows four byte settings of a type-4 control device instance in text boxes, loads them from the
 * device into the model and writes them back. The constructor ties each text box to a model
 * property through a getter lambda. ReadValues sends the four query commands and stores each
 * answer in the model through Query. WriteValues parses all four boxes first and sends the four
 * set commands only if every box parses, passing a model handler with each command.
 */
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part304;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 4 of a control device: the timers and hysteresis of a
    /// light sensor (IEC 62386-304).
    /// </summary>
    public class ControlDeviceInstanceType04 : ControlDeviceInstance
    {
        private readonly TextBox textBoxReportTimer, textBoxDeadtimeTimer, textBoxHysteresis, textBoxHysteresisMin;

        internal ControlDeviceInstanceType04(Model.ControlDeviceInstanceType04 instanceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
            : base(instanceModel, deviceCommunicationInterface, terminalInfo, Resources.ControlDeviceInstanceType04, Resources.LightSensor)
        {
            // Assigned before the fields are added, because the getter lambdas given to AddField
            // read this property whenever they are called.
            InstanceModel = instanceModel;
            this.textBoxReportTimer = this.AddField("Report Timer", () => InstanceModel.Report);
            this.textBoxDeadtimeTimer = this.AddField("Deadtime Timer", () => InstanceModel.Deadtime);
            this.textBoxHysteresis = this.AddField("Hysteresis", () => InstanceModel.Hysteresis);
            this.textBoxHysteresisMin = this.AddField("Hysteresis Min", () => InstanceModel.HysteresisMin);
        }

        /// <summary>
        /// Keeps the model with its type-4 type, so Report, Deadtime, Hysteresis and HysteresisMin
        /// can be reached without casts.
        /// </summary>
        private Model.ControlDeviceInstanceType04 InstanceModel { get; }

        private protected override void ReadValues()
        {
            // Each query is wrapped in a lambda, so Query decides how the command is run and what
            // the model receives.
            InstanceModel.Report = Query(() => this.Send(new QueryReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Report);
            InstanceModel.Deadtime = Query(() => this.Send(new QueryDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Deadtime);
            InstanceModel.Hysteresis = Query(() => this.Send(new QueryHysteresis(this.TerminalInfo, this.DeviceCommunicationInterface)).Hysteresis);
            InstanceModel.HysteresisMin = Query(() => this.Send(new QueryHysteresisMin(this.TerminalInfo, this.DeviceCommunicationInterface)).HysteresisMin);
        }

        private protected override bool WriteValues()
        {
            byte report, deadtime, hysteresis, hysteresisMin;

            // The || chain stops at the first box that fails; for example, if the deadtime box
            // fails, the two hysteresis boxes are not parsed, and no set command is sent at all.
            if (!TryValue(this.textBoxReportTimer, out report) || !TryValue(this.textBoxDeadtimeTimer, out deadtime) || !TryValue(this.textBoxHysteresis, out hysteresis) || !TryValue(this.textBoxHysteresisMin, out hysteresisMin))
                return false;

            // The sends run in this fixed order: report, deadtime, hysteresis, then hysteresis
            // min. Each one passes the matching static handler of the model.
            this.Send(new SetReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Report = report }, Model.ControlDeviceInstanceType04.OnSetReportTimer);
            this.Send(new SetDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Deadtime = deadtime }, Model.ControlDeviceInstanceType04.OnSetDeadtimeTimer);
            this.Send(new SetHysteresis(this.TerminalInfo, this.DeviceCommunicationInterface) { Hysteresis = hysteresis }, Model.ControlDeviceInstanceType04.OnSetHysteresis);
            this.Send(new SetHysteresisMin(this.TerminalInfo, this.DeviceCommunicationInterface) { HysteresisMin = hysteresisMin }, Model.ControlDeviceInstanceType04.OnSetHysteresisMin);
            // True only means that all four values parsed and the four sends were made.
            return true;
        }
    }
}
