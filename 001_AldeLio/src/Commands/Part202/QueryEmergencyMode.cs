using AldeLio.Commands.Part102;
using AldeLio.Terminal;
using AldeLio.Properties;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part202
{
	// ===========================================================================
	// DALI Control Gear Part207
	// QUERY EMERGENCY MODE
	// OpcodeBytes : 0xFA - 250
	// https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	//
	// Parameters: Address Type (choose POSTBOX button when executing)
	//             For different addresses you will get responses from only those addresses.
	//             For broadcast Address Type, you will get responses only from physical selection mode.
	//
	// Displays the response of LevelData
	// Query Commands   OpcodeByte Response Code
	// 1. QueryEmergencyMode 0xFA  0x00 or Emergency Mode (2,4,,16) bits
	//
	// Execute(CONNECT Button Will Execute)
	// ===========================================================================

	internal class QueryEmergencyMode : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Reused on every Execute, so the enable frame goes out with each query.
		/// </summary>
		EnableDeviceType EnableDeviceType;

		/// <summary>
		/// Defaults to short address 0 with a 16-bit frame, waiting for a single-byte answer.
		/// </summary>
		internal QueryEmergencyMode(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xFA;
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
		/// Gets the emergency mode.
		/// </summary>
		/// <value>
		/// The emergency mode.
		/// </value>
		internal byte EmergencyMode
		{
			get;
			private set;
		}

		public override void Execute()
		{
			// Short address 5 gives 5<<1 = 10, then 10|1 = 0x0B. Bit 7 is masked off, so addresses
			// above 63 wrap.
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

			// The device-type enable must come directly before base.Execute(), or the emergency
			// opcode 0xFA is not read as device type 1.
			EnableDeviceType.DeviceType = 1;
			EnableDeviceType.Execute();

			base.Execute();

			// The raw mode byte is kept as received and is not split into bits here.
			EmergencyMode = SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
