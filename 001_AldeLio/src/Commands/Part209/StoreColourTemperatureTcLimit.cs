/*
 * Stores a colour temperature limit in device type 8 gear. Execute resolves AddressByte, writes
 * the 16-bit Value into DTR0 (low byte) and DTR1 (high byte), and writes SelectLimitValue into
 * DTR2, each with its own helper command. It then enables device type 8 and lets
 * DALICommand.Execute send opcode 0xF2 as a 16-bit frame flagged for repetition that expects no
 * reply. Both properties default to 0 and are sent unchecked.
 */
namespace AldeLio.Commands.Part209
{
	using System;
	using System.Linq;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class StoreColourTemperatureTcLimit : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;
		SetDTR1 SetDTR1;
		SetDTR2 SetDTR2;

		internal StoreColourTemperatureTcLimit(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF2;
			RepeatCommand = true;
			WaitingForResponse = false;

			Address = default(byte);
			AddressType = DALIAddressType.Short;

			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
			SetDTR1 = new SetDTR1(terminalInfo, deviceCommunicationInterface);
			SetDTR2 = new SetDTR2(terminalInfo, deviceCommunicationInterface);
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

		/// <summary>
		/// This is copied as is into DTR2 to choose which limit is stored; no range check is made.
		/// </summary>
		internal byte SelectLimitValue
		{
			get;
			set;
		}

		internal ushort Value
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

			// Lower byte from selected limit
			SetDTR0.DTR0 = (byte)(Value & 0xFF);
			// For example, a Value of 0x0172 (370) gives DTR0 = 0x72 and then DTR1 = 0x01.
			SetDTR0.Execute();
			// Upper byte from selected limit
			SetDTR1.DTR1 = (byte)((Value >> 8) & 0xFF);
			SetDTR1.Execute();
			SetDTR2.DTR2 = SelectLimitValue;
			SetDTR2.Execute();
			// All three DTR writes finish before the enable, so the enable is the last frame
			// before opcode 0xF2.
			EnableDeviceType.DeviceType = 8;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
