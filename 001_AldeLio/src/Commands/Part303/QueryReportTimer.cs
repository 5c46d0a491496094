/*
 * Sends a DALI 24-bit query (opcode 0x2e) to one instance of a device and keeps the raw reply in
 * Report. The caller chooses the target through the four address properties, which default to
 * short address 0 and instance number 0. Execute encodes them into AddressByte and InstanceByte,
 * calls DALICommand.Execute, reads SlaveResponse.ResponseData and raises the command-executed
 * event. No exception is caught, so a missing reply or other failure reaches the caller before
 * Report or the event is touched.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class QueryReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		internal QueryReportTimer(TerminalInfo terminalInfo,
															BkDevice deviceCommunicationInterface)
				: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x2e;

			this.RepeatCommand = false;

			// The base is told to wait because Report is taken from SlaveResponse afterwards.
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
		/// Raw reply byte from the last successful Execute. It is not converted to time units here
		/// and is unchanged after a failed call.
		/// </summary>
		internal byte Report
		{ get; private set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 40 gives 0x50, then 0x51. Addresses above 63 wrap because
						// of the 0x7f mask.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 6 gives 0x0c, then 0x8d.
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
						// Instance number 18 gives 0x12. Only the low five bits survive.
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

			// No try/catch, so a timeout skips both the assignment and the event.
			base.Execute();

			// Set only after a successful exchange, so the value always matches this request.
			Report = SlaveResponse.ResponseData;

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
