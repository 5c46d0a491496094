using AldeLio.Commands.Part102;
using AldeLio.Terminal;
using AldeLio.Properties;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part202
{
	/// <summary>
	/// The QUERY EMERGENCY STATUS command shall ask the control gear to return a byte, where bits indicate the emergency
	/// lighting mode and potential failures, NOTE EMERGENCY REST MODE, EMERGENCY IDENTIFY MODE, DURATION
	/// TESTING and EMERGENCY DISCHARGE are bit encoded modes. while the functional test is active (sample SEQUENCE 39)
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part207
	/// // QUERY EMERGENCY STATUS
	/// // OpcodeBytes : 0xFD - 253
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Parameters: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// // Displays the response of Bit 6-0 of OPCodeByte
	/// // Query Commands   OpcodeByte Response Code
	/// // 1. QueryEmergencyStatus 0xFD  0x00 or 0xAA or 0xFF
	/// //
	/// // Execute(CONNECT Button Will Execute)
	/// // ===========================================================================
	internal class QueryEmergencyStatus : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Sent before every query so that the device-type-1 command below is taken as an emergency
		/// command.
		/// </summary>
		EnableDeviceType EnableDeviceType;

		/// <summary>
		/// Defaults to short address 0 with a 16-bit frame. The query waits for one answer byte and
		/// is sent once.
		/// </summary>
		internal QueryEmergencyStatus(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xFD;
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
		/// Gets the emergency status.
		/// </summary>
		/// <value>
		/// The emergency status.
		/// </value>
		internal byte EmergencyStatus
		{
			get;
			private set;
		}

		public override void Execute()
		{
			// Short address 5 gives 5<<1 = 10, then 10|1 = 0x0B. Masking with 127 keeps bit 7
			// clear, so address 64 wraps to 0x01.
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 127;
					AddressByte |= 0x01;
					break;

				// Group 3 gives 6&159 = 6, then 6|0x81 = 0x87. Group 15 gives 0x9F.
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

				// Address types outside the four handled here are refused before anything goes on
				// the bus.
				default:
					throw new ArgumentException(Resources.InvalidParameter, "AddressType");
			}

			// This must be the last frame before base.Execute(), because the enable applies only
			// to the command that directly follows it.
			EnableDeviceType.DeviceType = 1;
			EnableDeviceType.Execute();

			base.Execute();

			// The raw byte is stored unchanged. Bit meanings are left to the caller.
			EmergencyStatus = SlaveResponse.ResponseData;

			// Raised only after a response was read. A failed base.Execute() leaves
			// EmergencyStatus at its previous value.
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}

	}
}
