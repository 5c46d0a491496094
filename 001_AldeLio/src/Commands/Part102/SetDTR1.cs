/*
 * Sends one 16-bit frame with fixed address byte 0xC3 carrying DTR1 as its opcode, without a
 * reply, then reports completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class SetDTR1 : DALICommand {
		internal byte DTR1 { get; set; }

		internal SetDTR1(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xC3;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			this.OpcodeByte = DTR1;

			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
