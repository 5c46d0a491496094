/*
 * Writes an up switch-on threshold to device type 7 gear. Execute builds AddressByte, throws if
 * the threshold is 0, and places the value in DTR0 through its own SetDTR0 command. It then sends
 * a device type 7 enable before DALICommand.Execute sends opcode 0xE1 as a 16-bit frame flagged
 * for repetition that expects no reply. Leaving the property at its default of 0 makes Execute
 * throw.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class SetUpSwitchOnThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;

		internal SetUpSwitchOnThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xE1;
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

			// Only values from 1 to 255 pass. An invalid address type wins because the switch
			// above runs first, and neither error lets any frame reach the bus.
			if (UpSwitchOnThreshold < 1)
			{
				throw new ArgumentException(Properties.Resources.InvalidParameter, "UpSwitchOnThreshold");
			}

			// The write goes to DTR0 before the enable, keeping the enable adjacent to opcode
			// 0xE1.
			SetDTR0.DTR0 = UpSwitchOnThreshold;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
