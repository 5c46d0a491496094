/*
 * Queries the total lamp operation time with opcode 0xF5 and keeps the reply byte in
 * LampTotalOperationTime. Execute builds AddressByte, sends the enable frame for device type 1 and
 * runs the base command. It reads the reply and then raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// QUERY_LAMP_TOTAL_OPERATION_TIME
internal class QueryLampTotalOperationTime : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal QueryLampTotalOperationTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xF5;
        RepeatCommand = false;
        WaitingForResponse = true;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// Set from SlaveResponse.ResponseData only after base.Execute returns; it keeps the last value
    /// between calls and stays unchanged if Execute throws.
    /// </summary>
    internal byte LampTotalOperationTime { get; private set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x7F;
                AddressByte |= 0x01;
                break;
            case DALIAddressType.Group:
                AddressByte = (byte)(Address << 1);
                AddressByte &= 0x9F;
                // Group 16 loses its fifth bit to the 0x9F mask and ends up as 0x81, the same byte
                // as group 0.
                AddressByte |= 0x81;
                break;
            case DALIAddressType.Broadcast:
                AddressByte = 0xFF;
                break;
            // Both broadcast forms are fixed bytes that ignore Address, although the event still
            // reports Address.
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
        LampTotalOperationTime = SlaveResponse.ResponseData;

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
