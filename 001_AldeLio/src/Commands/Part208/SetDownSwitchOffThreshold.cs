/*
 * Writes a down switch-off threshold to device type 7 gear. Execute first resolves AddressByte
 * from Address and AddressType. It then loads DownSwitchOffThreshold into DTR0 with its own
 * SetDTR0 command and sends a device type 7 enable. Finally, DALICommand.Execute sends opcode 0xE4
 * as a 16-bit frame flagged for repetition that expects no reply. Callers must set
 * DownSwitchOffThreshold before Execute, because it defaults to 0.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class SetDownSwitchOffThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;

		internal SetDownSwitchOffThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xE4;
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

		internal byte DownSwitchOffThreshold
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

			// DTR0 is loaded before the enable, so the enable stays directly in front of the store
			// opcode. Any byte from 0 to 255 passes through unchecked.
			SetDTR0.DTR0 = DownSwitchOffThreshold;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			// No reply is read; the event only reports the target.
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
