/*
 * Sends a DALI 24-bit query (opcode 0x2f) to one instance of a device and turns the reply into the
 * Catching flag. The constructor defaults to short address 0, instance number 0, and callers
 * adjust the four address properties. Execute encodes them into AddressByte and InstanceByte, then
 * calls DALICommand.Execute and waits for a reply. A reply of exactly 0xff counts as true. A
 * response timeout is absorbed as false, and the command-executed event is raised afterwards.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class QueryCatching : DALICommand, IDeviceAddress, IInstanceAddress
	{
		internal QueryCatching(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x2f;

			this.RepeatCommand = false;

			// A reply is needed because Catching is derived from SlaveResponse after the base
			// call.
			this.WaitingForResponse = true;

			this.Address = Constants.Addresses.Address_0;

			this.AddressType = DALIAddressType.Short;

			this.InstanceAddress = Constants.InstanceAddresses.Address_0;

			this.InstanceAddressType = DALIInstanceAddressType.Number;
		}

		public byte Address
		{ get; set; }

		public DALIAddressType AddressType
		{ get; set; }

		public byte InstanceAddress
		{ get; set; }

		public DALIInstanceAddressType InstanceAddressType
		{ get; set; }

		/// <summary>
		/// Result of the last Execute. An ArgumentException from the address switches leaves the
		/// previous value in place, because it is thrown before the reset.
		/// </summary>
		internal bool Catching
		{ get; private set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 31 gives 0x3e after the shift, keeps 0x3e through the 0x7f
						// mask, and becomes 0x3f with bit 0 set.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 9 gives 0x12, then 0x93 once bits 7 and 0 are set.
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
						// Only the low five bits of InstanceAddress are kept, so instance numbers
						// 0-31 map one-to-one.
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
						// The Type selector sets bits 6 and 7. For example, type 5 gives 0xc5.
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

			// Cleared before sending, so a non-timeout exception from the base leaves false rather
			// than the previous answer.
			Catching = false;

			// A timeout is caught so that the event still fires with Catching false. Any other
			// exception propagates and skips the event.
			try
			{
				base.Execute();

				// Any reply other than 0xff, such as 0x00, leaves Catching false.
				if (SlaveResponse.ResponseData == 0xff)
				{
					// Catching active

					Catching = true;
				}
			}
			catch (TimeoutSlaveResponseException)
			{
				// Catching not active: no response
				Catching = false;
			}

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}


	}
}
