/*
 * Sends one 16-bit frame with fixed address byte 0xA3 carrying DTR0 as its opcode, without a
 * reply, then reports completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class SetDTR0 : DALICommand {
		internal byte DTR0 { get; set; }

		internal SetDTR0(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xA3;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			this.OpcodeByte = DTR0;

			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
