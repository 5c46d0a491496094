using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Query Colour Status
	/// </summary>
	/// <remarks>
	/// Opcode:  248
	/// </remarks>
	internal class QueryColourStatus : DALICommand, IDeviceAddress
	{
		private Part102.EnableDeviceType EnableDeviceType;
		
		/// <summary>
		/// Expects a one-byte reply, which is stored in ColourStatus.
		/// </summary>
		internal QueryColourStatus(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 248;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			
			this.EnableDeviceType = new Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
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
		/// Colour Status
		/// </summary>
		/// <remarks>
		/// Data byte from the input device
		/// </remarks>
		internal byte ColourStatus { get; private set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 7 gives 14 | 1 = 15.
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

			// The enable must come directly before opcode 248. ColourStatus is valid only after
			// base.Execute returns.
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			this.ColourStatus = this.SlaveResponse.ResponseData;
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
