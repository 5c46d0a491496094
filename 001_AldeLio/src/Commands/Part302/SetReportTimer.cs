using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part302
{
	/// <summary>
	/// Set Report Timer
	/// </summary>
	/// <remarks>
	/// Opcode:  16
	/// </remarks>
	internal class SetReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// DTR0 carries the Report value. It is written by an owned command object just before the
		/// opcode frame.
		/// </summary>
		private Part103.SetDTR0 SetDTR0;
		
		/// <summary>
		/// Report defaults to 0. The command is repeated and sends no reply.
		/// </summary>
		internal SetReportTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;
			this.OpcodeByte = 16;
			this.RepeatCommand = true;
			this.WaitingForResponse = false;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			this.InstanceAddress = 0;
			this.InstanceAddressType = DALIInstanceAddressType.Number;
			this.Report = 0x00;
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
		/// Report
		/// </summary>
		/// <remarks>
		/// Data byte to the input device
		/// </remarks>
		internal byte Report { get; set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 10 gives 20 & 127 = 20, | 1 = 21.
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

			// Example: FeatureGroup with 4 gives 4 | 160 = 164. Broadcast and device forms use
			// fixed bytes that ignore InstanceAddress.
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

			// The order matters: DTR0 is loaded first, then opcode 16 makes the device adopt it.
			this.SetDTR0.DTR0 = this.Report;
			this.SetDTR0.Execute();
			base.Execute();
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
