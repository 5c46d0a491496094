/*
 * Sends one 16-bit frame with fixed address byte 0xC1 and DeviceType as the opcode, once and
 * without waiting for a reply, then reports completion as a Broadcast to 0xFF.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class EnableDeviceType : DALICommand {
		internal byte DeviceType { get; set; }

		internal EnableDeviceType(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xC1;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			// Read at Execute time, so DeviceType can change between calls on one instance.
			this.OpcodeByte = DeviceType;

			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 0xFF, null));
		}
	}
}
