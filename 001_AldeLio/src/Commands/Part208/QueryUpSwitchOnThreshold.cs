/*
 * Reads the up switch-on threshold from device type 7 gear with opcode 0xF2, as a 16-bit query
 * that waits for a reply and is not repeated. Execute builds AddressByte from Address and
 * AddressType and sends a device type 7 enable. It then has DALICommand.Execute send the query and
 * stores the reply in UpSwitchOnThreshold before raising the executed event.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QueryUpSwitchOnThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QueryUpSwitchOnThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF2;
			RepeatCommand = false;
			WaitingForResponse = true;

			Address = default(byte);
			AddressType = DALIAddressType.Short;

			// The helper is given the same terminal and device interface, so the enable uses the
			// same connection as the query.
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

		internal byte UpSwitchOnThreshold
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

			// The value is replaced by the reply of each execution.
			UpSwitchOnThreshold = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
