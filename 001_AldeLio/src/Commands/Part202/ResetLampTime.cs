/*
 * Sends the reset-lamp-time command, opcode 0xE8, to one device, a group or all devices. Execute
 * builds AddressByte, sends the enable frame for device type 1, runs the base command and finally
 * raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// RESET LAMP TIME
internal class ResetLampTime : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal ResetLampTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE8;
        // RepeatCommand is set and WaitingForResponse is cleared, so no reply is read.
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
                // Short address 63 gives 0x7E | 0x01 = 0x7F; higher values wrap because of the
                // 0x7F mask.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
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
                AddressByte = 0xFD;
                break;
            default:
                // Rejects enum values outside the four cases before anything is sent.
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
