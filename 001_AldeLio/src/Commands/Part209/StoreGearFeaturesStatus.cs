/*
 * Sets the automatic activation flag in device type 8 gear. Execute resolves AddressByte and
 * encodes AutomaticActivation into DTR0 through its own SetDTR0 command. It then sends a device
 * type 8 enable, after which DALICommand.Execute sends opcode 0xF3 as a 16-bit frame flagged for
 * repetition that waits for no reply. With the default false, DTR0 is written as 0.
 */
namespace AldeLio.Commands.Part209
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class StoreGearFeaturesStatus : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;

		internal StoreGearFeaturesStatus(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF3;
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

		/// <summary>
		/// Only this flag is encoded, so DTR0 carries 1 or 0 and no other bits.
		/// </summary>
		internal bool AutomaticActivation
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

			// Automatic reactivation shall be turned on (1) or off (0)
			SetDTR0.DTR0 = AutomaticActivation ? (byte)0x01 : (byte)0x00;
			SetDTR0.Execute();
			// The enable follows the DTR0 write so it sits directly before opcode 0xF3.
			EnableDeviceType.DeviceType = 8;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
