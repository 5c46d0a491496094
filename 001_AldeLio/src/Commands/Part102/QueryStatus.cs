/*
 * Sends a query with fixed opcode 0x90 to the target in Address and AddressType, waits for the
 * reply and keeps the raw byte in Status without decoding it, then raises CommandExecuted with
 * that target. Defaults target short address 0.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class QueryStatus : DALICommand, IDeviceAddress {
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal byte Status { get; private set; }

		internal QueryStatus(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 0x90;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
		}

		public override void Execute() {
			switch (this.AddressType) {
				case DALIAddressType.Short:
					// Short: e.g. address 1 gives 0x03.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group: e.g. group 4 gives 0x89; numbers above 15 wrap into 0–15.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x9F;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}

			base.Execute();

			// Read only after the send returns; a failed send leaves the previous Status.
			this.Status = base.SlaveResponse.ResponseData;

			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
