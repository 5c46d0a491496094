/*
 * Writes Report to one instance of a device as a two-frame sequence. A SetDTR0 command first puts
 * the value into DTR0. This command then sends its 24-bit frame (opcode 0x22), marked to be
 * repeated and not waiting for a reply. The four address properties are encoded into AddressByte
 * and InstanceByte before any frame goes out, so an unknown address type sends nothing. The
 * command-executed event follows only when both sends succeed.
 */
using System;

using BKDCCOMLib;

using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part303
{
	internal class SetReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// A single SetDTR0 instance is built in the constructor and reused for each Execute, with
		/// its DTR0 overwritten every time.
		/// </summary>
		private SetDTR0 SetDTR0;

		internal SetReportTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI24Bit;

			this.OpcodeByte = 0x22;

			// Repetition is requested for this set command, while every query command here leaves
			// it false.
			this.RepeatCommand = true;

			this.WaitingForResponse = false;

			this.Address = Constants.Addresses.Address_0;

			this.AddressType = DALIAddressType.Short;

			this.InstanceAddress = Constants.InstanceAddresses.Address_0;

			this.InstanceAddressType = DALIInstanceAddressType.Number;

			// Default written to DTR0 unless the caller assigns Report. The byte is passed on
			// without range checks.
			this.Report = 20;

			// Built with the same terminal and interface as this command, so DTR0 is loaded on the
			// same connection the opcode uses.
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

		internal byte Report
		{ get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					{
						// Short address 63 gives 0x7e, then 0x7f, the highest short byte. Address
						// 64 would wrap to 0x01.
						AddressByte = (byte)(Address << 1);
						AddressByte &= 0x7f;
						AddressByte |= 0x01;
						break;
					}
				case DALIAddressType.Group:
					{
						// Group 1 gives 0x02, then 0x83.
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

			// Copied at Execute time, so a change to Report made after construction is honoured.
			SetDTR0.DTR0 = Report;

			// Must precede the base frame, because the opcode frame carries no value itself. If
			// this throws, the opcode is never sent.
			SetDTR0.Execute();

			// Fire-and-forget: WaitingForResponse is false, so no SlaveResponse is read.
			base.Execute();

			// Show information about the command execution
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
