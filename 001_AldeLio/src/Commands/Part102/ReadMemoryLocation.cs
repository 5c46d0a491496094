/*
 * Reads one byte of a memory bank from the target in Address and AddressType. Unless
 * ContinueReading is set, Execute first sends SetDTR0 with Offset and then SetDTR1 with
 * MemoryBank, and only then the read query with opcode 0xC5. The reply byte lands in Value. The
 * AddressType check runs before the DTR frames, so an invalid type sends nothing.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class ReadMemoryLocation : DALICommand, IDeviceAddress {
		/// <summary>
		/// Created once in the constructor and reused; their own CommandExecuted events fire on
		/// them, not on this command.
		/// </summary>
		private readonly SetDTR0 SetDTR0;
		private readonly SetDTR1 SetDTR1;

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal bool ContinueReading { get; set; }
		internal byte MemoryBank { get; set; }
		internal byte Offset { get; set; }
		internal byte Value { get; private set; }

		internal ReadMemoryLocation(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 0xC5;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;

			this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
			this.SetDTR1 = new SetDTR1(terminalInfo, deviceCommunicationInterface);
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

			// With ContinueReading set, no DTR frames are sent, so the read uses whatever location
			// the device already holds from an earlier call; the first read of a run needs it
			// cleared.
			if (!this.ContinueReading) {
				this.SetDTR0.DTR0 = this.Offset;
				this.SetDTR0.Execute();

				this.SetDTR1.DTR1 = this.MemoryBank;
				this.SetDTR1.Execute();
			}

			base.Execute();

			// Raw reply byte; no range check is applied.
			this.Value = base.SlaveResponse.ResponseData;

			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
