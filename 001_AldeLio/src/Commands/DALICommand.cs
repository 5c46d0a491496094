#region namespace / using directives

using System;
using AldeLio.Properties;
using AldeLio.Terminal;

#endregion

namespace AldeLio.Commands
{
    /// <summary>
    /// Base for DALI commands sent through the KL6821. A subclass sets the frame fields and the
    /// flags, then calls Execute, which writes the frame, handshakes with the terminal and, if
    /// asked, reads one reply byte.
    /// </summary>
    internal abstract class DALICommand : ICommand
    {
        #region private constructors

        /// <summary>
        /// Every command starts as a 16-bit frame. Subclasses that need an instance byte switch to
        /// 24-bit in their own constructor.
        /// </summary>
        private DALICommand()
        {
            // default values
            DataFrameType = DALIDataFrameType.DALI16Bit;
        }

        #endregion

        #region protected constructors

        protected DALICommand(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface)
            : this()
        {
            TerminalInfo = terminalInfo;
            DeviceCommunicationInterface = deviceCommunicationInterface;
        }

        #endregion

        #region public events

        /// <summary>
        /// Raised by the subclasses after their own work is done. This base class never raises it.
        /// </summary>
        public event EventHandler<CommandExecutedEventArgs> CommandExecuted;

        #endregion

        #region private properties

        private TerminalInfo TerminalInfo { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        #endregion

        #region protected properties

        /// <summary>
        /// The numeric value of this enum is written into bits 8 to 10 of the control word, so only
        /// its low three bits reach the terminal.
        /// </summary>
        protected DALIDataFrameType DataFrameType { get; set; }

        /// <summary>
        /// When true, Execute sets control-word bit 0x0004 so the terminal sends the frame again.
        /// The Set commands enable this.
        /// </summary>
        protected bool RepeatCommand { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates wether the command is waiting for a response from the
        /// KL6821 backward channel.
        /// </summary>
        /// <value><see langword="true"/> if the command is waiting for a response; otherwise, <see langword="false"/>.</value>
        /// <remarks>The default value is <see langword="false"/>.</remarks>
        protected bool WaitingForResponse { get; set; }

        /// <summary>
        /// Gets or sets the address byte value used for the output data frame.
        /// </summary>
        /// <value>The address byte value used for the output data frame.</value>
        /// <remarks>
        /// The default value is <c>0</c>.
        /// Please note that the <see cref="AddressByte">AddressByte</see> has to bet set manually in the
        /// <see cref="Execute"/>-method.
        /// </remarks>
        protected byte AddressByte { get; set; }

        /// <summary>
        /// Gets or sets the instance address byte value used for the output data frame.
        /// </summary>
        /// <value>The instance address byte value used for the output data frame.</value>
        /// <remarks>
        /// The default value is <c>0</c>.
        /// Please note that the <see cref="InstanceByte">InstanceByte</see> has to bet set manually in the
        /// <see cref="Execute"/>-method.
        /// </remarks>
        protected byte InstanceByte { get; set; }

        /// <summary>
        /// Gets or sets the opcode byte value used for the output data frame.
        /// </summary>
        /// <value>The opcode byte value used for the output data frame.</value>
        protected byte OpcodeByte { get; set; }

        /// <summary>
        /// Gets or sets the response from the slave.
        /// </summary>
        /// <value>The response from the slave.</value>
        protected DALISlaveResponse SlaveResponse { get; set; }

        #endregion

        #region internal properties

        /// <summary>
        /// Gets or sets an object that contains data associated with the <see cref="DALICommand"/> object.
        /// </summary>
        /// <value>An object that contains data to associate with the <see cref="DALICommand"/> object.</value>
        internal object Tag { get; set; }

        #endregion

        #region protected methods

        /// <summary>
        /// Subclasses call this only after base.Execute returns. A command that throws therefore
        /// raises no event.
        /// </summary>
        protected virtual void OnCommandExecuted(CommandExecutedEventArgs e) => CommandExecuted?.Invoke(this, e);

        #endregion

        #region public methods

        /// <summary>
        /// The order is fixed: check the status, write the output data, write the control word,
        /// then toggle the start bits. After that it waits for the terminal, and if
        /// WaitingForResponse is set it also collects the reply. Any fault or timeout throws, and
        /// SlaveResponse stays null or unfilled.
        /// </summary>
        public virtual void Execute()
        {
            // Reset settings
            SlaveResponse = null;

            // Read control word
            ushort controlWord = Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);

            // Read status word
            ushort statusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

            // Check power supply unit
            if ((statusWord & 0x0004) == 0 && (statusWord & 0x0100) == 0x0100)
            {
                // Bit 0x0004 is clear and bit 0x0100 is set. That same 0x0104 mask is used later
                // to tell a short circuit from a collision, so this check and those checks must
                // stay consistent.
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
            if (DataFrameType == DALIDataFrameType.DALI16Bit)
            {
                // In the 16-bit frame the address goes in the low byte and the opcode in the high
                // byte. For example, address 0x03 with opcode 0x3D gives 0x3D03.
                outputData[0] = (ushort)(AddressByte | (OpcodeByte << 8)); // MSB first, see technical documentation from Bihl+Wiedemann
            }

            // Address / instance / opcode frame
            if (DataFrameType == DALIDataFrameType.DALI24Bit)
            {
                // In the 24-bit frame the first word carries the address and the instance, and the
                // second word carries the opcode alone.
                outputData[0] = (ushort)(AddressByte | (InstanceByte << 8)); // MSB first, see technical documentation from Bihl+Wiedemann
                outputData[1] = OpcodeByte;
            }

            // Write output data
            Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, outputData);

            // write control word with correct datagram length
            ushort newControlWord = (ushort)(controlWord & 0xF8FF);
            // Clears the old length bits, because of the 0xF8FF mask above, and writes the frame
            // type into bits 8 to 10.
            newControlWord |= (ushort)((((ushort)DataFrameType) & 7) << 8);
            // Clears bits 0x1000, 0x2000 and 0x0020 before the command is sent.
            newControlWord &= 0xCFDF;
            // This must run on every call, including when RepeatCommand is false, so a repeat bit
            // left over from an earlier command gets cleared.
            newControlWord = (RepeatCommand) ? (ushort)(newControlWord | 0x0004) : (ushort)(newControlWord & 0xFFFB);
            Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, newControlWord);

            // toggle start and stop bit
            newControlWord ^= 0x0011;
            // Flipping bits 0x0001 and 0x0011 is what tells the terminal to start. The earlier
            // write only loaded the settings, so these two writes must stay in this order.
            Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, newControlWord);

            // Init DALI slave response
            SlaveResponse = new DALISlaveResponse();

            // Wait until KL6821 is ready
            bool timeout = true;

            // Allows up to 20 polls of 50 ms each, about one second, for the terminal to confirm
            // the command.
            for (int i = 1; i <= 20; i++)
            {
                System.Threading.Thread.Sleep(50);

                // Read status word
                Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);
                // The status word is read twice and only the second value is used.
                ushort currentStatusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

                // Bit 0x0001 toggling away from the value read before the send means the terminal
                // has acknowledged the start toggle.
                if ((statusWord & 0x0001) != (currentStatusWord & 0x0001))
                {
                    // Fault bits are checked only once the acknowledge has arrived. A fault that
                    // appears earlier shows up as a timeout instead.
                    timeout = false;

                    statusWord = currentStatusWord;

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
                        // Both bits 0x0004 and 0x0100 set means a short circuit. Bit 0x0004 alone
                        // means a collision.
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

            // Any wait that ends without an acknowledge lands here, because timeout is cleared
            // only inside the acknowledge branch.
            if (timeout)
            {
                throw new TimeoutTerminalResponseException();
            }

            // Wait for slave response
            if (WaitingForResponse)
            {
                timeout = true;

                // Allows up to 5 polls of 20 ms each, about 100 ms, for the busy bit 0x0002 that
                // signals reply data.
                for (int i = 1; i <= 5; i++)
                {
                    System.Threading.Thread.Sleep(20);

                    // Read status word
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

                    // Terminal busy
                    if ((statusWord & 0x0002) == 0x0002)
                    {
                        // Input data is read only after the busy bit has been seen. If no reply
                        // comes within the window, the method throws instead of returning a
                        // default byte.
                        timeout = false;
                        break;
                    }
                }

                if (timeout)
                {
                    throw new TimeoutSlaveResponseException();
                }

                // Read input data, ...
                ushort[] inputData = new ushort[2];

                // ... until terminal busy is reset
                do
                {
                    // Read control word
                    controlWord = Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);

                    // Toggle acknowledge input bit
                    controlWord ^= 0x0002;
                    // Each toggle of control bit 0x0002 asks for the next input word. The terminal
                    // mirrors that bit into status bit 0x0010.
                    Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, controlWord);

                    // Wait for acknowledge
                    statusWord = 0;
                    timeout = true;
                    // Allows up to 20 polls of 50 ms each, about one second, for each input
                    // acknowledge.
                    for (int i = 1; i <= 20; i++)
                    {
                        System.Threading.Thread.Sleep(50);

                        // Read status word
                        statusWord = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

                        // Check LSB of acknowledge input data
                        if (((statusWord & 0x0010) >> 4) == ((controlWord & 0x0002) >> 1))
                        {
                            // Collision or Short circuit?
                            if ((statusWord & 0x3000) == 0)
                            {
                                // If bits 0x3000 are set, the input data is skipped and the
                                // response stays 0. Such a failure is not reported as an
                                // exception.
                                inputData = Helper.ReadInputData(TerminalInfo, DeviceCommunicationInterface);
                            }

                            timeout = false;
                            break;
                        }
                    }

                    // The read loop repeats while busy 0x0002 stays set. Only the last word read
                    // is kept.
                    if (timeout)
                    {
                        throw new TimeoutTerminalResponseException();
                    }
                } while ((statusWord & 0x0002) == 0x0002);

                // Setup slave response
                SlaveResponse.ResponseData = (byte)inputData[0];
            }
        }

        #endregion
    }
}
