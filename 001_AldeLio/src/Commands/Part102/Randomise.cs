/*
 * Sends the fixed 16-bit frame 0xA7, 0x00 with RepeatCommand set and no reply awaited, then
 * reports completion as a Broadcast to 255.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class Randomise : DALICommand {
		internal Randomise(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xA7;
			this.OpcodeByte = 0x00;
			this.RepeatCommand = true;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
