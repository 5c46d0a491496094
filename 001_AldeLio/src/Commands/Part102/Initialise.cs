/*
 * Sends one 16-bit frame with fixed address byte 0xA5 and Parameter as the opcode, with
 * RepeatCommand set and no reply awaited, then reports completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class Initialise : DALICommand {
		internal byte Parameter { get; set; }

		internal Initialise(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xA5;
			this.RepeatCommand = true;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			this.OpcodeByte = Parameter;

			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
