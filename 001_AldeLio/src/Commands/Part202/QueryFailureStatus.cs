/*
 * Asks one device, a group or all devices for a failure status byte with opcode 0xFC and stores
 * the reply. Execute builds AddressByte, sends the enable frame for device type 1 and runs the
 * base command. It then copies SlaveResponse.ResponseData into FailureStatus before raising the
 * executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// QUERY_FAILURE_STATUS
internal class QueryFailureStatus : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal QueryFailureStatus(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xFC;
        // Queries are sent once and wait for a reply, while the action commands in this folder set
        // RepeatCommand and do not wait.
        RepeatCommand = false;
        WaitingForResponse = true;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// Only Execute sets this, so it is 0 before the first call and keeps its old value when
    /// Execute throws.
    /// </summary>
    internal byte FailureStatus { get; private set; }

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
                // Group 7 gives (0x0E & 0x9F) | 0x81 = 0x8F.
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
        FailureStatus = SlaveResponse.ResponseData;

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
