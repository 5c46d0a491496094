/*
 * Sends a DALI 24-bit query (opcode 0x2c) to one instance of a device and stores the raw reply
 * byte in Deadtime. The caller sets the four address properties, which default to short address 0
 * and instance number 0. Execute encodes them into AddressByte and InstanceByte and calls
 * DALICommand.Execute. It then copies SlaveResponse.ResponseData and raises the command-executed
 * event. There is no timeout handling here, so a missing reply surfaces as whatever exception the
 * base throws.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class QueryDeadtimeTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		internal QueryDeadtimeTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x2c;

			this.RepeatCommand = false;

			// The base waits for a reply because Deadtime is read from SlaveResponse right after
			// the call.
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
		/// The raw response byte, stored without any scaling. It keeps its previous value whenever
		/// Execute throws.
		/// </summary>
		internal byte Deadtime
		{ get; private set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 20 gives 0x28, then 0x29. The 0x7f mask means Address 70
						// (0x8c after the shift) wraps to 0x0d.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 12 gives 0x18, then 0x99.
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
						// Instance number 7 gives 0x07. Bits above the low five are discarded.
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
						// The FeatureType selector is 011 in bits 5-7. For example,
						// InstanceAddress 9 gives 0x69.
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

			// Unlike the switch and catching queries, a timeout is not caught. The exception
			// leaves Deadtime unchanged and skips the event.
			base.Execute();

			// The value is read only after a successful base call, so it always comes from this
			// exchange.
			Deadtime = SlaveResponse.ResponseData;

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}

	}
}
