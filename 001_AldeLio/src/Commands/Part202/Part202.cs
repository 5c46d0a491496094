/*
 * Builds and sends configuration commands for device type 1 control gear on a DALI bus, each as a
 * 16-bit forward frame. Every class follows the same path in Execute. AddressType and Address are
 * encoded into AddressByte, and where the command carries a value it is written into DTR0 through
 * a SetDTR0 helper. An EnableDeviceType frame with type 1 is then sent, the base class sends the
 * opcode, and CommandExecuted is raised. Each class creates its helper commands on the same
 * terminal and device interface it was given, so all frames of one Execute go out over that one
 * channel.
 */
using System;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part202
{
	#region StartIdentification
	/// <summary>
	/// Sends opcode 0xF0 with no data value, so unlike the other classes here it loads nothing into
	/// DTR0 before the enable frame.
	/// </summary>
	internal class StartIdentification : DALICommand, IDeviceAddress
	{
		private EnableDeviceType EnableDeviceType;

		internal StartIdentification(TerminalInfo terminalInfo,
									BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xF0;
			// The configuration frames in this namespace set RepeatCommand and do not wait for a
			// reply, whereas the Part205 queries clear it and wait for one.
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			// Created once and reused on every Execute, which is why Execute sets its DeviceType
			// again before each send.
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
		}

		/// <summary>
		/// Short address or group number. It is not range-checked; the masks in Execute drop any
		/// bits that do not fit the field.
		/// </summary>
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					// Shift left, keep bits 1..6 and force bit 0: Address 5 gives 0x0A, then 0x0B.
					// Address 64 shifts to 0x80, which the 0x7f mask clears, so it yields 0x01,
					// the same byte as Address 0.
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x7f;
					AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// The group form keeps bits 1..4 and forces bits 7 and 0: group 3 gives 0x06 |
					// 0x81 = 0x87, and group 15 gives 0x9F. Group 16 shifts to 0x20, which the
					// 0x9f mask removes, leaving 0x81 as for group 0.
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x9f;
					AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					// The two broadcast forms use fixed bytes and ignore Address, but Address is
					// still passed on in the event args.
					AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;
				default:
					// Thrown before any frame is sent, so an unknown AddressType puts nothing on
					// the bus.
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			// The type-1 enable must be the frame directly before base.Execute. Under the DALI
			// standard it applies only to the next command, so any frame sent between them would
			// detach opcode 0xF0 from its device type.
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			base.Execute();
			// Raised only after the frame has gone out; if base.Execute throws, no event fires.
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion StartIdentification

	#region SetTestExecutionTimeout
	/// <summary>
	/// Writes TestExecutionTimeout into the device by loading it into DTR0 and then sending opcode
	/// 0xee.
	/// </summary>
	internal class SetTestExecutionTimeout : DALICommand, IDeviceAddress
	{
		internal byte TestExecutionTimeout { get; set; }
		private EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;

		internal SetTestExecutionTimeout(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xee;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			// Value sent when the caller does not set TestExecutionTimeout before Execute.
			TestExecutionTimeout = 0x07;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x7f;
					AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x9f;
					AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			// Order is DTR0 load, then enable, then opcode. The DTR0 write comes first so that
			// nothing is sent between the enable and the command it belongs to.
			SetDTR0.DTR0 = TestExecutionTimeout;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			base.Execute();
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion SetTestExecutionTimeout

	#region SetTestDelayTime
	/// <summary>
	/// Transfers the 16-bit TestDelayTime as two byte-sized commands, each preceded by its own DTR0
	/// load and enable. CommandExecuted fires once per byte, so listeners see two events for each
	/// Execute.
	/// </summary>
	internal class SetTestDelayTime : DALICommand, IDeviceAddress
	{
		internal ushort TestDelayTime { get; set; }
		private EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;

		internal SetTestDelayTime(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xeb;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			// Defaults to zero, so an Execute without setting it sends 0x00 for both bytes.
			TestDelayTime = 0x0;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x7f;
					AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x9f;
					AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			// Low byte first.
			SetDTR0.DTR0 = (byte)(TestDelayTime & 0xff);
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			// Reset on each call because the second half leaves OpcodeByte at 0xea; without this,
			// a repeated Execute would send the low byte under 0xea.
			OpcodeByte = 0xeb; // Low byte first
			base.Execute();
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));

			// High byte last.
			SetDTR0.DTR0 = (byte)((TestDelayTime >> 8) & 0xff);
			// Example: TestDelayTime 0x0123 sends DTR0 = 0x23 with opcode 0xeb, then DTR0 = 0x01
			// with opcode 0xea.
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			OpcodeByte = 0xea; // High byte last
			// If anything in the first half throws, this second frame is never sent and only the
			// low byte reaches the device.
			base.Execute();
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion SetTestDelayTime

	#region SetProlongTime
	/// <summary>
	/// Same DTR0, enable and opcode sequence as SetTestExecutionTimeout, but with opcode 0xef and
	/// ProlongTime as the value, which defaults to 0.
	/// </summary>
	internal class SetProlongTime : DALICommand, IDeviceAddress
	{
		internal byte ProlongTime { get; set; }
		private EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;

		internal SetProlongTime(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xef;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			ProlongTime = 0x00;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x7f;
					AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x9f;
					AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			// ProlongTime is passed through unchanged, so any byte 0..255 reaches DTR0.
			SetDTR0.DTR0 = ProlongTime;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			base.Execute();
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion SetProlongTime

	#region SetFunctionTestInterval
	/// <summary>
	/// Sends FunctionTestInterval through DTR0 with opcode 0xec. Its default of 0x07 matches that
	/// of SetTestExecutionTimeout.
	/// </summary>
	internal class SetFunctionTestInterval : DALICommand, IDeviceAddress
	{
		internal byte FunctionTestInterval { get; set; }
		private EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;

		internal SetFunctionTestInterval(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 0xec;
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
			FunctionTestInterval = 0x07;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x7f;
					AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 0x9f;
					AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			// DTR0 is reloaded on every Execute, so changing FunctionTestInterval between calls
			// sends the new value.
			SetDTR0.DTR0 = FunctionTestInterval;
			SetDTR0.Execute();
			EnableDeviceType.DeviceType = 0x01;
			EnableDeviceType.Execute();
			base.Execute();
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion SetFunctionTestInterval
}
