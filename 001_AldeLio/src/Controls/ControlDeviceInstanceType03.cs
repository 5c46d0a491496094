/*
 * Shows the settings of an occupancy sensor instance of type 3: a read-only capabilities row and
 * five editable rows after Resolution. ReadValues runs six queries. Unlike the queries of types 1
 * and 2, each one also attaches a model handler, and each returned value is stored in the model as
 * well, or null on failure. WriteValues parses the five editable fields, stops at the first field
 * that is not valid, and otherwise sends the five set commands in row order, each with its
 * handler.
 */
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part303;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 3 of a control device: the timers, range and
    /// sensitivity of an occupancy sensor (IEC 62386-303); its capabilities can only be read.
    /// </summary>
    public class ControlDeviceInstanceType03 : ControlDeviceInstance
    {
        /// <summary>
        /// Capabilities has no field here because it is never written.
        /// </summary>
        private readonly TextBox textBoxHoldTimer, textBoxReportTimer, textBoxDeadtimeTimer, textBoxDetectionRange, textBoxSensitivity;

        internal ControlDeviceInstanceType03(Model.ControlDeviceInstanceType03 instanceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
            : base(instanceModel, deviceCommunicationInterface, terminalInfo, Resources.ControlDeviceInstanceType03, Resources.OccupancySensor)
        {
            InstanceModel = instanceModel;
            // Read-only: it is filled only by the capabilities query in ReadValues.
            this.AddField("Capabilities", () => InstanceModel.OccupancyCapabilities, true);
            this.textBoxHoldTimer = this.AddField("Hold Timer", () => InstanceModel.Hold);
            this.textBoxReportTimer = this.AddField("Report Timer", () => InstanceModel.Report);
            this.textBoxDeadtimeTimer = this.AddField("Deadtime Timer", () => InstanceModel.Deadtime);
            this.textBoxDetectionRange = this.AddField("Detection Range", () => InstanceModel.DetectionRange);
            this.textBoxSensitivity = this.AddField("Sensitivity", () => InstanceModel.DetectionSensitivity);
        }

        private Model.ControlDeviceInstanceType03 InstanceModel { get; }

        private protected override void ReadValues()
        {
            // The handler is attached before Execute, as with the set commands; if a query throws,
            // Query returns null and that null is what is stored.
            InstanceModel.OccupancyCapabilities = Query(() => this.Send(new QueryInstanceCapabilities(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQueryOccupancyCapabilities).OccupancyCapabilities);
            InstanceModel.Hold = Query(() => this.Send(new QueryHoldTimer(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQueryHoldTimer).Hold);
            InstanceModel.Report = Query(() => this.Send(new QueryReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQueryReportTimer).Report);
            InstanceModel.Deadtime = Query(() => this.Send(new QueryDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQueryDeadtimeTimer).Deadtime);
            InstanceModel.DetectionRange = Query(() => this.Send(new QueryDetectionRange(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQueryDetectionRange).DetectionRange);
            InstanceModel.DetectionSensitivity = Query(() => this.Send(new QuerySensitivity(this.TerminalInfo, this.DeviceCommunicationInterface), Model.ControlDeviceInstanceType03.OnQuerySensitivity).DetectionSensitivity);
        }

        private protected override bool WriteValues()
        {
            byte hold, report, deadtime, detectionRange, sensitivity;

            // The first field that is not a byte stops the check with a warning, and false keeps
            // the base class from sending any command.
            if (!TryValue(this.textBoxHoldTimer, out hold) || !TryValue(this.textBoxReportTimer, out report) || !TryValue(this.textBoxDeadtimeTimer, out deadtime) || !TryValue(this.textBoxDetectionRange, out detectionRange) || !TryValue(this.textBoxSensitivity, out sensitivity))
                return false;

            // Hold, report, deadtime, range and sensitivity are sent in this order, before the
            // base class sends the common settings.
            this.Send(new SetHoldTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Hold = hold }, Model.ControlDeviceInstanceType03.OnSetHoldTimer);
            this.Send(new SetReportTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Report = report }, Model.ControlDeviceInstanceType03.OnSetReportTimer);
            this.Send(new SetDeadtimeTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Deadtime = deadtime }, Model.ControlDeviceInstanceType03.OnSetDeadtimeTimer);
            this.Send(new SetDetectionRange(this.TerminalInfo, this.DeviceCommunicationInterface) { DetectionRange = detectionRange }, Model.ControlDeviceInstanceType03.OnSetDetectionRange);
            this.Send(new SetSensitivity(this.TerminalInfo, this.DeviceCommunicationInterface) { DetectionSensitivity = sensitivity }, Model.ControlDeviceInstanceType03.OnSetSensitivity);
            return true;
        }
    }
}
