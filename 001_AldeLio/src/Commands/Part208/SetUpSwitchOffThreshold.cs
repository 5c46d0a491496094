/*
 * Writes an up switch-off threshold to device type 7 gear. Execute resolves AddressByte, rejects a
 * zero threshold, and loads the value into DTR0 with its own SetDTR0 command. It then sends a
 * device type 7 enable, and DALICommand.Execute sends opcode 0xE2 as a repeated 16-bit frame with
 * no reply expected. The property defaults to 0, so running without setting it throws.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class SetUpSwitchOffThreshold : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;
		SetDTR0 SetDTR0;

		internal SetUpSwitchOffThreshold(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xE2;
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

			// Zero is refused, so the accepted range is 1 to 255. The check runs after addressing,
			// so an invalid AddressType is reported first, and both errors are raised before any
			// frame is sent.
			if (UpSwitchOffThreshold < 1)
			{
				throw new ArgumentException(Properties.Resources.InvalidParameter, "UpSwitchOffThreshold");
			}

			// The enable comes after the DTR0 write so it directly precedes the store opcode.
			SetDTR0.DTR0 = UpSwitchOffThreshold;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
