/*
 * Sends a query with fixed opcode 0xA2 to the target described by Address and AddressType, waits
 * for the reply and stores its byte in MinLevel. Execute builds the address byte first, then
 * sends, then raises CommandExecuted with the target it used. With the constructor defaults the
 * query goes to short address 0, address byte 0x01.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class QueryMinLevel : DALICommand, IDeviceAddress {
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal byte MinLevel { get; private set; }

		internal QueryMinLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 0xA2;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
		}

		public override void Execute() {
			switch (this.AddressType) {
				case DALIAddressType.Short:
					// Short: address in bits 1–6 with bit 0 set, e.g. 5 gives 0x0A, then 0x0B; the
					// mask keeps only the low six address bits.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group: group number in bits 1–4, bits 7 and 0 set, e.g. group 3 gives 0x06,
					// then 0x87.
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
					// Reached only for a value cast outside the four enum members; nothing has
					// been sent at that point.
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}

			base.Execute();

			this.MinLevel = base.SlaveResponse.ResponseData;

			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
