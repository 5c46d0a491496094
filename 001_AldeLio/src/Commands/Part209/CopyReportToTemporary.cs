using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Copy Report to (Temporary)
	/// </summary>
	/// <remarks>
	/// Opcode:  238
	/// </remarks>
	internal class CopyReportToTemporary : DALICommand, IDeviceAddress
	{
		private Part102.EnableDeviceType EnableDeviceType;
		
		/// <summary>
		/// Sends opcode 238 with no reply. It is preceded by EnableDeviceType for type 8.
		/// </summary>
		internal CopyReportToTemporary(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 238;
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
			// Example: group 2 gives (4 & 159) | 129 = 133.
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

			// No frame may sit between the enable and the opcode. The data transfer registers are
			// therefore not touched here.
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
