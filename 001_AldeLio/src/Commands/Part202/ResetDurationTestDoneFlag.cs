/*
 * Sends the reset-duration-test-done-flag command, opcode 0xE7, to one device, a group or the
 * whole bus. Execute encodes the address, sends the enable frame for device type 1, runs the base
 * command and then raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// RESET DURATION TEST DONE FLAG
internal class ResetDurationTestDoneFlag : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal ResetDurationTestDoneFlag(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE7;
        // RepeatCommand is set and no reply is awaited; nothing is read back.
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
                // Short address 0 gives 0x00 | 0x01 = 0x01.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                // Group 15, the highest in four bits, gives 0x1E | 0x81 = 0x9F.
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
                // Thrown before any frame is sent, so neither the enable frame nor the command
                // goes out.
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
