using AldeLio.Commands.Part102;
using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// The command SET EVENT PRIORITY determines the priority used for event messages originating from event source.
	/// In the example, the command is combined with Opcode 61.
	/// The full window responses : received data on pass thru, it should have 1B2E6120Q-------CR1B Q-----CR1B-Q-------CR1B back on each message response window
	/// 
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// <seealso cref="AldeLio.Network.IInstanceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103 
	/// // SET EVENT PRIORITY
	/// // OpcodeBytes : 61– 97 DEC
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
	/// //               Group Instance group byte  6: Group 0 –15 , address +80 hex or  address byte 6 : 80h to 96h (OK)
	/// //               InstanceType 6 : Any type (depends on actual instance type) +C0hex , Instance Type 0 0x0-C0 , Instance Type xx x -96 
	/// //               FeatureInstanceNumber Instance address is pointing to a feature, numbered 0- n +20hex ,byte instance address 6 : 20h byte 
	/// //               FeatureInstanceGroup 6 : Feature Group 0 - 15 , address +A0 hex ,  byte 6 : A0h 
	/// //               FeatureInstanceType Instance is pointing to a feature. Any type , INSTANCE TYPE + 60 hex ,byte 6: 60h + Type 0-30 
	/// //               FeatureInstanceBroadcast address byte : FDhex
	/// //               Broadcast address byte :FFhex
	/// //               FeatureInstanceDevice address byte : FC hex
	/// //               Device addres byte : FEhex
	/// //               DALI address byte 6 : (SHORTADDRESS 0-63) Shift1 BitLeft =L ADDRESS 0-127 + address bit0 =1, L ADDRESS HEXA 0 TO 7FH  ADD 01 = 01HEXA
	/// //               Application Controller address byte 6 : FEH
	/// //               Broadcast Address byte 6 : FFh 
	/// //               Broadcast Unadressed Address byte 6 : FD
	/// //
	/// // Response Code   Execute Parameters
	/// // RC valid frame  EventPriority - byte 0
	/// //                       5 – EventPriority0
	/// //                       4 – EventPriority0
	/// //                       3 – EventPriority0
	/// //                       2 – EventPriority0
	/// //                       1– No message
	/// //
	/// // Execute(CONNECT Button Will Execute)
	/// // ===========================================================================
	internal class SetEventPriority : DALICommand, IDeviceAddress, IInstanceAddress
	{

		/// <summary>
		/// Carries the priority value. It is sent as its own frame before the 24-bit command.
		/// </summary>
		readonly SetDTR0 SetDTR0;

		internal SetEventPriority(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			// InstanceByte is not set here. Execute always derives it from InstanceAddressType and
			// InstanceAddress.
			DataFrameType = DALIDataFrameType.DALI24Bit;
			OpcodeByte = 0x61;
			// Sent twice with no answer awaited.
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			InstanceAddress = 0;
			InstanceAddressType = DALIInstanceAddressType.Number;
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
		/// Gets or sets the event priority.
		/// </summary>
		/// <value>
		/// The event priority.
		/// </value>
		internal DALIEventPriority EventPriority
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

			// The lower five bits carry the instance value, 0-31, and the upper bits select the
			// kind. For instance 3, Number gives 0x03, Group 0x83, Type 0xC3, FeatureNumber 0x23,
			// FeatureGroup 0xA3 and FeatureType 0x63. Values above 31 lose their high bits.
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

				// The fixed selectors ignore InstanceAddress entirely.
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

				// Any unknown instance kind is refused before any frame is sent.
				default:
					throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");
			}

			// Only 2 to 5 inclusive pass. The check runs before DTR0 is written, so a rejected
			// value puts nothing on the bus.
			if ((int)EventPriority < 2 || (int)EventPriority > 5)
			{
				throw new ArgumentException(Resources.InvalidParameter, "EventPriority");
			}

			// DTR0 must hold the priority before the 24-bit command, because the command takes its
			// value from DTR0.
			SetDTR0.DTR0 = (byte)EventPriority;
			SetDTR0.Execute();

			base.Execute();

			// Raised only when both frames were sent without an exception.
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
