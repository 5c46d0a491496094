/*
 * Sends the re-light/reset-inhibit command, opcode 0xE2, to the addressed devices. Execute encodes
 * the address, sends the enable frame for device type 1 and runs the base command. Only after all
 * of these succeed does it raise the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// RE LIGHT RESET INHIBIT
internal class ReLightResetInhibit : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal ReLightResetInhibit(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE2;
        // Action command: RepeatCommand is set and no reply is awaited, so the command stores no
        // result.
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
                // Short address 33 gives 0x42 | 0x01 = 0x43.
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                // Group 12 gives 0x18 | 0x81 = 0x99; only the low four bits of Address are kept.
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

        // Not reached if the address type is invalid, because the switch throws first.
        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
