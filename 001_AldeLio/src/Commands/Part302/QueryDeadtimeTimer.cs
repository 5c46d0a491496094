using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part302
{
	/// <summary>
	/// Query Deadtime Timer
	/// </summary>
	/// <remarks>
	/// Opcode:  29
	/// </remarks>
	internal class QueryDeadtimeTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Defaults target short address 0 and instance number 0. The command expects a reply, so
		/// Execute reads the answer frame.
		/// </summary>
		internal QueryDeadtimeTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;
			this.OpcodeByte = 29;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			this.InstanceAddress = 0;
			this.InstanceAddressType = DALIInstanceAddressType.Number;
		}

		/// <summary>
		/// Gets or sets the device short address/group address.
		/// </summary>
		/// <remarks>
		/// AG AAAAAAS
		/// </remarks>
		public byte Address { get; set; }

		/// <summary>
		/// Gets or sets the device address type.
		/// </summary>
		/// <remarks>
		/// AG AAAAAAS
		/// </remarks>
		public DALIAddressType AddressType { get; set; }

		/// <summary>
		/// Gets or sets the instance short address/group address.
		/// </summary>
		/// <remarks>
		/// IGT instance AAAAA
		/// </remarks>
		public byte InstanceAddress { get; set; }

		/// <summary>
		/// Gets or sets the instance address type.
		/// </summary>
		/// <remarks>
		/// IGT instance AAAAA
		/// </remarks>
		public DALIInstanceAddressType InstanceAddressType { get; set; }

		/// <summary>
		/// Deadtime
		/// </summary>
		/// <remarks>
		/// Data byte from the input device
		/// </remarks>
		internal byte Deadtime { get; private set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Bit 0 of the address byte is set for short and group addressing. Example: short
			// address 5 gives 5 << 1 = 10, & 127 = 10, | 1 = 11.
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 127;
					this.AddressByte |= 1;
					break;
				case DALIAddressType.Group:
					// Example: group 3 gives 3 << 1 = 6, & 191 = 6, | 129 = 135. Bit 7 marks a
					// group address.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 191;
					this.AddressByte |= 128 + 1;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 255;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 253;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}

			// Only the low five bits of InstanceAddress are kept. Bits 5 to 7 select the kind of
			// instance target. Example: Type with instance 40 gives 40 & 31 = 8, | 192 = 200.
			switch (this.InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					break;
				case DALIInstanceAddressType.Group:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					this.InstanceByte |= 128;
					break;
				case DALIInstanceAddressType.Type:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					this.InstanceByte |= 128 + 64;
					break;
				case DALIInstanceAddressType.FeatureNumber:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					this.InstanceByte |= 32;
					break;
				case DALIInstanceAddressType.FeatureGroup:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					this.InstanceByte |= 128 + 32;
					break;
				case DALIInstanceAddressType.FeatureType:
					this.InstanceByte = (byte)(this.InstanceAddress & 31);
					this.InstanceByte |= 64 + 32;
					break;
				case DALIInstanceAddressType.FeatureBroadcast:
					this.InstanceByte = 253;
					break;
				case DALIInstanceAddressType.Broadcast:
					this.InstanceByte = 255;
					break;
				case DALIInstanceAddressType.FeatureDevice:
					this.InstanceByte = 252;
					break;
				case DALIInstanceAddressType.Device:
					this.InstanceByte = 254;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
			}

			// SlaveResponse is read only after base.Execute, because the reply comes from that
			// exchange.
			base.Execute();
			this.Deadtime = this.SlaveResponse.ResponseData;
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
