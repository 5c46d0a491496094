/*
 * Sets the detection sensitivity of one instance of a device using two DALI frames. The
 * DetectionSensitivity byte is loaded into DTR0 by a reused SetDTR0 command. Then this class's own
 * 24-bit frame (opcode 0x26) is sent, marked for repetition and without waiting for a reply.
 * Address, AddressType, InstanceAddress and InstanceAddressType are encoded into AddressByte and
 * InstanceByte first, so an invalid type throws before either frame. The command-executed event is
 * raised last and reports only the device address.
 */
using System;

using BKDCCOMLib;

using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class SetSensitivity : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Held for the lifetime of this command and reused, so DTR0 is reassigned before each
		/// send.
		/// </summary>
		private SetDTR0 SetDTR0;

		internal SetSensitivity(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x26;

			// Repetition is requested for this configuration write. The queries in this namespace
			// leave it false.
			this.RepeatCommand = true;

			this.WaitingForResponse = false;

			this.Address = Constants.Addresses.Address_0;

			this.AddressType = DALIAddressType.Short;

			this.InstanceAddress = Constants.InstanceAddresses.Address_0;

			this.InstanceAddressType = DALIInstanceAddressType.Number;

			// Default sensitivity sent when the caller leaves DetectionSensitivity untouched. The
			// value is not range-checked here.
			this.DetectionSensitivity = 100;

			// Uses the same terminal info and communication interface, so both frames go to the
			// same bus.
			this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address
		{ get; set; }

		public DALIAddressType AddressType
		{ get; set; }

		public byte InstanceAddress
		{ get; set; }

		public DALIInstanceAddressType InstanceAddressType
		{ get; set; }

		internal byte DetectionSensitivity
		{ get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 12 gives 0x18, then 0x19.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 4 gives 0x08, then 0x89. The 0xbf mask clears bit 6 before bits 7
						// and 0 are set.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0xbf;
						AddressByte |= 0x81;
						break;
					}
				case DALIAddressType.Broadcast:
					{
						AddressByte = 0xff;
						break;
					}
				case DALIAddressType.BroadcastUnaddr:
					{
						AddressByte = 0xfd;
						break;
					}
				default:
					{
						throw new ArgumentException(Resources.InvalidParameter, nameof(AddressType));
					}
			}

			switch (InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					{
						// Instance number 25 gives 0x19. Values of 32 and above lose their high
						// bits.
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						break;
					}
				case DALIInstanceAddressType.Group:
					{
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						InstanceByte |= 0x80;
						break;
					}
				case DALIInstanceAddressType.Type:
					{
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						InstanceByte |= 0xc0;
						break;
					}
				case DALIInstanceAddressType.FeatureNumber:
					{
						// ccccccccc ccccccccc ccccccccc 001sssss
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						InstanceByte |= 0x20;
						break;
					}
				case DALIInstanceAddressType.FeatureGroup:
					{
						// ccccccccc ccccccccc ccccccccc 101nnnnn
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						InstanceByte |= 0xa0;
						break;
					}
				case DALIInstanceAddressType.FeatureType:
					{
						InstanceByte = (byte)(InstanceAddress & 0x1f);
						InstanceByte |= 0x60;
						break;
					}
				case DALIInstanceAddressType.FeatureBroadcast:
					{
						// ccccccccc ccccccccc ccccccccc 11111101
						InstanceByte = 0xfd;
						break;
					}
				case DALIInstanceAddressType.Broadcast:
					{
						// ccccccccc ccccccccc ccccccccc 11111111
						InstanceByte = 0xff;
						break;
					}
				case DALIInstanceAddressType.FeatureDevice:
					{
						// ccccccccc ccccccccc ccccccccc 11111100
						InstanceByte = 0xfc;
						break;
					}
				case DALIInstanceAddressType.Device:
					{
						// ccccccccc ccccccccc ccccccccc 11111110
						InstanceByte = 0xfe;
						break;
					}
				default:
					{
						throw new ArgumentException(Resources.InvalidParameter, nameof(InstanceAddressType));
					}
			}

			// The value is read at Execute time, so changing DetectionSensitivity between calls
			// changes what is sent.
			SetDTR0.DTR0 = DetectionSensitivity;

			// This ordering matters because the opcode frame sends no data. An exception here
			// stops the sequence before the opcode.
			SetDTR0.Execute();

			// WaitingForResponse is false, so nothing is read back after the frame is sent.
			base.Execute();

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
