/*
 * Reads the gear type byte from device type 7 gear with opcode 0xF7, using a 16-bit query that
 * expects a reply and is not repeated. Execute turns Address and AddressType into AddressByte and
 * sends a device type 7 enable. It then has DALICommand.Execute send the query and saves the
 * answer in GearType before raising the executed event.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QueryGearType : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QueryGearType(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF7;
			RepeatCommand = false;
			WaitingForResponse = true;

			Address = default(byte);
			AddressType = DALIAddressType.Short;

			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address
		{
			get;
			set;
		}

		public DALIAddressType AddressType
		{
			get;
			set;
		}

		internal byte GearType
		{
			get;
			private set;
		}

		public override void Execute()
        {
			switch(AddressType)
            {
				case DALIAddressType.Short:
					{
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7F;
						AddressByte |= 0x01;

						break;
					}
				case DALIAddressType.Group:
					{
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x9F;
						AddressByte |= 0x81;

						break;
					}
				case DALIAddressType.Broadcast:
					{
						AddressByte = 0xFF;

						break;
					}
				case DALIAddressType.BroadcastUnaddr:
					{
						AddressByte = 0xFD;

						break;
					}
				default:
					{
						throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
					}
            }

			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			// This reads SlaveResponse after the query and not after the enable.
			GearType = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
