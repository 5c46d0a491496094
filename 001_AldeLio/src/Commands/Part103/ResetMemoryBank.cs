using AldeLio.Commands.Part102;
using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	///  The command resets the memory of a specified bank to MASK value (FF16).
	///  This command needs to be preceded with two commands, ENABLE DEVICE TYPE X (X19) (device type Event Input device)
	///  The Memory Bank Adress O can be changed.
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // RESET MEMORY BANK(16)= 10H
	/// // OpcodeBytes : 0x11– 17d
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
	///  //  https://www.digital-electronics-for-you.com/dali-memory-banks.html
	///   //https://www.digital-electronics-for-you.com/mbank0.html
	/// // ===========================================================================
	internal class ResetMemoryBank : DALICommand, IDeviceAddress
	{

		/// <summary>
		/// Used to pass the bank number. It is sent as its own frame before the reset command.
		/// </summary>
		readonly SetDTR0 SetDTR0;

		/// <summary>
		/// Instance byte 0xFE targets the device. The frame is sent twice, since RepeatCommand is
		/// true, with no answer awaited.
		/// </summary>
		internal ResetMemoryBank(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI24Bit;
			InstanceByte = 0xFE;
			OpcodeByte = 0x11;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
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
		/// Gets or sets the memory bank.
		/// </summary>
		/// <value>
		/// The memory bank.
		/// </value>
		internal byte MemoryBank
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

			// The bank number is not range-checked here. It goes into DTR0 as given and must be in
			// place before the reset frame.
			SetDTR0.DTR0 = MemoryBank;
			SetDTR0.Execute();

			// The device reports no result, so the outcome is not checked here.
			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
