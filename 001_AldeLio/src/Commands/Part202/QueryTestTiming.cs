using AldeLio.Commands.Part102;
using AldeLio.Terminal;
using AldeLio.Properties;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part202
{
	// ===========================================================================
	// DALI Control Gear Part207
	// QUERY TEST TIMING
	// OpcodeBytes : 0xF2 - 242
	// https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	//
	// Parameters: Address Type (choose POSTBOX button when executing)
	//             For different addresses you will get responses from only those addresses.
	//             For broadcast Address Type, you will get responses only from physical selection mode.
	//
	//             TestTiming
	//             FunctionTestDelayTimeMSB 0x00   Time:50.75ms to 12816.5ms,254832ms
	//             FunctionTestDelayTimeLSB 0x01   Time:0.25ms to 255.25ms,2040ms
	//             DurationTestDelayTimeMSB 0x02   Time:0.5ms to 32.514208 hours,117051312ms
	//             DurationTestDelayTimeLSB 0x03   Time:0.25ms to 170h,61218000ms
	//
	// Displays the response of LevelData
	// Query Commands   OpcodeByte Response Code
	// 1. QueryTestTiming 0xF2 0x00 or LevelData  bit 7-0
	//
	// Execute(CONNECT Button Will Execute)
	// ===========================================================================
	internal class QueryTestTiming : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Both helpers are created once and reused on every Execute.
		/// </summary>
		readonly EnableDeviceType EnableDeviceType;
		readonly SetDTR0 SetDTR0;

		internal QueryTestTiming(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xF2;
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			// The default selector is FunctionTestDelayTimeMSB. Its enum value goes to DTR0 to
			// choose which timing byte comes back.
			TestTiming = DALITestTiming.FunctionTestDelayTimeMSB;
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

		internal DALITestTiming TestTiming
		{
			get;
			set;
		}

		internal byte Value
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
			// DTR0 is written before the enable, so the enable still sits directly in front of the
			// query and is not used up by the DTR0 frame.
			SetDTR0.DTR0 = (byte)TestTiming;
			SetDTR0.Execute();

			// Placing any frame between this enable and base.Execute() would stop the device from
			// reading 0xF2 as an emergency command.
			EnableDeviceType.DeviceType = 1;
			EnableDeviceType.Execute();

			base.Execute();

			// Value holds the one timing byte chosen by TestTiming, not a whole duration.
			Value = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
