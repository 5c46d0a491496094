/*
 * Sends address byte 0xB9 with ShortAddress encoded like ProgramShortAddress: 0–63 become (address
 * << 1) | 1 and larger values 0xFF. It then sets Answer from the reply.
 */
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class VerifyShortAddress : DALICommand {
		internal byte ShortAddress { get; set; }
		internal bool Answer { get; private set; }

		internal VerifyShortAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xB9;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;
		}

		public override void Execute() {
			this.OpcodeByte = (this.ShortAddress >= 0 && this.ShortAddress <= 63)
				                  ? (byte)(((this.ShortAddress << 1) | (byte)0x01) & (byte)0x7F)
				                  : (byte)0xFF;

			// Reset first so a true from an earlier call cannot survive this one.
			this.Answer = false;

			try {
				base.Execute();

				// Only a reply byte of 0xFF counts as a match; any other byte leaves Answer false.
				if (base.SlaveResponse.ResponseData == 0xFF)
					this.Answer = true;
			} catch (TimeoutSlaveResponseException) {
				// A reply timeout is turned into false; other exceptions propagate and skip the
				// completion event.
				this.Answer = false;
			}

			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
	}
}
