/*
 * Defines DALI part-102 commands as DALICommand subclasses. Each one turns the caller's Address
 * and AddressType into AddressByte, sets an opcode, sends its frame through base.Execute and then
 * raises OnCommandExecuted. A caller builds a command with a TerminalInfo and a BkDevice, sets
 * Address, AddressType and any command-specific properties, and then calls Execute. Commands that
 * carry a value through DTR0 each own a SetDTR0 instance on the same terminal and device
 * interface, and they send it just before their own frame. Query commands wait for a reply and
 * copy SlaveResponse.ResponseData into result properties afterwards. An invalid AddressType or
 * argument throws ArgumentException before any frame is sent.
 */
using AldeLio.Properties;
using AldeLio.Terminal;
using BKDCCOMLib;

namespace AldeLio.Commands.Part102
{
    /// <summary>
    /// Identifies the Device.
    /// </summary>
    internal class IdentifyDevice : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Sets up a command that takes no argument besides its target. With the defaults below, a
        /// caller that only calls Execute targets short address 0, which encodes as AddressByte
        /// 0x01.
        /// </summary>
        internal IdentifyDevice(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x25;
            // The frame is sent with repetition turned on, and no reply is awaited, so Execute
            // never reads SlaveResponse.
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Encodes the target, sends one frame and notifies listeners. The same four-way address
        /// encoding is repeated in every class of this file, so a change to it has to be made in
        /// each Execute.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Short address: Address 5 shifts to 0x0A, the 0x7F mask keeps bit 7 clear, and OR
                // 0x01 sets bit 0, giving 0x0B. Address 63 gives 0x7F. The shift pushes bit 6 out
                // of range, so Address 64 encodes as 0x01, the same byte as address 0.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Group address: group 3 shifts to 0x06, the 0x9F mask clears bits 5 and 6, and OR
                // 0x81 sets bits 7 and 0, giving 0x87. Groups 0 to 15 map to 0x81 to 0x9F, and
                // group 16 (0x20 after the shift) collapses to 0x81, the same as group 0.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                // Both broadcast forms use fixed bytes and ignore Address entirely.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // Any other value, such as an integer cast to DALIAddressType that matches no
                // member, ends up here before base.Execute, so no frame is sent.
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // If base.Execute throws, the event below is never raised. The event carries the
            // caller's AddressType and Address, not the encoded AddressByte, and a null third
            // argument.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Save persistent variables.
    /// </summary>
    internal class SavePersistentVariables : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Has the same defaults as IdentifyDevice: short address 0, a repeated 16-bit frame and no
        /// reply.
        /// </summary>
        internal SavePersistentVariables(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x22;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Sends a single frame with no data value. Only the target encoding and the opcode set in
        /// the constructor affect what is sent.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Example: Address 20 shifts to 0x28, and OR 0x01 gives 0x29.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 7 shifts to 0x0E, and the mask and OR give 0x8F.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The event fires only once the frame has gone out without an exception.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Resets the addressed memory bank. This command will first send the SetDTR0 to the addressed unit and the bank that should be restored.
    /// </summary>
    internal class ResetMemoryBank : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Owned by this instance and reused on every Execute, so its DTR0 is overwritten with
        /// MemoryBank on each call. It shares the terminal and device interface passed to the
        /// constructor.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        /// <summary>
        /// Builds the DTR0 helper once here, so repeated Execute calls reuse that same object.
        /// </summary>
        internal ResetMemoryBank(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x24;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte value is accepted and passed to DTR0 unchanged.
        /// </summary>
        internal byte MemoryBank { get; set; }

        /// <summary>
        /// Sends two frames in a fixed order: the DTR0 frame carrying MemoryBank, then the reset
        /// frame itself.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Example: Address 1 shifts to 0x02, and OR 0x01 gives 0x03.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The bank number has to be in DTR0 before the reset frame goes out, as the class
            // summary says. If the two Execute calls were swapped, the reset frame would go out
            // before this call's bank number had been sent.
            SetDTR0.DTR0 = MemoryBank;
            SetDTR0.Execute();
            // This runs only if the DTR0 frame did not throw, so a failure there leaves the reset
            // frame unsent.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the addressed ControlGear to its last active level.
    /// </summary>
    internal class GoToLastActiveLevel : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// Unlike the configuration commands in this file, this one is sent without repetition.
        /// </summary>
        internal GoToLastActiveLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x0A;
            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Sends one frame with no data value; the level comes from the device's own state, as the
        /// summary says.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // With the constructor defaults (Address 0), this yields 0x01.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 0 yields 0x81, and group 15 yields 0x9F.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // No reply is awaited, so nothing from SlaveResponse is stored.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Queries the light source type of the addressed ControlGear.
    /// </summary>
    internal class QueryLightSourceType : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// Sets up a query: no repetition, and the base class is told to wait for a reply from the
        /// addressed gear.
        /// </summary>
        internal QueryLightSourceType(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x9F;
            RepeatCommand = false;
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Holds the raw reply byte of the latest call. It stays 0 until the first call completes,
        /// and it keeps its old value if a later Execute throws before the copy.
        /// </summary>
        internal byte LightSourceType { get; private set; }

        /// <summary>
        /// Sends the query and then copies the reply. A caller reads LightSourceType only after
        /// Execute returns.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 10 shifts to 0x14, and the mask and OR give 0x95.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // The copy comes after base.Execute so that it holds this call's reply. The byte is
            // stored as received, with no decoding.
            LightSourceType = SlaveResponse.ResponseData;
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Queries the version number.
    /// </summary>
    internal class QueryVersionNumber : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// Sets up a query that waits for a one-byte reply. Major and Minor are derived from that
        /// byte in Execute.
        /// </summary>
        internal QueryVersionNumber(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x97;
            RepeatCommand = false;
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Major and Minor are both rebuilt on every Execute from the reply byte alone.
        /// </summary>
        internal byte Major { get; private set; }
        internal byte Minor { get; private set; }

        /// <summary>
        /// Sends the query, splits the reply into Major and Minor, and only then raises the event,
        /// so listeners see the new values.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 1 shifts to 0x02, and the mask and OR give 0x83.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // The upper six bits become Major and the low two bits Minor. For a reply of 0x09
            // (0000 1001), Major is 2 and Minor is 1.
            Major = (byte)(SlaveResponse.ResponseData >> 2);
            Minor = (byte)(SlaveResponse.ResponseData & 3);

            // When the upper six bits are zero, the low two bits are taken as Major. A reply of
            // 0x01 gives 1.0, 0x03 gives 3.0, and 0x00 gives 0.0.
            if (Major == 0)
            {
                Major = Minor;
                Minor = 0;
            }

            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Adds the selected addressed slave to the selected group.
    /// </summary>
    internal class AddToGroup : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// No opcode is set here, because Execute derives it from Group on each call.
        /// </summary>
        internal AddToGroup(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Must be 0 to 15. Execute rejects anything larger.
        /// </summary>
        internal byte Group { get; set; }

        /// <summary>
        /// Encodes the target, checks Group, sets the opcode from the group number and sends a
        /// single frame.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Example: Address 33 shifts to 0x42, and OR 0x01 gives 0x43.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The check runs after AddressByte has been written. A rejected Group therefore leaves
            // the new AddressByte in place but sends no frame.
            if (Group > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "Group");
            }

            // The group number is added to a base opcode: group 0 gives 0x60 and group 15 gives
            // 0x6F. The check above keeps the sum inside this block of sixteen.
            OpcodeByte = (byte)(0x60 + Group);
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Removes the selected addressed slave from the selected group.
    /// </summary>
    internal class RemoveFromGroup : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// As in AddToGroup, the opcode is left to Execute because it depends on Group.
        /// </summary>
        internal RemoveFromGroup(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Must be 0 to 15, as in AddToGroup.
        /// </summary>
        internal byte Group { get; set; }

        /// <summary>
        /// Follows the same steps as AddToGroup; only the base opcode differs.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // A rejected Group sends nothing, though AddressByte has already been updated.
            if (Group > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "Group");
            }

            // Group 4 gives 0x74, and group 15 gives 0x7F.
            OpcodeByte = (byte)(0x70 + Group);
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Enables new DTR1 and DTR0 bytes to be written in specific data memory locations.<para />
    /// Commands which can write to a memory location must be preceded immediately by this command.
    /// </summary>
    internal class EnableWriteMemory : DALICommand, IDeviceAddress
    {
        #region "Constructors"

        /// <summary>
        /// Sets a fixed opcode with repetition and no reply. The write that this enables is a
        /// separate command.
        /// </summary>
        internal EnableWriteMemory(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x81;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Sends only this enabling frame. The memory-writing command has to be issued by the
        /// caller right after this call returns, since nothing here sends it.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 12 shifts to 0x18, and the mask and OR give 0x99.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The event fires after this frame alone, not after any later memory write.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Stores the scene level, sent via DTR0, for the given scene of the addressed unit.
    /// </summary>
    internal class SetScene : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries SceneLevel to the device on each Execute. It is owned and reused by this
        /// instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        /// <summary>
        /// No opcode is set here. Execute computes it from Scene, so one instance can be reused for
        /// different scenes.
        /// </summary>
        internal SetScene(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte is accepted and sent unchanged as DTR0.
        /// </summary>
        internal byte SceneLevel { get; set; }
        /// <summary>
        /// Must be 0 to 15. It selects the opcode.
        /// </summary>
        internal byte Scene { get; set; }

        /// <summary>
        /// Validates Scene, loads SceneLevel into DTR0, and then sends the scene frame that stores
        /// that level.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Example: Address 7 shifts to 0x0E, and OR 0x01 gives 0x0F.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Checked before any frame is sent, so a rejected Scene leaves the device untouched.
            if (Scene > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "Scene");
            }

            // The level must reach DTR0 before the scene frame, which stores whatever DTR0 holds.
            // That is why this order is kept.
            SetDTR0.DTR0 = SceneLevel;
            SetDTR0.Execute();

            // Scene 3 gives opcode 0x43, and Scene 15 gives 0x4F.
            OpcodeByte = (byte)(0x40 + Scene);
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Resets the addressed device to power on defaults.
    /// </summary>
    internal class Reset : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Uses a fixed opcode with repetition and no reply. Its defaults target short address 0.
        /// </summary>
        internal Reset(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x20;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Sends a single frame with no data value.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                // Example: group 5 shifts to 0x0A, and the mask and OR give 0x8B.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Only after this succeeds do listeners learn of the reset.
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the extended fade time.
    /// </summary>
    internal class SetExtendedFadeTime : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries the packed base and multiplier byte. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetExtendedFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x30;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Must be 0 to 4. It fills bits 4 to 6 of DTR0.
        /// </summary>
        internal DALIExtendedFadeTimeMultiplier ExtendedFadeTimeMultiplier { get; set; }

        /// <summary>
        /// Must be 0 to 15. It fills bits 0 to 3 of DTR0.
        /// </summary>
        internal DALIExtendedFadeTimeBase ExtendedFadeTimeBase { get; set; }

        /// <summary>
        /// Validates both enum values, packs them into one DTR0 byte, sends that byte, and then
        /// sends the fade command.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Only four bits are available for the base, so values above 15 are rejected.
            if ((int)ExtendedFadeTimeBase > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "ExtendedFadeTimeBase");
            }

            // The packing below has three bits of room, but only 0 to 4 pass this check.
            if ((int)ExtendedFadeTimeMultiplier > 4)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "ExtendedFadeTimeMultiplier");
            }

            // Example: base 5 with multiplier 2 gives 0x05 | 0x20 = 0x25. Base 15 with multiplier
            // 4 gives 0x4F. Bit 7 is never set.
            SetDTR0.DTR0 = (byte)((byte)ExtendedFadeTimeBase & 0x0F);
            SetDTR0.DTR0 |= (byte)(((byte)ExtendedFadeTimeMultiplier & 0x07) << 4);
            // DTR0 has to hold the packed value before the fade command is sent.
            SetDTR0.Execute();

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the fade rate.
    /// </summary>
    internal class SetFadeRate : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries the fade rate to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetFadeRate(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2F;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Only values 1 to 15 are accepted.
        /// </summary>
        internal DALIFadeRate FadeRate { get; set; }

        /// <summary>
        /// Validates FadeRate, sends it as DTR0, and then sends the command that applies it.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Zero is rejected here, unlike SetFadeTime, which accepts 0 to 15.
            if ((int)FadeRate < 1 || (int)FadeRate > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "FadeRate");
            }

            // The enum's numeric value is sent directly, so rate 7 sends DTR0 0x07.
            SetDTR0.DTR0 = (byte)FadeRate;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the fade time.
    /// </summary>
    internal class SetFadeTime : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries the fade time to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2E;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Only values 0 to 15 are accepted.
        /// </summary>
        internal DALIFadeTime FadeTime { get; set; }

        /// <summary>
        /// Has the same shape as SetFadeRate, but zero is allowed.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Only the upper bound is checked, so 0 passes.
            if ((int)FadeTime > 15)
            {
                throw new System.ArgumentException(Resources.InvalidParameter, "FadeTime");
            }

            // The enum's numeric value is sent directly, so time 4 sends DTR0 0x04. The command
            // that follows applies it.
            SetDTR0.DTR0 = (byte)FadeTime;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the maximum light level to the level specified in DTR0.
    /// </summary>
    internal class SetMaxLevel : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries MaxLevel to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetMaxLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2A;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte value is accepted and sent unchanged.
        /// </summary>
        internal byte MaxLevel { get; set; }

        /// <summary>
        /// Loads MaxLevel into DTR0 and then sends the command that stores it.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The level goes out first so that the following frame finds it in DTR0.
            SetDTR0.DTR0 = MaxLevel;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the minimum light level to the level specified in DTR0.
    /// </summary>
    internal class SetMinLevel : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries MinLevel to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetMinLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2B;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte value is accepted and sent unchanged.
        /// </summary>
        internal byte MinLevel { get; set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The same two-frame order as SetMaxLevel applies: DTR0 first, then the storing
            // command.
            SetDTR0.DTR0 = MinLevel;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the power on Level to the level specified in DTR0.
    /// </summary>
    internal class SetPowerOnLevel : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries PowerOnLevel to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetPowerOnLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2D;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte value is accepted and sent unchanged.
        /// </summary>
        internal byte PowerOnLevel { get; set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // DTR0 is loaded before the storing command, as the summary requires.
            SetDTR0.DTR0 = PowerOnLevel;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the selected address to the new address specified in DTR0.
    /// </summary>
    internal class SetShortAddress : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries the encoded new short address. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetShortAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x80;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// The new address to assign. It is separate from Address, which picks the device or
        /// devices that receive the command.
        /// </summary>
        internal byte ShortAddress { get; set; }

        /// <summary>
        /// Encodes the target, encodes ShortAddress into DTR0, and then sends the storing command.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Values 0 to 63 are encoded like a short address: 10 gives (0x14 | 0x01) = 0x15, and
            // 63 gives 0x7F.
            if ((ShortAddress >= 0) && (ShortAddress <= 63))
            {
                SetDTR0.DTR0 = (byte)((ShortAddress << 1) | 0x01);
                SetDTR0.DTR0 = (byte)(SetDTR0.DTR0 & 0x7F);
            }
            else
            {
                // Every value from 64 to 255 sends this single fixed byte.
                SetDTR0.DTR0 = 0xFF;
            }

            // DTR0 is sent before the command that reads it.
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }

    /// <summary>
    /// Sets the system failure level to the level specified in DTR0.
    /// </summary>
    internal class SetSystemFailureLevel : DALICommand, IDeviceAddress
    {
        /// <summary>
        /// Carries SystemFailureLevel to the device. It is owned and reused by this instance.
        /// </summary>
        private readonly SetDTR0 SetDTR0;

        #region "Constructors"

        internal SetSystemFailureLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :
            base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x2C;
            RepeatCommand = true;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        #endregion

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }
        /// <summary>
        /// Any byte value is accepted and sent unchanged.
        /// </summary>
        internal byte SystemFailureLevel { get; set; }

        /// <summary>
        /// Follows the same two-frame pattern as the other DTR0 setters: validate the target, load
        /// DTR0, then send.
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x7F);
                    AddressByte = (byte)(AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte = (byte)(AddressByte & 0x9F);
                    AddressByte = (byte)(AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                default:
                    throw new System.ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // The level must be in DTR0 before the storing frame, so these two calls stay in this
            // order.
            SetDTR0.DTR0 = SystemFailureLevel;
            SetDTR0.Execute();
            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
    }
}
