#region namespace / using directives

using System;
using AldeLio.Properties;
using AldeLio.Terminal;

#endregion

namespace AldeLio.Commands
{
    /// <summary>
    /// Starts the terminal's own random address assignment and reads back its result. It uses
    /// control bit 0x0008 rather than the DALICommand frame sequence.
    /// </summary>
    internal class RandomAddressing : ICommand
    {
        #region internal constructors

        internal RandomAddressing(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface)
        {
            this.TerminalInfo = terminalInfo;
            this.DeviceCommunicationInterface = deviceCommunicationInterface;
        }

        #endregion

        #region public events

        public event EventHandler<CommandExecutedEventArgs> CommandExecuted;

        #endregion

        #region private properties

        private TerminalInfo TerminalInfo { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        #endregion

        #region internal properties

        /// <summary>
        /// Nothing here sets this property, so it keeps its default unless the caller assigns it.
        /// It is written into bits 8 to 10 of the control word.
        /// </summary>
        internal DALIDataFrameType DataFrameType { get; set; }

        /// <summary>
        /// Gets or sets the short address to start the random addressing process with.
        /// </summary>
        /// <value>The short address to start the random addressing process with.</value>
        internal byte StartWithShortAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to start with the random addressing process
        /// from the beginning (complete new installation) or not.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the random addressing should be started from the beginning (complete new installation); <see langword="false"/> otherwise.
        /// </value>
        internal bool CompleteNewInstallation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the optical feedback function in the random address
        /// assignment process or not.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the optical feedback function should be used; <see langword="false"/> otherwise.
        /// </value>
        internal bool OpticalFeedback { get; set; }

        /// <summary>
        /// Gets the error code determined in the random address assignment process.
        /// </summary>
        /// <value>The error code determined in the random address assignment process.</value>
        internal byte ErrorCode { get; private set; }

        /// <summary>
        /// Gets the number of addressed devices.
        /// </summary>
        /// <value>The number of addressed devices.</value>
        internal byte AddressedDevices { get; private set; }
        #endregion

        #region protected methods

        protected virtual void OnCommandExecuted(CommandExecutedEventArgs e) => CommandExecuted?.Invoke(this, e);

        #endregion

        #region public methods

        /// <summary>
        /// The event is raised in the finally block, so it fires on success and also after any
        /// exception. Callers must check ErrorCode and AddressedDevices, not just the event.
        /// </summary>
        public void Execute()
        {
            try
            {
                // Read control word
                ushort controlWord = 0;
                controlWord = Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);

                // Read status word
                ushort statusWord = 0;
                statusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

                // Check power supply unit
                if ((statusWord & 0x0004) == 0 && (statusWord & 0x0100) == 0x0100)
                {
                    throw new PowerSupplyUnitFaultDetectedException();
                }

                // Process image enabled
                if ((statusWord & 0x0200) == 0x0200)
                {
                    throw new ProcessImageDisabledException();
                }

                // Prepare frame
                ushort[] outputData = new ushort[2];

                // Address / opcode frame
                if (CompleteNewInstallation)
                {
                    // The flags sit in the low byte and the start address in the high byte. For
                    // example, complete new installation with optical feedback and start address 5
                    // gives 0x0509.
                    outputData[0] = (ushort)(outputData[0] | 1);
                }

                if (OpticalFeedback)
                {
                    outputData[0] = (ushort)(outputData[0] | 8);
                }

                // Shifts into the high byte, so any start address from 0 to 255 fits without
                // overflow.
                outputData[0] = (ushort)(outputData[0] | StartWithShortAddress << 8);

                // Write output data
                Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, outputData);

                // Write control word with correct datagram length
                ushort newControlWord = (ushort)(controlWord & 0xF8FF);
                newControlWord |= (ushort)((((ushort)DataFrameType) & 7) << 8);
                // This bit is left set until the terminal reports, through status bit 0x0008, that
                // random addressing is active, or until the start fails.
                newControlWord |= 0x0008; // set random addressing

                // write control word with correct datagram length and random addressing bit
                Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, newControlWord);

                // Wait until KL6821 is ready
                statusWord = 0;
                bool timeout = true;
                // Allows up to 10 polls of 50 ms each, about 0.5 s, for the terminal to report
                // that the run has started.
                for (int i = 1; i <= 10; i++)
                {
                    System.Threading.Thread.Sleep(50);

                    // Read status word
                    statusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

                    // Check power supply unit
                    if ((statusWord & 0x0004) == 0 && (statusWord & 0x0100) == 0x0100)
                    {
                        Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, (ushort)(newControlWord & 0xFFF7));
                        throw new PowerSupplyUnitFaultDetectedException();
                    }

                    // Process image enabled
                    if ((statusWord & 0x0200) == 0x0200)
                    {
                        Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, (ushort)(newControlWord & 0xFFF7));
                        throw new ProcessImageDisabledException();
                    }

                    // Random addressing active
                    if ((statusWord & 0x0008) == 0x0008)
                    {
                        timeout = false;
                        break;
                    }
                }

                if (timeout)
                {
                    Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, (ushort)(newControlWord & 0xFFF7));
                    throw new TimeoutTerminalResponseException();
                }

                // Reset random addressing bit
                newControlWord &= 0xFFF7;
                // Clearing the request bit right after the start is accepted keeps a later write
                // from starting the run again.
                Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, newControlWord);

                // Wait for slave response
                statusWord = 0;
                timeout = true;
                // Allows up to 240 polls of 1 s each, about four minutes, for the run to finish.
                for (int i = 1; i <= 4 * 60; i++)
                {
                    System.Threading.Thread.Sleep(1000);

                    // Read status word
                    statusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

                    // Random addressing finished
                    if ((statusWord & 0x0008) == 0)
                    {
                        // Fault bits are checked only after status bit 0x0008 drops. Faults that
                        // occur while the run is active are not looked at until then.
                        timeout = false;

                        // Check power supply unit
                        if ((statusWord & 0x0004) == 0 && (statusWord & 0x0100) == 0x0100)
                        {
                            throw new PowerSupplyUnitFaultDetectedException();
                        }

                        // Process image enabled
                        if ((statusWord & 0x0200) == 0x0200)
                        {
                            throw new ProcessImageDisabledException();
                        }

                        // Short circuit
                        if ((statusWord & 0x0104) == 0x0104)
                        {
                            throw new ShortCircuitDetectedException();
                        }

                        // Collision error
                        if ((statusWord & 0x0104) == 0x0004)
                        {
                            throw new CollisionErrorException();
                        }

                        break;
                    }
                }

                if (timeout)
                {
                    throw new TimeoutTerminalResponseException();
                }

                // Read input data
                ushort[] inputData = Helper.ReadInputData(TerminalInfo, DeviceCommunicationInterface);

                // Both results are reset before decoding, so values from a previous run never
                // survive.
                AddressedDevices = 0;
                ErrorCode = 0;

                // Random addressing successfull
                if (((inputData[0] >> 8) & 255) == 4)
                {
                    AddressedDevices = (byte)(inputData[0] & 255);
                }

                // Error in random addressing
                else if (((inputData[0] >> 8) & 255) == 8)
                {
                    ErrorCode = (byte)(inputData[0] & 255);
                }
                // Unknown response
                else
                {
                    // Any other kind is reported as 255, which the shown code never receives from
                    // the terminal.
                    ErrorCode = 255;
                }
            }
            finally
            {
                OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
            }
        }
        #endregion
    }
}
