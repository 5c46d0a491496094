/*
 * Writes Value into a memory bank location. Unless ContinueWriting is set, Execute first sends
 * SetDTR0 with Offset and SetDTR1 with MemoryBank, then the write frame with Value as its opcode.
 * With NoReply false, the reply must equal Value, otherwise ApplicationException is thrown. With
 * ContinueWriting set, the location the device already holds is used.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class WriteMemoryLocation : DALICommand {
		private readonly SetDTR0 SetDTR0;
		private readonly SetDTR1 SetDTR1;

		internal bool ContinueWriting { get; set; }
		internal byte MemoryBank { get; set; }
		internal byte Offset { get; set; }
		internal byte Value { get; set; }
		internal bool NoReply { get; set; }

		internal WriteMemoryLocation(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.AddressByte = 0xC7;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;

			this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
			this.SetDTR1 = new SetDTR1(terminalInfo, deviceCommunicationInterface);
		}

		public override void Execute() {
			// DTR0 before DTR1, both before the write frame; skipped entirely when continuing a
			// run.
			if (!this.ContinueWriting) {
				this.SetDTR0.DTR0 = this.Offset;
				this.SetDTR0.Execute();

				this.SetDTR1.DTR1 = this.MemoryBank;
				this.SetDTR1.Execute();
			}

			// Recomputed on every Execute: NoReply selects address byte 0xC9 with no awaited
			// reply, otherwise 0xC7 with a reply that must echo Value.
			this.WaitingForResponse = !NoReply;
			this.AddressByte = NoReply ? (byte)0xC9 : (byte)0xC7;
			this.OpcodeByte = this.Value;

			base.Execute();

			// Raised before the echo is checked, so listeners are notified even when the check
			// below then throws.
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));

			// execute command and verify answer
			if (this.Value != base.SlaveResponse.ResponseData && !NoReply)
				throw new ApplicationException(Properties.Resources.ErrorWhileExecutingDALICommand);
		}
	}
}
