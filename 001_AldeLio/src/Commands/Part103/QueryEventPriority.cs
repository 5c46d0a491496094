using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// The command QUERY EVENT PRIORITY determines the priority used for event messages originating from event source.
	/// Using this command the event source tells the receiving system which priority the event message shall have.
	/// In the example, the command is combined with Opcode 161, A16 (Address byte to Device with short address = 10)
	/// and Address byte 6: 84 16 (Event Message Source Address  10)  It should return number without error
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// <seealso cref="AldeLio.Network.IInstanceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // QUERY EVENT PRIORITY
	/// // OpcodeBytes : 84– 132d
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Source:
	/// // http://onlinedocs.microchip.com/pr/en/ApplicationNotes/00001857A/ CHM/ka-dali-basic-00001857A.htm
	/// //
	/// // Parameters: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// //             InstanceAddressType
	/// //               Number Instance address byte 6 : 0 –n 
	/// //               Group Instance group byte 6: Group 0 –15 , address +80hex or address byte 6 : 1 to 29d– Group numbers 
	/// //               InstanceType bont 6 : Any type (depends on actual instance type) +C0hex , Instance Type 0 0x0-192 , Instance Type xx x 0-29
	/// //               FeatureInstanceNumber Instance address is pointing to a feature
	/// //               FeatureInstanceGroup 6 : Feature Group 0 - 15 , address +A0 hex , byte 6 : A1h
	/// //               FeatureInstanceType Instance is pointing to a feature. Any type byte 6 :  , INSTANCE TYPE  + 60 hex ,byte 6: 60h 
	/// //               FeatureInstanceBroadcast address byte : FDhex
	/// //               Broadcast address byte :FFhex
	/// //               FeatureInstanceDevice address byte : FC hex
	/// //               Device addres byte : FE hex
	/// //               DALI address byte 6 : (SHORTADDRESS 0-63) Shift1 BitLeft L ADDRESS 0-127 + address bit0 =1, L ADDRESS HEXA 0 TO 7FH  ADD 01 = 01h- 128 d
	/// //               Application Controller address byte 6 : FE h
	/// //               Broadcast Address byte 6 : FFh  0-29 d
	/// //               Broadcast Unadressed Address byte 6 : FD h- 253 d
	/// //
	/// // Response Code: Valid bit 7         EventPriority - byte 0
	/// //                                           5 – EventPriority0
	/// //                                           4 – EventPriority0
	/// //                                           3 – EventPriority0
	/// //                                           2 – EventPriority0
	/// //                                           1– No message
	/// //
	/// // Execute(CONNECT Button Will Execute)
	/// // ===========================================================================
	internal class QueryEventPriority : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// InstanceByte is not set here. Execute derives it from InstanceAddressType and
		/// InstanceAddress. The query is sent once and waits for a single byte.
		/// </summary>
		internal QueryEventPriority(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI24Bit;
			OpcodeByte = 0x84;
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			InstanceAddress = 0;
			InstanceAddressType = DALIInstanceAddressType.Number;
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

		public byte InstanceAddress
		{
			get;
			set;
		}

		public DALIInstanceAddressType InstanceAddressType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the event priority.
		/// </summary>
		/// <value>
		/// The event priority.
		/// </value>
		internal DALIEventPriority EventPriority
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

			// The lower five bits carry the instance value, 0-31, and the upper bits select the
			// kind. For instance 3, Number gives 0x03, Group 0x83, Type 0xC3, FeatureNumber 0x23,
			// FeatureGroup 0xA3 and FeatureType 0x63. Higher bits of InstanceAddress are dropped.
			switch (InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					break;

				case DALIInstanceAddressType.Group:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					InstanceByte |= 0x80;
					break;

				case DALIInstanceAddressType.Type:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					InstanceByte |= 0xC0;
					break;

				case DALIInstanceAddressType.FeatureNumber:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					InstanceByte |= 0x20;
					break;

				case DALIInstanceAddressType.FeatureGroup:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					InstanceByte |= 0xA0;
					break;

				case DALIInstanceAddressType.FeatureType:
					InstanceByte = (byte)(InstanceAddress & 0x1F);
					InstanceByte |= 0x60;
					break;

				// The fixed selectors ignore InstanceAddress.
				case DALIInstanceAddressType.FeatureBroadcast:
					InstanceByte = 0xFD;
					break;

				case DALIInstanceAddressType.Broadcast:
					InstanceByte = 0xFF;
					break;

				case DALIInstanceAddressType.FeatureDevice:
					InstanceByte = 0xFC;
					break;

				case DALIInstanceAddressType.Device:
					InstanceByte = 0xFE;
					break;

				// Unknown kinds throw before any frame is sent.
				default:
					throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");
			}

			base.Execute();

			// The answer byte is cast straight to the enum without the 2-5 check that
			// SetEventPriority applies, so a byte of 1 or any other value is kept as is.
			EventPriority = (DALIEventPriority)SlaveResponse.ResponseData;

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
