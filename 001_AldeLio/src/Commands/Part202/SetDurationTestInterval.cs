/*
 * Sets the duration test interval, opcode 0xED, on the addressed devices. Execute checks the
 * address type and then the range of DurationTestInterval, so a bad value throws before anything
 * is sent. After that it sends DTR0 with the interval, the enable frame for device type 1 and the
 * command, in that order, and raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
using AldeLio.Properties;
namespace AldeLio.Commands.Part202;

// SetDurationTestInterval
// 97 >= DURATION TEST INTERVAL
internal class SetDurationTestInterval : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;
    private readonly SetDTR0 SetDTR0;

    internal SetDurationTestInterval(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xED;
        RepeatCommand = true;
        WaitingForResponse = false;
        Address = 0;
        AddressType = DALIAddressType.Short;
        // The default of 52 lies inside the accepted range of 0 to 97.
        DurationTestInterval = 52;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    internal byte DurationTestInterval { get; set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                // Short address 20 gives 0x28 | 0x01 = 0x29.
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
                // This file refers to Resources through the AldeLio.Properties using directive;
                // the message is the same one the other commands use.
                throw new ArgumentException(Resources.InvalidParameter,nameof(AddressType));
        }

        // Duration test interval
        if (DurationTestInterval > 97)
        {
            // 97 is accepted and 98 throws; the check runs before DTR0 is written, so a rejected
            // value leaves the devices untouched.
            throw new ArgumentException(Resources.InvalidParameter,nameof(DurationTestInterval));
        }

        // DTR0
        SetDTR0.DTR0 = DurationTestInterval;
        // DTR0 must go out before the enable frame so that the enable frame directly precedes the
        // command.
        SetDTR0.Execute();

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
