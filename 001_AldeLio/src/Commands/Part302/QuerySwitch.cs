/*
 * Builds a DALI 24-bit query for one instance of a device and turns the reply into the true/false
 * Switch flag. The constructor fixes opcode 0x1f and defaults to short address 0, instance number
 * 0. Callers change Address, AddressType, InstanceAddress and InstanceAddressType before each
 * Execute. Execute encodes those four values into AddressByte and InstanceByte, then calls
 * DALICommand.Execute with WaitingForResponse set. It then reads SlaveResponse, sets Switch and
 * raises the command-executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part302
{
	/// <summary>
	/// Class representing Query Switch command
	/// </summary>
	internal class QuerySwitch : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Constructor of the Query Switch command
		/// </summary>
		/// <param name="terminalInfo"></param>
		/// <param name="deviceCommunicationInterface"></param>
		internal QuerySwitch(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
				: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x1f;

			this.RepeatCommand = false;

			// Execute depends on a reply. It reads SlaveResponse after the base call and treats a
			// timeout as the inactive answer.
			this.WaitingForResponse = true;

			this.Address = Constants.Addresses.Address_0;

			this.AddressType = DALIAddressType.Short;

			this.InstanceAddress = Constants.InstanceAddresses.Address_0;

			this.InstanceAddressType = DALIInstanceAddressType.Number;
		}

		/// <summary>
		/// Address
		/// </summary>
		public byte Address
		{ get; set; }

		/// <summary>
		/// Type of address
		/// </summary>
		public DALIAddressType AddressType
		{ get; set; }

		/// <summary>
		/// Instance address
		/// </summary>
		public byte InstanceAddress
		{ get; set; }

		/// <summary>
		/// Type of instance address
		/// </summary>
		public DALIInstanceAddressType InstanceAddressType
		{ get; set; }

		/// <summary>
		/// Result of the last Execute. It is true only when the reply byte was exactly 0xff. Any
		/// other reply, or a timeout, gives false. An ArgumentException from either switch is
		/// thrown before the reset below, so in that case the previous value is kept.
		/// </summary>
		internal bool Switch
		{ get; private set; }

		/// <summary>
		/// Execute the query switch command sequence
		/// </summary>
		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// A short address goes into bits 1-6 with bit 0 set. For example, Address
						// 5 gives 5 << 1 = 0x0a, then 0x0b. The 0x7f mask keeps bit 7 clear, so
						// Address 64 wraps to 0x01, the same byte as address 0.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// A group address is the shifted value with bit 6 cleared and bits 7 and 0
						// set. For example, group 3 gives 0x06, then 0x87.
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
						// Thrown before anything is sent, so no frame goes out and no event is
						// raised.
						throw new ArgumentException(Resources.InvalidParameter, nameof(AddressType));
					}
			}

			switch (InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					{
						// Only the low five bits of InstanceAddress are kept, so 33 encodes as
						// instance 1. The Group and Type cases OR in 0x80 or 0xc0, so Group 2
						// gives 0x82.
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
				// This case and the three after it write fixed bytes and ignore InstanceAddress.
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

			// Reset before sending, so an exception from the base other than a timeout leaves
			// false rather than the previous answer.
			Switch = false;

			try
			{
				base.Execute();

				// Only 0xff means active. A reply of 0x00 or 0xfe leaves Switch false.
				if (SlaveResponse.ResponseData == 0xff)
				{
					// Switch active

					Switch = true;
				}
			}
			catch (TimeoutSlaveResponseException)
			{
				// Switch not active: no response
				Switch = false;
			}

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
