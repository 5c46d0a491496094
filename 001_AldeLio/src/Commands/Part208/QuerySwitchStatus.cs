/*
 * Reads the switch status byte from device type 7 gear with opcode 0xF1, as a 16-bit query that
 * waits for an answer and is not repeated. Execute resolves AddressByte from Address and
 * AddressType and sends a device type 7 enable. It then lets DALICommand.Execute send the query
 * and keeps the reply in SwitchStatus before raising the executed event.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QuerySwitchStatus : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QuerySwitchStatus(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF1;
			RepeatCommand = false;
			WaitingForResponse = true;

			// Until the caller changes these, the command targets short address 0.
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

		internal byte SwitchStatus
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

			// The event carries the target but not the status; callers read SwitchStatus instead.
			SwitchStatus = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
