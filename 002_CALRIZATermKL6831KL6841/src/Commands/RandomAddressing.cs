/*
 * Runs a terminal-driven addressing cycle through the process image instead of a single SMI frame,
 * so it implements ICommand directly and reaches the device only through Helper. Execute checks
 * the status word and writes two option flags into output word 0. It then runs a handshake on bit
 * 0x200: set it in the control word, wait for the status word to echo it, clear it, and wait for
 * the status bit to drop, which can take up to a minute. Finally it decodes input word 0 into
 * AddressedDevices or ErrorCode. Any failure is thrown, and CommandExecuted is raised in every
 * case.
 */
using System;
using System.Threading;
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class RandomAddressing : ICommand
    {
        #region Events
        public event EventHandler<CommandExecutedEventArgs> CommandExecuted;
        #endregion

        #region Private properties
        private TerminalInfo TerminalInfo { get; }
        private BkDevice DeviceCommunicationInterface { get; }
        #endregion

        #region Public properties
        internal bool CompleteNewInstallation { get; set; }
        internal bool AscendingAddressingOrder { get; set; }
        /// <summary>
        /// ErrorCode and AddressedDevices are reset only after both handshakes succeed; when
        /// Execute throws earlier, they keep the values from the previous run.
        /// </summary>
        internal byte ErrorCode { get; private set; }
        internal byte AddressedDevices { get; private set; }
        #endregion

        internal RandomAddressing(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            this.TerminalInfo = terminalInfo;
            this.DeviceCommunicationInterface = deviceCommunicationInterface; 
        }


        /// <summary>
        /// Raised from the finally block of Execute; with no subscribers, the null-conditional call
        /// does nothing.
        /// </summary>
        protected virtual void OnCommandExecuted(CommandExecutedEventArgs e)
        {
            this.CommandExecuted?.Invoke(this, e);
        }
        public void Execute()
        {
            try 
            {
                UInt16 ControlWord = 0;
                ControlWord = Helper.ReadControlWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                // 2 step required to avoid Busm bit to be set
                ControlWord = Helper.ReadControlWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                // The result of this status read is discarded; only the next read is checked.
                Helper.ReadStatusWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                
                UInt16 StatusWord = Helper.ReadStatusWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                // A clear status bit 0x04 throws MissingInputVoltageException and a set bit 0x20
                // throws ProcessImageDisabledException, both before anything is written.
                if ((StatusWord & 0x04) == 0)
                {
                    throw new MissingInputVoltageException();
                }
                if ((StatusWord & 0x20) == 0x20)
                {
                    throw new ProcessImageDisabledException();
                }

                // Eleven output words, all zero except the flag bits in word 0: 0x01 for
                // CompleteNewInstallation and 0x02 for AscendingAddressingOrder, so setting both
                // gives 0x0003.
                UInt16[] OutputData = new UInt16[11];
                if (this.CompleteNewInstallation)
                {
                    OutputData[0] |= 0x01;
                }
                if (this.AscendingAddressingOrder)
                {
                    OutputData[0] |= 0x02;
                }
                
                Helper.WriteOutputData(this.TerminalInfo, this.DeviceCommunicationInterface, OutputData);

                // Starts from the control word read above, so only bit 0x200 changes and every
                // other bit is written back as it was.
                UInt16 LocalControlWord =(UInt16)(ControlWord | 0x200);
                Helper.WriteControlWord(this.TerminalInfo, this.DeviceCommunicationInterface, LocalControlWord);
                // Check busm bit up to 10 times for a delay max of  10*50 ms = 0.5 s
                UInt16 ReadStatus=0;
                bool TimeoutFlag = true;
                // The status word must echo bit 0x200 within ten 50 ms polls, about half a second
                // plus bus time.
                for (int Loop = 1; Loop <= 10; Loop++)
                {
                    Thread.Sleep(50);
                    ReadStatus = Helper.ReadStatusWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                    if ((ReadStatus & 0x200) == 0x200)
                    {
                        TimeoutFlag = false;
                        break;
                    }
                }
                if (TimeoutFlag)
                {
                     // On timeout, bit 0x200 is cleared again before throwing, so the control word
                     // is not left with it set.
                     Helper.WriteControlWord(this.TerminalInfo, this.DeviceCommunicationInterface, (UInt16)(LocalControlWord & 0xFDFF));
                     throw new TimeoutTerminalResponseException();
                }

                // Reset BUSM BIT
                LocalControlWord &=0xFDFF;
                // The 0xFDFF mask clears only bit 0x200; for example, 0x0345 becomes 0x0145.
                Helper.WriteControlWord(this.TerminalInfo, this.DeviceCommunicationInterface, LocalControlWord);
                // Check busm bit up to 60 times with delay of 1000 ms 
                ReadStatus = 0;
                TimeoutFlag = true;
                // Waits up to sixty one-second polls for status bit 0x200 to drop; the two error
                // bits are checked again only once it has dropped.
                for (int Loop = 1; Loop <= 60; Loop++)
                {
                    Thread.Sleep(1000);
                    ReadStatus = Helper.ReadStatusWord(this.TerminalInfo, this.DeviceCommunicationInterface);
                    if ((ReadStatus & 0x200) == 0)
                    {
                        TimeoutFlag = false;
                        if ((ReadStatus & 0x20) == 0x20)
                        {
                            throw new ProcessImageDisabledException();
                        }
                        if ((ReadStatus & 0x04) == 0)
                        {
                            throw new MissingInputVoltageException();
                        }
                        break;
                    }
                }
                if (TimeoutFlag)
                {
                     throw new TimeoutTerminalResponseException();
                }

                // Read the Input Data to get the terminal found and the error code
                UInt16[] InputData = new UInt16[2];
                InputData = Helper.ReadInputData(this.TerminalInfo, this.DeviceCommunicationInterface);
                // Both results are cleared so that only the field chosen below holds a value from
                // this run.
                this.AddressedDevices = 0;
                this.ErrorCode = 0;
                // The high byte of input word 0 picks the result: 0x04 puts the low byte in
                // AddressedDevices, so 0x0405 gives 5; 0x08 puts it in ErrorCode; any other high
                // byte sets ErrorCode to 0xFF.
                if (((InputData[0] >> 8) & 0xFF) == 0x04)
                {
                    this.AddressedDevices = (byte)(InputData[0] & 0xFF);
                }
                else if (((InputData[0] >> 8) & 0xFF) == 0x08)
                {

                    this.ErrorCode = (byte)(InputData[0] & 0xFF);
                }
                else
                {
                    this.ErrorCode = 0xFF;
                }
                
            }
            finally 
            {
                // Runs on success and on every exception, which still propagates afterwards; the
                // event always reports Broadcast, address 0xFF and no data.
                OnCommandExecuted(new CommandExecutedEventArgs(SMIAddressType.Broadcast, 0xFF, null));
            }
            
        }
    }
}
