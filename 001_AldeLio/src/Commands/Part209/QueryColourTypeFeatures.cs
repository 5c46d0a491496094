using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Query Colour Type Features
	/// </summary>
	/// <remarks>
	/// Opcode:  249
	/// </remarks>
	internal class QueryColourTypeFeatures : DALICommand, IDeviceAddress
	{
		private Part102.EnableDeviceType EnableDeviceType;
		
		/// <summary>
		/// The whole reply byte is split into feature flags and counts after the exchange.
		/// </summary>
		internal QueryColourTypeFeatures(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 249;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			
			this.EnableDeviceType = new Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
		/// Parameter
		/// </summary>
		/// <remarks>
		/// Data bytes to the control device
		/// </remarks>
		internal byte Parameter { get; set; }

		/// <summary>
		/// Supports xy-coordinate
		/// </summary>
		internal bool SupportsXyCoordinate { get; private set; }

		/// <summary>
		/// Supports colour temperature T<sub>c</sub>
		/// </summary>
		internal bool SupportsColourTemperatureTc { get; private set; }

		/// <summary>
		/// Number of primary colours
		/// </summary>
		internal byte NumberOfPrimaryColours { get; private set; }

		/// <summary>
		/// Number of RGBWAF channels
		/// </summary>
		internal byte NumberOfRGBWAFChannels { get; private set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 1 gives 3.
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 127;
					this.AddressByte |= 1;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 159;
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

			// EnableDeviceType directly precedes opcode 249.
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			// Bit 0 is xy support and bit 1 is Tc support. Bits 2 to 4 give the primary count and
			// bits 5 to 7 the channel count. Example: 0x4E gives xy false, Tc true, primaries 3,
			// channels 2.
			this.SupportsXyCoordinate = (this.SlaveResponse.ResponseData & 1) == 1;
			this.SupportsColourTemperatureTc = (this.SlaveResponse.ResponseData & 2) == 2;
			this.NumberOfPrimaryColours = (byte)((this.SlaveResponse.ResponseData >> 2) & 7);
			this.NumberOfRGBWAFChannels = (byte)((this.SlaveResponse.ResponseData >> 5) & 7);
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
