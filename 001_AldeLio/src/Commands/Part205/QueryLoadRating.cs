/*
 * Reads one byte of load-rating data from DALI device-type-4 gear. Execute encodes the target
 * address, sends an enable-device-type frame for type 4, then sends the 16-bit query with opcode
 * 0xF8 and keeps the reply byte in LoadRating. The helper command is built from the same terminal
 * info and device interface as this one, so both frames go out over the same link.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryLoadRating IEC62386-205-1 reference page: 11.
/// </summary>
namespace AldeLio.Commands.Part205
{
    internal class QueryLoadRating : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Helper owned by this command and reused on every Execute; its DeviceType is set again
        /// before each send.
        /// </summary>
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryLoadRating(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xF8;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal byte LoadRating { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: the number moves up one bit and bit 0 is set as the command
                    // selector, so address 5 gives 0x0A and then 0x0B. Values above 63 lose their
                    // top bit here, so 64 encodes the same as 0.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 3 gives 0x06, the mask keeps it, and OR 0x81 gives
                    // 0x87; group 16 gives 0x20, which the mask clears, so it encodes like group
                    // 0.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x9F; // set bits 6 and 5 to 0
                    this.AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    this.AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    this.AddressByte = 0xFD;
                    break;
                default:
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
            }

            // The enable frame has to be the one sent directly before the query, so the gear reads
            // 0xF8 as a type-4 extended command and not as a standard one.
            EnableDeviceType.DeviceType = 4;
            EnableDeviceType.Execute();

            // do command
            base.Execute();
            // The reply is stored raw. If base.Execute throws, this assignment and the event are
            // skipped, and LoadRating keeps its earlier value.
            this.LoadRating = this.SlaveResponse.ResponseData;

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
