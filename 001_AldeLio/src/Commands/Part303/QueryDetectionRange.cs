using BKDCCOMLib;
using AldeLio.Terminal;
using System;
using AldeLio.Properties;

namespace AldeLio.Commands.Part303
{
  /// <summary>
  /// Defines the public interface to the QueryDetectionRange command
  /// </summary>
  internal class QueryDetectionRange : DALICommand, IDeviceAddress, IInstanceAddress
  {
    #region Constructor 
    /// <summary>
    /// Constructor of the QueryDetectionRange class. 
    /// </summary>
    /// <param name="terminalInfo">an information class with all terminal data, which is global in the CALRIZATerm project</param>
    /// <param name="deviceCommunicationInterface">the serial interface</param>
    internal QueryDetectionRange(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
      : base(terminalInfo, deviceCommunicationInterface)
    {
      // Queries are sent once and wait for a reply. Nothing is written to DTR0 first.
      DataFrameType = DALIDataFrameType.DALI24Bit;
      OpcodeByte = 0x2A;
      RepeatCommand = false;
      WaitingForResponse = true;
      Address = 0x00;
      AddressType = DALIAddressType.Short;
      InstanceAddress = 0x00;
      InstanceAddressType = DALIInstanceAddressType.Number;
    }
    #endregion
    #region Properties
    /// <summary>
    /// The address attached to the command (without the address byte)
    /// </summary>
    /// <value>the address attached to the command (without the address byte)</value>
    public byte Address { get; set; }
    /// <summary>
    /// The address type attached to the command, a member of the DALIAddressType enumeration
    /// </summary>
    /// <value>the address type attached to the command, a member of the DALIAddressType enumeration</value>
    public DALIAddressType AddressType { get; set; }
    /// <summary>
    /// The instance address attached to the command
    /// </summary>
    /// <value>the instance address attached to the command</value>
    public byte InstanceAddress { get; set; }
    /// <summary>
    /// The instance address type attached to the command, a member of the DALIInstanceAddressType enumeration
    /// </summary>
    /// <value>the instance address type attached to the command, a member of the DALIInstanceAddressType enumeration</value>
    public DALIInstanceAddressType InstanceAddressType { get; set; }
    /// <summary>
    /// The detection range in meters (without a decimal)
    /// </summary>
    /// <value>The detection range in meters (without a decimal)</value>
    internal byte DetectionRange { get; private set; }
    #endregion
    #region Execute
    /// <summary>
    /// Executes the defined command on the serial interface
    /// </summary>
    public override void Execute()
    {
      // Both switches finish before base.Execute, so an unknown address type or instance type
      // throws before the query is sent and leaves DetectionRange unchanged.
      switch (AddressType)
      {
        case DALIAddressType.Short:
          // Short form: shift left, clear bit 7, set bit 0. Address 5 gives 0x0B. Only the low six
          // bits survive, so 64 gives the same byte as 0.
          AddressByte = (byte)(Address << 1);
          AddressByte &= 0x7F;
          AddressByte |= 0x01;
          break;
        case DALIAddressType.Group:
          // Group form: clear bit 6, set bits 7 and 0. Address 3 gives 0x87.
          AddressByte = (byte)(Address << 1);
          AddressByte &= 0xBF;
          AddressByte |= 0x81;
          break;
        // Broadcast forms ignore Address.
        case DALIAddressType.Broadcast:
          AddressByte = 0xFF;
          break;
        case DALIAddressType.BroadcastUnaddr:
          AddressByte = 0xFD;
          break;
        default:
          throw new ArgumentException(Resources.InvalidParameter, "AddressType");
      }

      switch (InstanceAddressType)
      {
        case DALIInstanceAddressType.Number:
          // Only the low five bits of InstanceAddress are kept, so 33 selects the same instance as
          // 1. The cases below OR in their type bits; Group with 3 gives 0x83.
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          break;
        case DALIInstanceAddressType.Group:
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          InstanceByte |= 0x80;
          break;
        case DALIInstanceAddressType.Type:
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          InstanceByte |= 0xC0;
          break;
        case DALIInstanceAddressType.FeatureNumber:
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          InstanceByte |= 0x20;
          break;
        case DALIInstanceAddressType.FeatureGroup:
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          InstanceByte |= 0xA0;
          break;
        case DALIInstanceAddressType.FeatureType:
          InstanceByte = (byte)(InstanceAddress & 0x1F);
          InstanceByte |= 0x60;
          break;
        case DALIInstanceAddressType.FeatureBroadcast:
          // These forms use a fixed byte and ignore InstanceAddress.
          InstanceByte = 0xFD;
          break;
        case DALIInstanceAddressType.Broadcast:
          InstanceByte = 0xFF;
          break;
        case DALIInstanceAddressType.FeatureDevice:
          InstanceByte = 0xFC;
          break;
        case DALIInstanceAddressType.Device:
          InstanceByte = 0xFE;
          break;
        default:
          throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");
      }
      
      base.Execute();
      // The response is read only after base.Execute returns. Each run overwrites the previous
      // value, and the private setter means only Execute sets it.
      DetectionRange = SlaveResponse.ResponseData;
      
      // The event reports only the device address, not the instance.
      OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
    }      
    #endregion
  }
}
