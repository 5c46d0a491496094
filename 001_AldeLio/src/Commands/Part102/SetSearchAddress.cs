/*
 * Sends the 24-bit SearchAddress as three reply-less frames: the low byte under 0xB5, the middle
 * under 0xB3, then the high under 0xB1. One completion event, as a Broadcast to 255, follows the
 * third frame.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class SetSearchAddress : DALICommand {
		internal uint SearchAddress { get; set; }

		internal SetSearchAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
		}

		public override void Execute() {
			// set LSB
			this.AddressByte = 0xB5;
			// For example, 0x123456 sends 0x56, then 0x34, then 0x12; the masks drop bits above
			// 23.
			this.OpcodeByte = (byte)(this.SearchAddress & 0x0000FF);
			base.Execute();

			// set MID
			this.AddressByte = 0xB3;
			this.OpcodeByte = (byte)((this.SearchAddress & 0x00FF00) >> 8);
			base.Execute();

			// set MSB
			this.AddressByte = 0xB1;
			this.OpcodeByte = (byte)((this.SearchAddress & 0xFF0000) >> 16);
			base.Execute();

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
