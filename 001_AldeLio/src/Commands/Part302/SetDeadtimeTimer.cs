using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part302
{
	/// <summary>
	/// Set Deadtime Timer
	/// </summary>
	/// <remarks>
	/// Opcode:  17
	/// </remarks>
	internal class SetDeadtimeTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// The timer value travels through DTR0 ahead of the opcode frame, using a separate command
		/// object that this instance owns.
		/// </summary>
		private Part103.SetDTR0 SetDTR0;
		
		/// <summary>
		/// Set commands are flagged to repeat and expect no reply. Deadtime defaults to 2 until the
		/// caller changes it.
		/// </summary>
		internal SetDeadtimeTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;
			this.OpcodeByte = 17;
			this.RepeatCommand = true;
			this.WaitingForResponse = false;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			this.InstanceAddress = 0;
			this.InstanceAddressType = DALIInstanceAddressType.Number;
			this.Deadtime = 0x02;
			this.SetDTR0 = new Part103.SetDTR0(terminalInfo, deviceCommunicationInterface);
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
		/// Data byte to the input device
		/// </remarks>
		internal byte Deadtime { get; set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: group address 3 gives (3 << 1) & 191 = 6, | 129 = 135.
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 127;
					this.AddressByte |= 1;
					break;
				case DALIAddressType.Group:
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

			// Instance targets are limited to 0 to 31 by the & 31 mask. Example: Group with 33
			// gives 1 | 128 = 129.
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

			// DTR0 must hold the value before opcode 17 is sent, because the device takes the
			// timer from DTR0 at that moment. Reversing these calls would store a stale value.
			this.SetDTR0.DTR0 = this.Deadtime;
			this.SetDTR0.Execute();
			base.Execute();
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
