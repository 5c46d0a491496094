using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// The ENABLE WRITE MEMORY command enables writing to the memory banks of the addressed device.
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // ENABLE WRITE MEMORY 
	/// // OpcodeBytes : 0x15– 21 d
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Source:
	/// // http://onlinedocs.microchip.com/pr/en/ApplicationNotes/00001857A/ CHM/ka-dali-basic-00001857A.htm
	/// //
	/// // Parameters: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// // Execute(CONNECT Button Will Execute)
	///  //NOT USED the POSTBOX metod on the KL6821 device
	/// //used this for straight away DALi interface KL6811
	/// // ===========================================================================
	internal class EnableWriteMemory : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Instance byte 0xFE targets the device. The frame is sent twice, since RepeatCommand is
		/// true, with no answer awaited.
		/// </summary>
		internal EnableWriteMemory(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI24Bit;
			InstanceByte = 0xFE;
			OpcodeByte = 0x15;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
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

		public override void Execute()
		{
			// Short address 5 gives 5<<1 = 10, then 10|1 = 0x0B. Addresses above 63 wrap because
			// bit 7 is masked.
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 127;
					AddressByte |= 0x01;
					break;

				// Group 3 gives 6&191 = 6, then 6|0x81 = 0x87.
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 191;
					AddressByte |= 0x81;
					break;

				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;

				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;

				default:
					throw new ArgumentException(Resources.InvalidParameter, "AddressType");
			}

			// No reply is read, so this call cannot tell whether writing was actually enabled.
			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
