/*
 * Reads the features byte from device type 7 gear with opcode 0xF0, as a 16-bit query that waits
 * for a reply and is not repeated. Execute computes AddressByte from Address and AddressType and
 * sends a device type 7 enable. DALICommand.Execute then sends the query, the reply byte is kept
 * in Features, and the executed event is raised.
 */
namespace AldeLio.Commands.Part208
{
	using System;
	using AldeLio.Commands.Part102;
	using AldeLio.Terminal;

	class QueryFeatures : DALICommand, IDeviceAddress
    {
		EnableDeviceType EnableDeviceType;

		internal QueryFeatures(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) :
			base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = (byte)0xF0;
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

		internal byte Features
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
						// The broadcast cases use fixed bytes and ignore Address: 0xFD here, and
						// 0xFF for Broadcast.
						AddressByte = 0xFD;

						break;
					}
				default:
					{
						throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
					}
            }

			// The enable must go out after addressing succeeds and directly before base.Execute;
			// moving it elsewhere would separate it from the query it qualifies.
			EnableDeviceType.DeviceType = 7;
			EnableDeviceType.Execute();

			base.Execute();

			// The raw byte is stored without decoding.
			Features = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
		}
	}
}
