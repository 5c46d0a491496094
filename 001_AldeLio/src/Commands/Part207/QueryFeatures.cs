/*
 * Reads the features byte of DALI device-type-6 gear. Execute encodes the address, sends
 * enable-device-type 6, sends the 0xF0 query, and stores the reply byte unchanged. The helper
 * command shares the terminal info and device interface passed to the constructor.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryFeatures IEC62386-207-1 reference page: 27.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class QueryFeatures : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryFeatures(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xF0;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal byte Features { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 12 becomes 0x18 and then 0x19; values above 63 wrap
                    // because bit 7 is cleared.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 7 becomes 0x0E, then 0x8F after the mask and OR 0x81.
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

            // Must be the frame just before the query so the gear reads 0xF0 as a type-6 command.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();
            // Stored raw with no bit decoding; if base.Execute throws, Features keeps its earlier
            // value and no event is raised.
            this.Features = this.SlaveResponse.ResponseData;

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
