/*
 * Sends the fixed 16-bit frame 0xA1, 0x00 once, without waiting for a reply, then reports
 * completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class Terminate : DALICommand {
		internal Terminate(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xA1;
			this.OpcodeByte = 0x00;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
