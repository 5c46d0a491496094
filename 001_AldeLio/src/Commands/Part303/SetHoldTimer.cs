using BKDCCOMLib;
using AldeLio.Terminal;
using System;
using AldeLio.Properties;

namespace AldeLio.Commands.Part303
{
  /// <summary>
  /// Defines the public interface to the SetHoldTimer command
  /// </summary>
  internal class SetHoldTimer : DALICommand, IDeviceAddress, IInstanceAddress
  {
    #region Fields
    /// <summary>
    /// The command that loads the value into DTR0 before the timer is set
    /// </summary>
    private Commands.Part103.SetDTR0 SetDTR0;
    #endregion
    #region Constructor 
    /// <summary>
    /// Constructor of the SetHoldTimer class. 
    /// </summary>
    /// <param name="terminalInfo">an information class with all terminal data, which is global in the CALRIZATerm project</param>
    /// <param name="deviceCommunicationInterface">the serial interface</param>
    internal SetHoldTimer(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
      : base(terminalInfo, deviceCommunicationInterface)
    {
      // Set commands are repeated and expect no reply. The hold time reaches the device through
      // DTR0, not in this frame.
      DataFrameType = DALIDataFrameType.DALI24Bit;
      OpcodeByte = 0x21;
      RepeatCommand = true;
      WaitingForResponse = false;
      Address = 0x00;
      AddressType = DALIAddressType.Short;
      InstanceAddress = 0x00;
      InstanceAddressType = DALIInstanceAddressType.Number;
      // The default is 90 seconds.
      Hold = 0x5A;
      SetDTR0 = new Commands.Part103.SetDTR0(terminalInfo, deviceCommunicationInterface);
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
    /// Hold timer in seconds
    /// </summary>
    /// <value>Hold timer in seconds</value>
    internal byte Hold { get; set; }
    #endregion
    #region Execute
    /// <summary>
    /// Executes the defined command on the serial interface
    /// </summary>
    public override void Execute()
    {
      // Both switches finish before either Execute call, so an unknown address type or instance
      // type throws before DTR0 or the opcode is sent.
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
          // 1. The cases below OR in their type bits; FeatureType with 1 gives 0x61.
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

      // DTR0 must be loaded before the opcode goes out, because the device takes the hold time
      // from DTR0. Swapping these steps would apply the old DTR0 content.
      SetDTR0.DTR0 = Hold;
      SetDTR0.Execute();

      base.Execute();
      // The event reports only the device address, not the instance.
      OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
    }      
    #endregion
  }
}
