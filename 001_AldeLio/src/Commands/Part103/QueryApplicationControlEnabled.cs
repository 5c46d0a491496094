using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// The command QUERY APPLICATION CONTROLLER ENABLED asks if the application controller is enabled at address
	/// echoes the response of 0xFF else not for Byte 7)
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // QUERY APPLICATION CONTROLLER ENABLED
	/// // OpcodeBytes : 0x3D– 61d
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Source:
	/// // http://onlinedocs.microchip.com/pr/en/ApplicationNotes/00001857A/ CHM/ka-dali-basic-00001857A.htm
	/// //
	/// // Parameters: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// // Displays the response of ApplicationControlEnabled
	/// // Query Commands   OpcodeByte Response Code
	/// // 1. QueryApplicationControlEnabled 0x3D  0xFF for True while disabled is False
	/// //
	/// // Execute(CONNECT Button Will Execute)
	/// // ===========================================================================
	internal class QueryApplicationControlEnabled : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Instance byte 0xFE targets the device. The query is sent once and waits for one answer
		/// byte.
		/// </summary>
		internal QueryApplicationControlEnabled(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI24Bit;
			InstanceByte = 0xFE;
			OpcodeByte = 0x3D;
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
		/// Gets a value indicating whether [application control enabled].
		/// </summary>
		/// <value>
		///   <c>true</c> if [application control enabled]; otherwise, <c>false</c>.
		/// </value>
		internal bool ApplicationControlEnabled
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
			// Reset first, so a stale true never survives a failed call. Exceptions other than a
			// timeout still propagate, leaving the value false.
			ApplicationControlEnabled = false;

			try
			{
				base.Execute();

				// Only exactly 0xFF counts as enabled. Any other answer byte is read as false.
				if (SlaveResponse.ResponseData == 0xFF)
				{
					ApplicationControlEnabled = true;
				}
			}
			catch (TimeoutSlaveResponseException)
			{
				ApplicationControlEnabled = false;
			}

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
