/*
 * Reads the up switch-off threshold from device type 7 gear with opcode 0xF3, as a 16-bit query
 * that expects a reply and is not repeated. Execute computes AddressByte from Address and
 * AddressType and sends a device type 7 enable. DALICommand.Execute then sends the query, and the
 * reply byte is placed in UpSwitchOffThreshold before the executed event is raised.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QueryUpSwitchOffThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QueryUpSwitchOffThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF3;
			// Queries are sent once and wait for a reply, while the set commands alongside them
			// are flagged for repetition and expect none.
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

		internal byte UpSwitchOffThreshold
		{
			get;
			set;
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

			// The value is taken from the reply of the query, which follows the enable.
			UpSwitchOffThreshold = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
