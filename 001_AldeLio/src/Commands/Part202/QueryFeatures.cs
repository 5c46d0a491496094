/*
 * Asks the addressed devices for their features byte with opcode 0xFB and keeps the answer in
 * Features. Execute builds AddressByte, sends the enable frame for device type 1 and runs the base
 * command. It then reads the reply and raises the executed event, in that order.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
namespace AldeLio.Commands.Part202;

// QUERY_FEATURES
internal class QueryFeatures : DALICommand, IDeviceAddress
{
    private readonly EnableDeviceType EnableDeviceType;

    internal QueryFeatures(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
    {
        DataFrameType = DALIDataFrameType.DALI16Bit;
        OpcodeByte = 0xFB;
        RepeatCommand = false;
        WaitingForResponse = true;
        Address = 0;
        AddressType = DALIAddressType.Short;

        EnableDeviceType = new EnableDeviceType(terminalInfo, deviceCommunicationInterface);
    }

    public byte Address { get; set; }

    public DALIAddressType AddressType { get; set; }

    /// <summary>
    /// Read from the reply only after base.Execute returns; it holds its previous value if the
    /// address type is rejected.
    /// </summary>
    internal byte Features { get; private set; }

    public override void Execute()
    {
        // Address type
        switch (AddressType)
        {
            case DALIAddressType.Short:
                // Short address 63, the highest that fits in six bits, gives 0x7E | 0x01 = 0x7F.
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
                // The address type is checked before the enable frame is sent, so a bad value
                // sends nothing at all.
                throw new ArgumentException(Properties.Resources.InvalidParameter,nameof(AddressType));
        }

        // Enable device type 1 = emergency lighting
        EnableDeviceType.DeviceType = 1;
        EnableDeviceType.Execute();

        // Execute command
        base.Execute();

        // Data
        Features = SlaveResponse.ResponseData;

        base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType,Address,null));
    }
}
