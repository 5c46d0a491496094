using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Activate
	/// </summary>
	/// <remarks>
	/// Opcode:  226
	/// </remarks>
	internal class Activate : DALICommand, IDeviceAddress
	{
		private Part102.EnableDeviceType EnableDeviceType;
		
		/// <summary>
		/// 16-bit frame with no reply. Every Execute is preceded by an EnableDeviceType frame for
		/// device type 8.
		/// </summary>
		internal Activate(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 226;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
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
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Example: short address 5 gives 11. Group 3 gives (6 & 159) | 129 = 135.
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

			// Device type 8 is enabled directly before the opcode, because the device reads opcode
			// 226 in that context only for the next command.
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
