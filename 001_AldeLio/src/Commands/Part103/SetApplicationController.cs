using AldeLio.Commands.Part102;
using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using System.Linq;
using BKDCCOMLib;

namespace AldeLio.Commands.Part103
{
	/// <summary>
	/// Here is the description of the commands APPLICATION CONTROLLER ENABLE (used)  and APPLICATION CONTROLLER DISABLE
	/// Opcode byte6: 2E16 (Address byte to Device with short address L address=2) and Opcode byte7: 17 16 APPLICATION CONTROLLER DISABLE 
	/// Send 2 x 24 bits forward frame : Address byte 6 : 2E 16 + Opcode byte 7 : 1616  and Opcode byte6: 2E 16 + Opcode byte7: 17 16
	/// The commands could also be operated with 16 bit: Address byte: 2016 + Opcode byte 16
	/// </summary>
	/// <seealso cref="AldeLio.Commands.DALICommand" />
	/// <seealso cref="AldeLio.Network.IDeviceAddress" />
	/// // ===========================================================================
	/// // DALI Control Gear Part103
	/// // APPLICATION CONTROLLER DISABLED
	/// // OpcodeBytes : 0x17– 23 DEC
	/// // https://www.digital-electronics-for-you.com/dali-emergency-messages.html
	/// //
	/// // Source:
	/// // 2x 25 frame Command
	/// // http://onlinedocs.microchip.com/pr/en/ApplicationNotes/00001857A/ CHM/ka-dali-basic-00001857A.htm
	/// //
	/// // 24 bit Parameter values: Address Type (choose POSTBOX button when executing)
	/// //             For different addresses you will get responses from only those addresses.
	/// //             For broadcast Address Type, you will get responses only from physical selection mode.
	/// //
	/// // Parameters : Application Controller Enabled – True or False (Execute with connect button)
	/// //  Sequence Parameter : If you set it as True, OpcodeBytes : 0x16 – 22  sent (instead of 0x17)
	/// // ===========================================================================
	internal class SetApplicationController : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SetApplicationController"/> class.
		/// </summary>
		/// <param name="terminalInfo">The terminal information.</param>
		/// <param name="deviceCommunicationInterface">The device communication interface.</param>
		internal SetApplicationController(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
			// OpcodeByte is left unset here. Execute picks it from ApplicationController on every
			// call.
			DataFrameType = DALIDataFrameType.DALI24Bit;
			InstanceByte = 0xFE;
			// Sent twice with no answer awaited, so a device that ignores the command gives no
			// sign of it.
			RepeatCommand = true;
			WaitingForResponse = false;
			Address = 0;
			AddressType = DALIAddressType.Short;
		}

		public byte Address
		{
			get;
			set;
		}

		public DALIAddressType AddressType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="SetApplicationController"/> is application controller.
		/// </summary>
		/// <value>
		///   <c>true</c> if application controller; otherwise, <c>false</c>.
		/// </value>
		internal bool ApplicationController
		{
			get;
			set;
		}

		public override void Execute()
		{

			// Short address 5 gives 5<<1 = 10, then 10|1 = 0x0B. Bit 7 is masked off, so addresses
			// above 63 wrap.
			switch (AddressType)
			{
				case DALIAddressType.Short:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 127;
					AddressByte |= 0x01;
					break;

				// Group 3 gives 6&191 = 6, then 6|0x81 = 0x87.
				case DALIAddressType.Group:
					AddressByte = (byte)(Address << 1);
					AddressByte &= 191;
					AddressByte |= 0x81;
					break;

				case DALIAddressType.Broadcast:
					AddressByte = 0xFF;
					break;

				case DALIAddressType.BroadcastUnaddr:
					AddressByte = 0xFD;
					break;

				default:
					throw new ArgumentException(Resources.InvalidParameter, "AddressType");
			}

			// Chosen after addressing, so changing ApplicationController between calls takes
			// effect on the next Execute. Its default is false, which sends 0x17.
			OpcodeByte = (ApplicationController) ? (byte)0x16 : (byte)0x17;
			// OpcodeByte as 0x16 if enable
			//OpcodeByte as 0x17 if disbaled

			base.Execute();

			OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
		}
	}
}
