/*
 * Sends the scene-recall command for scenes 0 to 15 to a short address, a group or all gear, with
 * no reply awaited. Execute builds AddressByte, checks Scene, recomputes OpcodeByte from it, sends
 * through base.Execute and then raises the executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class GoToScene : DALICommand, IDeviceAddress
    {
        internal GoToScene(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Execute always replaces this with 0x10 plus Scene, so this value is never what gets
            // sent.
            OpcodeByte = 0x10;

            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Scene must be 0 to 15 by the time Execute runs; it defaults to 0, which recalls the
        /// first scene.
        /// </summary>
        internal byte Scene { get; set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // For example, short address 2 shifts to 0x04 and becomes 0x05 once bit 0
                    // marks the frame as a command.
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // This check runs after the address switch, so a bad AddressType is reported before a
            // bad Scene. Either way, nothing is sent.
            if (Scene > 15)
                throw new ArgumentException(Resources.InvalidParameter, "Scene");
            // For example, Scene 7 gives opcode 0x17. The check above keeps every result between
            // 0x10 and 0x1F.
            OpcodeByte = (byte)(0x10 + Scene);

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
