/*
 * Sends one 16-bit frame with address byte 0xB7 whose opcode encodes ShortAddress, without waiting
 * for a reply, then reports completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class ProgramShortAddress : DALICommand {
		internal byte ShortAddress { get; set; }

		internal ProgramShortAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xB7;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			// Addresses 0–63 become (address << 1) | 1, e.g. 10 gives 0x15 and 63 gives 0x7F; any
			// value above 63 sends 0xFF instead.
			this.OpcodeByte = (this.ShortAddress >= 0 && this.ShortAddress <= 63)
				                  ? (byte)(((this.ShortAddress << 1) | (byte)0x01) & (byte)0x7F)
				                  : (byte)0xFF;
			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
