/*
 * Sets a temporary colour temperature on device type 8 gear. Execute resolves AddressByte, splits
 * the 16-bit TemporaryColourTemperature across DTR0 and DTR1 using separate SetDTR0 and SetDTR1
 * commands, and then sends a device type 8 enable. DALICommand.Execute then sends opcode 0xE7 once
 * as a 16-bit frame with no reply expected. The value is not range-checked, so any ushort from 0
 * to 65535 is sent.
 */
namespace AldeLio.Commands.Part209
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class SetTemporaryColourTemperature : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;
		SetDTR1 SetDTR1;

		internal SetTemporaryColourTemperature(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xE7;
			// Unlike the store commands here, this one is not flagged for repetition.
			RepeatCommand = false;
			WaitingForResponse = false;

			Address = default(byte);
			AddressType = DALIAddressType.Short;

			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
			SetDTR1 = new SetDTR1(terminalInfo, deviceCommunicationInterface);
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

		internal ushort TemporaryColourTemperature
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

			// Lower Byte
			SetDTR0.DTR0 = (byte)(TemporaryColourTemperature & 0xFF);
			// For example, 370 (0x0172) puts 0x72 in DTR0 and then 0x01 in DTR1.
			SetDTR0.Execute();
			// Upper Byte
			SetDTR1.DTR1 = (byte)((TemporaryColourTemperature >> 8) & 0xFF);
			SetDTR1.Execute();
			// Device type 8 is enabled only after both DTR writes, immediately before the opcode.
			EnableDeviceType.DeviceType = 8;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
