/*
 * Sends the start-function-test command, opcode 0xE3, to one device, a group or the whole bus.
 * Execute builds AddressByte, sends the enable frame for device type 1, runs the base command and
 * then raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// START FUNCTION TEST
internal class StartFunctionTest : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal StartFunctionTest(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE3;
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
                // Short address 0 gives 0x01, and an Address of 64 also gives 0x01 because of the
                // 0x7F mask.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                // Group 7 gives 0x0E | 0x81 = 0x8F.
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
                throw new ArgumentException(Properties.Resources.InvalidParameter,nameof(AddressType));
        }

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        // The event reports the caller's Address and AddressType.
        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
