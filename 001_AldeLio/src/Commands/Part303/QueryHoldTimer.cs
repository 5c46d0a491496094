/*
 * Sends a DALI 24-bit query (opcode 0x2d) to one instance of a device and stores the raw reply
 * byte in Hold. The target comes from Address, AddressType, InstanceAddress and
 * InstanceAddressType, which default to short address 0, instance number 0. Execute encodes these
 * into AddressByte and InstanceByte and calls DALICommand.Execute. It then copies
 * SlaveResponse.ResponseData and raises the command-executed event. Any exception from the base,
 * including a missing reply, propagates to the caller.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class QueryHoldTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		internal QueryHoldTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
				: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x2d;

			this.RepeatCommand = false;

			// A reply is required because Hold is copied from SlaveResponse after the base call.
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
		/// The reply byte from the last successful Execute, unscaled. A failed Execute leaves the
		/// earlier value.
		/// </summary>
		internal byte Hold
		{ get; private set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 1 gives 0x02, then 0x03. Bit 7 is masked off so a short
						// address never sets the group flag.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 0 gives 0x00, then 0x81, and group 15 gives 0x9f.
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
						// Instance number 30 gives 0x1e. The mask drops higher bits, so 62 also
						// gives 0x1e.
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

			// A timeout is not caught, so the exception skips both the assignment and the event.
			base.Execute();

			// Copied only after a successful call, so Hold never mixes data from different
			// exchanges.
			Hold = SlaveResponse.ResponseData;

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
