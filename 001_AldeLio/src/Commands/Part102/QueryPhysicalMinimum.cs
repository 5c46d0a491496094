/*
 * Sends a query with fixed opcode 0x9A to the target in Address and AddressType, waits for the
 * reply and stores its byte in PhysicalMinimum, then raises CommandExecuted with that target.
 * Defaults target short address 0. PhysicalMinimum is set only after base.Execute returns, so a
 * throwing send leaves the previous value in place.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class QueryPhysicalMinimum : DALICommand, IDeviceAddress {
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal byte PhysicalMinimum { get; private set; }

		internal QueryPhysicalMinimum(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 0x9A;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
		}

		public override void Execute() {
			switch (this.AddressType) {
				case DALIAddressType.Short:
					// Short: e.g. address 63 gives 0x7E, then 0x7F after setting bit 0.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group: e.g. group 1 gives 0x02, then 0x83.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x9F;
					this.AddressByte |= 0x81;
					break;
				// Broadcast and BroadcastUnaddr use fixed bytes 0xFF and 0xFD and ignore Address.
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

			this.PhysicalMinimum = base.SlaveResponse.ResponseData;

			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
