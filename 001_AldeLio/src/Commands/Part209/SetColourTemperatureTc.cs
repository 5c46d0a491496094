/*
 * Sends a 16-bit colour temperature to device-type 8 gear, then activates it. Execute builds the
 * address byte, puts the value's low byte in DTR0 and high byte in DTR1, enables device type 8,
 * and sends opcode 231. It then raises the executed event, enables device type 8 again, and runs a
 * nested Activate on the same address.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part209
{
	/// <summary>
	/// Set Colour Temperature (T<sub>c</sub>)
	/// </summary>
	/// <remarks>
	/// Opcode:  231
	/// </remarks>
	internal class SetColourTemperatureTc : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Helper commands are built once in the constructor and reused on every Execute.
		/// </summary>
		private Part102.EnableDeviceType EnableDeviceType;
		private Part102.SetDTR0 SetDTR0;
		private Part102.SetDTR1 SetDTR1;
		/// <summary>
		/// Its address is copied from this command only when Execute runs.
		/// </summary>
		private Activate Activate;
		
		internal SetColourTemperatureTc(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface): base(terminalInfo, deviceCommunicationInterface)
		{
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.OpcodeByte = 231;
			this.RepeatCommand = false;
			this.WaitingForResponse = false;
			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
			
			this.EnableDeviceType = new Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
			this.SetDTR0 = new Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
			this.SetDTR1 = new Part102.SetDTR1(terminalInfo, deviceCommunicationInterface);
			this.Activate = new Activate(terminalInfo, deviceCommunicationInterface);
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
		/// Colour Temperature
		/// </summary>
		/// <remarks>
		/// Data bytes to the input device
		/// </remarks>
		internal ushort ColourTemperature { get; set; }

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Short address 5 gives 5<<1 = 10, then 10&127 = 10, then 10|1 = 11. Group 3 gives 6,
			// then 6&159 = 6, then 6|129 = 135.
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
			
			// The DTRs are loaded before opcode 231 is sent. Example: 370 (0x0172) puts 114 (0x72)
			// in DTR0 and 1 in DTR1.
			this.SetDTR0.DTR0 = (byte)(this.ColourTemperature & 255);
			this.SetDTR0.Execute();
			this.SetDTR1.DTR1 = (byte)((this.ColourTemperature >> 8) & 255);
			this.SetDTR1.Execute();
			
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			base.Execute();
			// Handlers get this event before the Activate frame goes out.
			this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
			
			// Device type 8 is enabled again, because in DALI an enable covers only the next
			// extended command, which here is Activate.
			this.EnableDeviceType.DeviceType = 0x08;
			this.EnableDeviceType.Execute();
			this.Activate.Address = this.Address;
			this.Activate.AddressType = this.AddressType;
			this.Activate.Execute();
		}
	}
}
