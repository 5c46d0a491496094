/*
 * Sends the start-duration-test command, opcode 0xE4, to the addressed devices. Execute encodes
 * the address, sends the enable frame for device type 1 and runs the base command. Only after all
 * of these succeed does it raise the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// START DURATION TEST
internal class StartDurationTest : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal StartDurationTest(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE4;
        // RepeatCommand is set and no reply is awaited, so the test result is not read here.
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
                // Short address 1 gives 0x02 | 0x01 = 0x03.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                // Group 3 gives 0x06 | 0x81 = 0x87.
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
                // An unknown address type throws before the enable frame goes out.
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
