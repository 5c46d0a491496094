using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part302
{
	/// <summary>
	/// Query Report Timer
	/// </summary>
	/// <remarks>
	/// Opcode:  30
	/// </remarks>
	internal class QueryReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Same frame layout as QueryDeadtimeTimer, but with opcode 30. A reply is expected.
		/// </summary>
		internal QueryReportTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;
			this.OpcodeByte = 30;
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
		/// Report
		/// </summary>
		/// <remarks>
		/// Data byte from the input device
		/// </remarks>
		internal byte Report { get; private set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 5 becomes 11, that is (5 << 1) & 127 | 1. Values above 63
			// lose their top bit to the & 127 mask.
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

			// The instance field keeps 5 bits (0 to 31). Example: FeatureNumber 3 gives 3 | 32 =
			// 35. The fixed values 252 to 255 ignore InstanceAddress.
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

			// Report is taken from the reply byte of this exchange, so it must follow
			// base.Execute.
			base.Execute();
			this.Report = this.SlaveResponse.ResponseData;
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
