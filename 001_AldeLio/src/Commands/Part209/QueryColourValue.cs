using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Query Colour Value
	/// </summary>
	/// <remarks>
	/// Opcode:  250
	/// </remarks>
	internal class QueryColourValue : DALICommand, IDeviceAddress
	{
		private Part102.EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;
		private Part102.QueryContentDTR0 QueryContentDTR0;
		
		/// <summary>
		/// Reading a value takes two replies: the high byte from opcode 250 and the low byte from
		/// DTR0 afterwards.
		/// </summary>
		internal QueryColourValue(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 250;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			
			this.EnableDeviceType = new Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			this.SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
			this.QueryContentDTR0 = new Part102.QueryContentDTR0(terminalInfo, deviceCommunicationInterface);
		}

		/// <summary>
		/// Gets or sets the device short address/group address.
		/// </summary>
		/// <remarks>
		/// AG AAAAAAS
		/// </remarks>
		public byte Address { get; set; }

		/// <summary>
		/// Gets or sets the device address type.
		/// </summary>
		/// <remarks>
		/// AG AAAAAAS
		/// </remarks>
		public DALIAddressType AddressType { get; set; }

		/// <summary>
		/// Parameter
		/// </summary>
		/// <remarks>
		/// Data bytes to the input device
		/// </remarks>
		internal byte Parameter { get; set; }

		/// <summary>
		/// Value
		/// </summary>
		/// <remarks>
		/// Data bytes from the input device
		/// </remarks>
		internal ushort Value { get; private set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 5 gives 11. The same target is reused for the DTR0 query.
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 127;
					this.AddressByte |= 1;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 159;
					this.AddressByte |= 128 + 1;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 255;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 253;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}

			// Parameter goes into DTR0 to select the value. The enable is then sent last, so it
			// directly precedes opcode 250.
			this.SetDTR0.DTR0 = this.Parameter;
			this.SetDTR0.Execute();
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			// After the query the device holds the low byte in DTR0, which is read back from the
			// same address.
			this.QueryContentDTR0.Address = this.Address;
			this.QueryContentDTR0.AddressType = this.AddressType;
			this.QueryContentDTR0.Execute();
			// The reply byte becomes the high byte. Example: reply 0x12 and DTR0 0x34 give 0x1234.
			this.Value = (ushort)((this.SlaveResponse.ResponseData << 8) | this.QueryContentDTR0.ContentDTR0);
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, this.Tag));
		}
	}
}
