/*
 * Writes a new value to one instance of a device in two DALI frames. First a SetDTR0 command loads
 * Deadtime into DTR0. Then this command sends its own 24-bit frame (opcode 0x23), flagged for
 * repetition. Execute encodes the four address properties into AddressByte and InstanceByte before
 * either frame is sent, so an invalid address type stops the whole sequence. The value reaches the
 * device only through DTR0; this frame carries no data byte of its own. The command-executed event
 * is raised after both sends succeed.
 */
using System;

using BKDCCOMLib;

using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class SetDeadtimeTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Created once in the constructor with the same terminal and interface, and reused on
		/// every Execute.
		/// </summary>
		private SetDTR0 SetDTR0;

		internal SetDeadtimeTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x23;

			// Set commands are flagged for repetition, while the query commands leave this false.
			this.RepeatCommand = true;

			this.WaitingForResponse = false;

			this.Address = Constants.Addresses.Address_0;

			this.AddressType = DALIAddressType.Short;

			this.InstanceAddress = Constants.InstanceAddresses.Address_0;

			this.InstanceAddressType = DALIInstanceAddressType.Number;

			// Default value loaded into DTR0 if the caller never sets Deadtime. The full byte
			// range 0-255 is passed through unchanged.
			this.Deadtime = 2;

			// Shares this command's terminal and communication interface, so both frames go out on
			// the same connection.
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

		internal byte Deadtime
		{ get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 3 gives 0x06, then 0x07. Bit 7 is masked so values above
						// 63 wrap.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 10 gives 0x14, then 0x95.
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

			// Deadtime is copied into DTR0 on every call, so a later change to Deadtime takes
			// effect on the next Execute.
			SetDTR0.DTR0 = Deadtime;

			// This must run before the base frame. Swapping the two would apply whatever DTR0 held
			// before. If it throws, the opcode frame is not sent.
			SetDTR0.Execute();

			// No reply is expected, so there is no result to read and no timeout handling.
			base.Execute();

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
