/*
 * Reads measurements and state from device type 4 control gear on a DALI bus. Each query encodes
 * AddressType and Address into AddressByte and sends an EnableDeviceType frame with type 4. The
 * base class then sends the opcode and waits for one reply byte, which is read from
 * SlaveResponse.ResponseData. Single-byte queries store that byte directly. QueryRealLoadPower,
 * QueryFailureStatus and QueryFeatures then send QueryContentDTR0 or QueryContentDTR1 to the same
 * address and combine the reply with the register contents into a wider value. CommandExecuted is
 * raised last, after the result property has been set.
 */
using AldeLio.Terminal;
using System;
using BKDCCOMLib;
using AldeLio.Commands.Part102;

namespace AldeLio.Commands.Part205
{
	#region QueryRealLoadPower
	/// <summary>
	/// Result is 16 bits: the reply to opcode 247 forms the high byte, and DTR0, read afterwards,
	/// forms the low byte.
	/// </summary>
	internal class QueryRealLoadPower : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Set only by Execute, so it reads 0 before the first successful call.
		/// </summary>
		internal ushort RealLoadPower { get; private set; }

		// DTR0 enthält die Bits 8..1 (8 = MSB), DTR1 enthält die Bits 16..9
		// Spezifikation Teil 102, Seite 82
		private EnableDeviceType EnableDeviceType;
		/// <summary>
		/// Created once and reused; Execute copies the current address into it on each call so it
		/// queries the same target as the main command.
		/// </summary>
		private Part102.QueryContentDTR0 QueryContentDTR0;

		internal QueryRealLoadPower(TerminalInfo terminalInfo,
										BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 247; // Only device type 4
			RepeatCommand = false;
			// Queries clear RepeatCommand and set WaitingForResponse, and Execute reads the answer
			// from SlaveResponse after base.Execute returns.
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			QueryContentDTR0 = new QueryContentDTR0(terminalInfo, deviceCommunicationInterface);
		}

		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }

		public override void Execute()
		{
			// Same encoding as the Part202 commands: short address 10 becomes 0x15 and group 2
			// becomes 0x85. An unknown AddressType throws before the enable frame is sent.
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
			// The type-4 enable must be the frame directly before base.Execute, so that opcode 247
			// is read as a type-4 command.
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// This reply byte becomes the high byte of RealLoadPower.
			var dtr1 = SlaveResponse.ResponseData;

			// The DTR0 read goes to the same AddressType and Address, so with a group or broadcast
			// address it goes to that whole set as well.
			QueryContentDTR0.AddressType = AddressType;
			QueryContentDTR0.Address = Address;
			QueryContentDTR0.Execute();
			var dtr0 = QueryContentDTR0.ContentDTR0;

			// Example: reply 0x12 and DTR0 0x34 give (0x12 << 8) | 0x34 = 0x1234, that is 4660.
			RealLoadPower = (ushort)((dtr0) | (ushort)(dtr1 << 8));
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryRealLoadPower

	#region QueryRMSLoadCurrent
	/// <summary>
	/// Single-byte query with opcode 246. The reply is stored as the raw byte, with no scaling.
	/// </summary>
	internal class QueryRMSLoadCurrent : DALICommand, IDeviceAddress
	{
		internal byte RMSLoadCurrent { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryRMSLoadCurrent(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 246; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// If base.Execute throws, this line is skipped and RMSLoadCurrent keeps the value from
			// the previous call.
			RMSLoadCurrent = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryRMSLoadCurrent

	#region QueryRMSLoadVoltage
	/// <summary>
	/// Same single-byte pattern with opcode 245; RMSLoadVoltage holds the raw reply byte.
	/// </summary>
	internal class QueryRMSLoadVoltage : DALICommand, IDeviceAddress
	{
		internal byte RMSLoadVoltage { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryRMSLoadVoltage(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 245; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			RMSLoadVoltage = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryRMSLoadVoltage

	#region QueryRMSSupplyVoltage
	/// <summary>
	/// Single-byte query with opcode 243. The opcodes in this namespace are not in class order, so
	/// check each constructor before reusing one.
	/// </summary>
	internal class QueryRMSSupplyVoltage : DALICommand, IDeviceAddress
	{
		internal byte RMSSupplyVoltage { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryRMSSupplyVoltage(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 243; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// The reply is stored unchanged, and no event fires if the query throws.
			RMSSupplyVoltage = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryRMSSupplyVoltage

	#region QuerySupplyFrequency
	/// <summary>
	/// Single-byte query with opcode 244, which sits between the supply voltage and load voltage
	/// opcodes.
	/// </summary>
	internal class QuerySupplyFrequency : DALICommand, IDeviceAddress
	{
		internal byte SupplyFrequency { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QuerySupplyFrequency(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 244; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// The raw reply byte is kept as is.
			SupplyFrequency = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QuerySupplyFrequency

	#region QueryDimmerTemperature
	/// <summary>
	/// Single-byte query with opcode 242; DimmerTemperature holds the raw reply byte.
	/// </summary>
	internal class QueryDimmerTemperature : DALICommand, IDeviceAddress
	{
		internal byte DimmerTemperature { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryDimmerTemperature(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 242; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			DimmerTemperature = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryDimmerTemperature

	#region QueryDimmerStatus
	/// <summary>
	/// Single-byte query with opcode 239. DimmerStatus keeps the whole reply byte, and no bits are
	/// split out here.
	/// </summary>
	internal class QueryDimmerStatus : DALICommand, IDeviceAddress
	{
		internal byte DimmerStatus { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryDimmerStatus(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 239; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			DimmerStatus = SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryDimmerStatus

	#region QueryDimmingCurve
	/// <summary>
	/// Opcode 238; the reply byte is turned into a DALIDimmingCurve value.
	/// </summary>
	internal class QueryDimmingCurve : DALICommand, IDeviceAddress
	{
		internal DALIDimmingCurve DimmingCurve { get; private set; }
		private EnableDeviceType EnableDeviceType;

		internal QueryDimmingCurve(TerminalInfo terminalInfo,
											BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 238; // Only device type 4
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// The cast is not checked, so a reply with no named DALIDimmingCurve member is stored
			// as that number.
			DimmingCurve = (DALIDimmingCurve)SlaveResponse.ResponseData;
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryDimmingCurve

	#region QueryFailureStatus
	/// <summary>
	/// Byte order is the reverse of QueryRealLoadPower: the reply to opcode 241 is the low byte and
	/// DTR1, read afterwards, is the high byte.
	/// </summary>
	internal class QueryFailureStatus : DALICommand, IDeviceAddress
	{
		internal ushort FailureStatus { get; private set; }

		// Die Antwort enthält die Bits 0..7 (0 = LSB), DTR1 enthält die Bits 8..15 (15 = MSB)
		private EnableDeviceType EnableDeviceType;
		private Part102.QueryContentDTR1 QueryContentDTR1;

		internal QueryFailureStatus(TerminalInfo terminalInfo,
										BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			// Has no device type note, but Execute still sends a type-4 enable before it.
			OpcodeByte = 241;
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			QueryContentDTR1 = new QueryContentDTR1(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// Holds the reply byte, which becomes bits 0..7 of FailureStatus.
			var dtr0 = SlaveResponse.ResponseData;

			QueryContentDTR1.AddressType = AddressType;
			QueryContentDTR1.Address = Address;
			QueryContentDTR1.Execute();
			var dtr1 = QueryContentDTR1.ContentDTR1;

			// Example: reply 0x05 and DTR1 0x02 give 0x0205, that is 517.
			FailureStatus = (ushort)((dtr0) | (ushort)(dtr1 << 8));
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryFailureStatus

	#region QueryFeatures
	/// <summary>
	/// Builds a 24-bit value in a uint from three bytes: the reply to opcode 240, then DTR0, then
	/// DTR1. The top 8 bits of Features are always zero.
	/// </summary>
	internal class QueryFeatures : DALICommand, IDeviceAddress
	{
		internal uint Features { get; private set; }
		private EnableDeviceType EnableDeviceType;
		/// <summary>
		/// Both register queries are reused across calls and readdressed on each Execute.
		/// </summary>
		private Part102.QueryContentDTR0 QueryContentDTR0;
		private Part102.QueryContentDTR1 QueryContentDTR1;

		internal QueryFeatures(TerminalInfo terminalInfo,
									BkDevice deviceCommunicationInterface)
			: base(terminalInfo, deviceCommunicationInterface)
		{
			DataFrameType = DALIDataFrameType.DALI16Bit;
			OpcodeByte = 240;
			RepeatCommand = false;
			WaitingForResponse = true;
			Address = 0;
			AddressType = DALIAddressType.Short;
			EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			QueryContentDTR0 = new QueryContentDTR0(terminalInfo, deviceCommunicationInterface);
			QueryContentDTR1 = new QueryContentDTR1(terminalInfo, deviceCommunicationInterface);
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
			EnableDeviceType.DeviceType = 0x04;
			EnableDeviceType.Execute();

			base.Execute();
			// Holds the reply, which becomes bits 0..7 of Features.
			var dtr2 = SlaveResponse.ResponseData;

			// DTR0 is read before DTR1, each as a separate query, so one Features read sends four
			// frames: the enable, opcode 240 and two register queries.
			QueryContentDTR0.AddressType = AddressType;
			QueryContentDTR0.Address = Address;
			QueryContentDTR0.Execute();
			var dtr0 = QueryContentDTR0.ContentDTR0;
			QueryContentDTR1.AddressType = AddressType;
			QueryContentDTR1.Address = Address;
			QueryContentDTR1.Execute();
			var dtr1 = QueryContentDTR1.ContentDTR1;
			// Example: reply 0x01, DTR0 0x02 and DTR1 0x03 give 0x030201, that is 197121.
			Features = (uint)dtr2 | ((uint)dtr0 << 8) | ((uint)dtr1 << 16);
			// Raised once, after all three reads; if any of them throws, Features keeps its
			// earlier value and no event fires.
			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
	#endregion QueryFeatures
}
