/*
 * Writes a down switch-on threshold to device type 7 gear. After AddressByte is derived from
 * Address and AddressType, Execute puts DownSwitchOnThreshold into DTR0 through its own SetDTR0
 * command and sends a device type 7 enable. It then lets DALICommand.Execute send opcode 0xE3 as a
 * 16-bit frame marked for repetition that waits for no reply. Because the threshold defaults to 0,
 * the caller should set it before running.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class SetDownSwitchOnThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;

		internal SetDownSwitchOnThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xE3;
			// This is flagged for repetition because it changes stored gear data, unlike the
			// single-shot queries.
			RepeatCommand = true;
			WaitingForResponse = false;

			Address = default(byte);
			AddressType = DALIAddressType.Short;

			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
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

		internal byte DownSwitchOnThreshold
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

			// The order is DTR0 first, then the enable, then the opcode. Swapping the first two
			// would put the DTR write between the enable and the command it qualifies.
			SetDTR0.DTR0 = DownSwitchOnThreshold;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
