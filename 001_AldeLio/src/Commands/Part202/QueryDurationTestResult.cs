using AldeLio.Commands.Part102;
using AldeLio.Terminal;
using AldeLio.Properties;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part202
{
	// ===========================================================================
	// DALI Control Gear Part207
	// QUERY DURATION TEST RESULT
	// OpcodeBytes : 0xF3 - 243
	// https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	//
	// Parameters: Address Type (choose POSTBOX button when executing)
	//             For different addresses you will get responses from only those addresses.
	//             For broadcast Address Type, you will get responses only from physical selection mode.
	//
	// Displays the response of LevelData
	// Query Commands   OpcodeByte Response Code
	// 1. QueryDurationTestResult 0xF3 0x00 or LevelData  - If the DURATION TEST has been completed
	//
	// Execute(CONNECT Button Will Execute)- SEE SEQUENCE 37;
	// ===========================================================================
	internal class QueryDurationTestResult : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Sends the device-type-1 enable ahead of the emergency query.
		/// </summary>
		EnableDeviceType EnableDeviceType;

		/// <summary>
		/// Defaults to short address 0 and a 16-bit frame that waits for one answer byte.
		/// </summary>
		internal QueryDurationTestResult(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xF3;
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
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

		/// <summary>
		/// Gets the duration test result.
		/// </summary>
		/// <value>
		/// The duration test result.
		/// </value>
		internal byte DurationTestResult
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

				// Group 3 gives 6&159 = 6, then 6|0x81 = 0x87.
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 159;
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

			// Must be the last frame before the query itself, because the enable covers only the
			// next command.
			EnableDeviceType.DeviceType = 1;
			EnableDeviceType.Execute();

			base.Execute();

			// The raw result byte is stored without interpretation.
			DurationTestResult = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
