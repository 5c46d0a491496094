/*
 * Sends the emergency-lighting inhibit command, opcode 0xE1, to one device, a group or the whole
 * bus. Execute turns Address and AddressType into AddressByte, sends an enable frame for device
 * type 1, runs the base command and then raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// INHIBIT
internal class Inhibit : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal Inhibit(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE1;
        RepeatCommand = true;
        WaitingForResponse = false;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                // Short address: Address moves into bits 1 to 6 and bit 0 is set, so 5 becomes
                // 0x0B; any bits of Address above the sixth are dropped.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                // Group: only the low four bits of Address are kept and bits 7 and 0 are set, so
                // group 3 becomes 0x87.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x9F;
                AddressByte |= 0x81;
                break;
            case DALIAddressType.Broadcast:
                AddressByte = 0xFF;
                break;
            case DALIAddressType.BroadcastUnaddr:
                AddressByte = 0xFD;
                break;
            default:
                // Thrown before any frame goes out, so no event is raised.
                throw new ArgumentException(Properties.Resources.InvalidParameter,nameof(AddressType));
        }

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
