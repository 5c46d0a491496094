/*
 * Asks DALI control gear for its control gear type byte with opcode 0xED, sent as a 16-bit frame
 * that expects a reply and is not repeated. Execute builds AddressByte from Address and
 * AddressType, then sends a device type 6 enable through its own EnableDeviceType command. It then
 * lets DALICommand.Execute send the query and copies the reply into ControlGearType before raising
 * the executed event.
 */
namespace AldeLio.Commands.Part207
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QueryControlGearType : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QueryControlGearType(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xED;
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

		internal byte ControlGearType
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
						// Only the low six bits of Address survive. Address 5 gives 0x0A, then
						// 0x0B. Address 70 gives 0x8C, which is masked to 0x0C, then 0x0D: the
						// same byte as address 6.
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

			// The enable is the last frame before the query, so nothing comes between it and the
			// command it applies to.
			EnableDeviceType.DeviceType = 6;
			EnableDeviceType.Execute();

			base.Execute();

			ControlGearType = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
