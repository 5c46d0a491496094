/*
 * Queries the lamp emergency time with opcode 0xF4 and stores the single reply byte in
 * LampEmergencyTime. Execute builds AddressByte from Address and AddressType, sends the enable
 * frame for device type 1 and runs the base command. It then reads SlaveResponse.ResponseData and
 * raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// QUERY_LAMP_EMERGENCY_TIME
internal class QueryLampEmergencyTime : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal QueryLampEmergencyTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xF4;
        RepeatCommand = false;
        WaitingForResponse = true;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// One byte, copied straight from the reply with no scaling; it is 0 until the first successful
    /// Execute.
    /// </summary>
    internal byte LampEmergencyTime { get; private set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                // Short address 20 gives 0x28 | 0x01 = 0x29; an Address of 64 wraps to 0x01, the
                // same byte as address 0.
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

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        // Data
        LampEmergencyTime = SlaveResponse.ResponseData;

        // The event carries Address and AddressType as set by the caller, not the computed
        // AddressByte.
        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
