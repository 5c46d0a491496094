/*
 * Reads a 24-bit random address from one target in three queries with opcodes 0xC2, 0xC3 and 0xC4,
 * returning its high, middle and low bytes, and combines them as MSB << 16 | MID << 8 | LSB. For
 * example, replies 0x12, 0x34 and 0x56 give RandomAddress 0x123456; the top byte of the uint is
 * always 0. The address byte is built once and shared by all three frames, and a single
 * CommandExecuted follows the last one.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class QueryRandomAddress : DALICommand, IDeviceAddress {
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal uint RandomAddress { get; private set; }

		internal QueryRandomAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
		}

		public override void Execute() {
			switch (this.AddressType) {
				case DALIAddressType.Short:
					// Short: e.g. address 5 gives 0x0B.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group: e.g. group 3 gives 0x87.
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

			// first query MSB
			this.OpcodeByte = 0xC2;
			// Each reply is copied into a local right after its send, before the opcode changes
			// for the next query.
			base.Execute();
			byte MSB = base.SlaveResponse.ResponseData;

			// then query Middle part
			this.OpcodeByte = 0xC3;
			base.Execute();
			byte MID = base.SlaveResponse.ResponseData;

			// lastly query LSB
			this.OpcodeByte = 0xC4;
			base.Execute();
			byte LSB = base.SlaveResponse.ResponseData;

			// build random address according to DALI for the current device
			this.RandomAddress = (uint)LSB | (uint)MID << 8 | (uint)MSB << 16;

			// Raised once, after all three replies; if any send throws, RandomAddress keeps its
			// earlier value and no event is raised.
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
