/*
 * Sends a DALI 24-bit command with opcode 0x20 to one instance of a device and does not wait for a
 * reply. Execute encodes AddressType/Address into AddressByte and
 * InstanceAddressType/InstanceAddress into InstanceByte. It then calls DALICommand.Execute and
 * raises the command-executed event. Until the caller changes the four address properties, the
 * command targets short address 0, instance number 0. The command has no result property, and a
 * failure in the base call simply propagates.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	/// <summary>
	/// The class implements both addressing interfaces, so code that knows only IDeviceAddress or
	/// IInstanceAddress can set the target before Execute.
	/// </summary>
	internal class CatchMovement : DALICommand, IDeviceAddress, IInstanceAddress
	{
		internal CatchMovement(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x20;

			this.RepeatCommand = false;

			// No reply is expected, so unlike the query commands this one has no try/catch and no
			// result to read.
			this.WaitingForResponse = false;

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

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short encoding example: Address 10 gives 0x14, the mask keeps 0x14, and
						// setting bit 0 gives 0x15. Values above 63 lose bit 6 to the 0x7f mask
						// and wrap.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 7 becomes 0x0e after the shift, stays 0x0e after the 0xbf mask,
						// and becomes 0x8f with bits 7 and 0 set.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0xbf;
						AddressByte |= 0x81;
						break;
					}
				case DALIAddressType.Broadcast:
					{
						// Broadcast and BroadcastUnaddr use the fixed bytes 0xff and 0xfd, and
						// Address is ignored.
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
						// An unknown AddressType stops Execute here, before anything is sent.
						throw new ArgumentException(Resources.InvalidParameter, nameof(AddressType));
					}
			}

			switch (InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					{
						// Instance number 4 encodes as 0x04. The 0x1f mask drops higher bits, so
						// 36 also gives 0x04.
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
						// FeatureType puts 011 in the top three bits. For example, InstanceAddress
						// 2 gives 0x62.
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

			// If the base throws, the event below is not raised.
			base.Execute();

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
