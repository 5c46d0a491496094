/*
 * Sets the emergency level, opcode 0xE9, on one device, a group or all devices. Execute validates
 * the address type and EmergencyLevel before anything is sent. It then writes the level to DTR0,
 * sends the enable frame for device type 1, runs the command and raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// SET EMERGENCY LEVEL
// EMERGENCY LEVEL >= 1
internal class SetEmergencyLevel : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;
    private readonly SetDTR0 SetDTR0;

    internal SetEmergencyLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xE9;
        RepeatCommand = true;
        WaitingForResponse = false;
        Address = 0;
        AddressType = DALIAddressType.Short;
        // The default of 254 passes the level check.
        EmergencyLevel = 254;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// Because the value is a byte, the check below rejects only 0; every value from 1 to 255 is
    /// sent unchanged.
    /// </summary>
    internal byte EmergencyLevel { get; set; }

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

        // Level
        if (EmergencyLevel < 1)
        {
            // Thrown before DTR0 is written, so a level of 0 sends no frame at all.
            throw new ArgumentException(Properties.Resources.InvalidParameter,nameof(EmergencyLevel));
        }

        // DTR0
        SetDTR0.DTR0 = EmergencyLevel;
        // DTR0 comes first so that nothing separates the enable frame from the command that uses
        // it.
        SetDTR0.Execute();

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
