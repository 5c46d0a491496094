/*
 * Sends the perform-selected-function command, opcode 0xFE, with SelectedFunction as its data.
 * Execute builds AddressByte and then sends three frames in a fixed order: DTR0 holding the
 * selected value, the enable frame for device type 1, and the command itself. Only after that does
 * it raise the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;

namespace AldeLio.Commands.Part202;

// PERFORM SELECTED FUNCTION
internal class PerformSelectedFunction : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;
    /// <summary>
    /// Separate helper that writes the data byte to DTR0 ahead of the command, using the same
    /// terminal and device interface.
    /// </summary>
    private readonly SetDTR0 SetDTR0;

    internal PerformSelectedFunction(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xFE;
        RepeatCommand = true;
        WaitingForResponse = false;
        Address = 0;
        AddressType = DALIAddressType.Short;
        SelectedFunction = 0;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// Copied into DTR0 unchanged with no range check; it stays 0 unless a caller sets it.
    /// </summary>
    internal byte SelectedFunction { get; set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                // Short address 10 gives (0x14 & 0x7F) | 0x01 = 0x15.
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

        // DTR0
        SetDTR0.DTR0 = SelectedFunction;
        // DTR0 goes out before the enable frame so that the enable frame stays directly in front
        // of the command it applies to.
        SetDTR0.Execute();

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
