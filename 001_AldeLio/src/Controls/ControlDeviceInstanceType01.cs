/*
 * Shows the push-button timers of an instance of type 1. There are six rows after Resolution: the
 * two minimum rows are read-only, and the view keeps no reference to them because they are never
 * written. ReadValues queries all six values, and each failed query leaves null in the model.
 * WriteValues parses the four editable timers, stops at the first field that is not valid, and
 * only then sends the four set commands, each with its model handler.
 */
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part301;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 1 of a control device: the timers of a push button
    /// (IEC 62386-301); the two minimums can only be read.
    /// </summary>
    public class ControlDeviceInstanceType01 : ControlDeviceInstance
    {
        /// <summary>
        /// Only the editable fields are kept, because WriteValues parses them.
        /// </summary>
        private readonly TextBox textBoxShortTimer, textBoxDoubleTimer, textBoxRepeatTimer, textBoxStuckTimer;

        internal ControlDeviceInstanceType01(Model.ControlDeviceInstanceType01 instanceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
            : base(instanceModel, deviceCommunicationInterface, terminalInfo, Resources.ControlDeviceInstanceType01, Resources.PushButton)
        {
            // Set before AddField; the getters read the model lazily, only when ShowValues runs on
            // load or after a read.
            InstanceModel = instanceModel;
            this.textBoxShortTimer = this.AddField("Short Timer", () => InstanceModel.Short);
            this.AddField("Short Timer Min", () => InstanceModel.ShortMin, true);
            this.textBoxDoubleTimer = this.AddField("Double Timer", () => InstanceModel.Double);
            this.AddField("Double Timer Min", () => InstanceModel.DoubleMin, true);
            this.textBoxRepeatTimer = this.AddField("Repeat Timer", () => InstanceModel.Repeat);
            this.textBoxStuckTimer = this.AddField("Stuck Timer", () => InstanceModel.Stuck);
        }

        private Model.ControlDeviceInstanceType01 InstanceModel { get; }

        /// <summary>
        /// Runs inside the base class's read, after the common queries and before the values are
        /// shown.
        /// </summary>
        private protected override void ReadValues()
        {
            InstanceModel.Short = Query(() => this.Send(new QueryShortTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Short);
            InstanceModel.ShortMin = Query(() => this.Send(new QueryShortTimerMin(this.TerminalInfo, this.DeviceCommunicationInterface)).ShortMin);
            InstanceModel.Double = Query(() => this.Send(new QueryDoubleTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Double);
            InstanceModel.DoubleMin = Query(() => this.Send(new QueryDoubleTimerMin(this.TerminalInfo, this.DeviceCommunicationInterface)).DoubleMin);
            InstanceModel.Repeat = Query(() => this.Send(new QueryRepeatTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Repeat);
            InstanceModel.Stuck = Query(() => this.Send(new QueryStuckTimer(this.TerminalInfo, this.DeviceCommunicationInterface)).Stuck);
        }

        private protected override bool WriteValues()
        {
            byte shortTimer, doubleTimer, repeatTimer, stuckTimer;

            // The checks short-circuit: the first field that is not valid shows its warning, the
            // later fields are not checked, and returning false stops the base class's write
            // before any command is sent.
            if (!TryValue(this.textBoxShortTimer, out shortTimer) || !TryValue(this.textBoxDoubleTimer, out doubleTimer) || !TryValue(this.textBoxRepeatTimer, out repeatTimer) || !TryValue(this.textBoxStuckTimer, out stuckTimer))
                return false;

            // The four timers are sent in a fixed order (short, double, repeat, stuck), before the
            // base class sends the common settings.
            this.Send(new SetShortTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Short = shortTimer }, Model.ControlDeviceInstanceType01.OnSetShortTimer);
            this.Send(new SetDoubleTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Double = doubleTimer }, Model.ControlDeviceInstanceType01.OnSetDoubleTimer);
            this.Send(new SetRepeatTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Repeat = repeatTimer }, Model.ControlDeviceInstanceType01.OnSetRepeatTimer);
            this.Send(new SetStuckTimer(this.TerminalInfo, this.DeviceCommunicationInterface) { Stuck = stuckTimer }, Model.ControlDeviceInstanceType01.OnSetStuckTimer);
            return true;
        }
    }
}
