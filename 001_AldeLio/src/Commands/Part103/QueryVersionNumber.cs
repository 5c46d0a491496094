using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// The command QUERY VERSION NUMBER asks the control gear to return a number representing the Part103 version the control gear support
	/// In the example, the command is combined with Opcode 3416. If the control gear supports Part103, then it will return a number.
	/// The number is two nibbles (8 bit) long and shall be read as two integral decimal numbers, one from each nibble. (Version 2 Part103) or (version 1 supports Part103)
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // QUERY VERSION NUMBER
	/// // OpcodeBytes : 0x34– 52d
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Source:
	/// // http://onlinedocs.microchip.com/pr/en/ApplicationNotes/00001857A/ CHM/ka-dali-basic-00001857A.htm
	/// //
	/// // Parameters: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// // Displays the response of Major and Minor
	/// // Query Commands   OpcodeByte Response Code
	/// // 1. QueryVersionNumber 0x34  0x00 or 0x01 or 0x02
	/// //NOT USED the POSTBOX metod on the KL6821 device
	/// //used this for straight away DALi interface KL6811
	///  //  https://www.digital-electronics-for-you.com/dali-memory-banks.html
	///   //https://www.digital-electronics-for-you.com/mbank0.html
	/// // Execute(CONNECT Button Will Execute)
	/// // ===========================================================================
	internal class QueryVersionNumber : DALICommand, IDeviceAddress
	{

		/// <summary>
		/// Instance byte 0xFE targets the device. The query is sent once and waits for one answer
		/// byte.
		/// </summary>
		internal QueryVersionNumber(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI24Bit;
			InstanceByte = 0xFE;
			OpcodeByte = 0x34;
			RepeatCommand = false;
			WaitingForResponse = true;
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

		/// <summary>
		/// Gets the major.
		/// </summary>
		/// <value>
		/// The major.
		/// </value>
		internal byte Major
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the minor.
		/// </summary>
		/// <value>
		/// The minor.
		/// </value>
		internal byte Minor
		{
			get;
			private set;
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

			base.Execute();

			// The top six bits are the major version and the low two bits the minor. A byte of
			// 0x09 gives Major 2 and Minor 1.
			Major = (byte)(SlaveResponse.ResponseData >> 2);
			Minor = (byte)(SlaveResponse.ResponseData & 3);

			// A byte under 4 leaves Major at 0, so the low bits are moved up. A byte of 0x02 then
			// reads as Major 2, Minor 0, and a byte of 0x00 as 0.0.
			if (Major == 0)
			{
				Major = Minor;
				Minor = 0;
			}

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
