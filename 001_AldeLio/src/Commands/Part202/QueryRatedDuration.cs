/*
 * Queries the rated duration with opcode 0xF9 and stores the reply byte in RatedDuration. Execute
 * builds AddressByte from AddressType and Address, sends the enable frame for device type 1 and
 * runs the base command. It then reads SlaveResponse.ResponseData and raises the executed event.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// QUERY_RATED_DURATION
internal class QueryRatedDuration : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal QueryRatedDuration(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xF9;
        // Sent once and waits for an answer, since the reply is needed to fill RatedDuration.
        RepeatCommand = false;
        WaitingForResponse = true;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// One reply byte copied with no scaling; it is 0 before the first Execute.
    /// </summary>
    internal byte RatedDuration { get; private set; }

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
        // Sent right before base.Execute so that no other frame falls between the enable and the
        // query.
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        // Data
        RatedDuration = SlaveResponse.ResponseData;

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
