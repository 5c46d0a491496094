using System;
using System.Linq;
using CALRIZATermKL6831KL6841.Terminal;
using CALRIZATermKL6831KL6841.Commands;
using CALRIZATermKL6831KL6841;
using BKDCCOMLib;
using System.Threading;

namespace CALRIZATermKL6831KL6841.Commands
{
    abstract class SMICommand : ICommand
    {
        #region "Constructor/Distructor"
        /// <summary>
        /// Defaults give a write telegram with diagnosis response format and three empty
        /// identification blocks; subclasses overwrite them before executing.
        /// </summary>
        private SMICommand()
        {
            this.Address = 0;
            this.AddressType = SMIAddressType.Manufacturer;
            this.AddressOption = 0;
            this.CommandType = SMICommandType.Write;
            this.ResponseFormat = SMIResponseFormat.Diagnosis;
            // Exactly three blocks are supported, so these arrays must keep length three or
            // BuildSMIRequest indexes past them.
            this.IdentificationBytes = new byte[3];
            this.Parameters = new uint[3];
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SMICommand"/> class.
        /// </summary>
        /// <param name="terminalInfo">Terminal information.</param>
        /// <param name="deviceCommunicationInterface">Interface to communication with the device.</param>
        protected SMICommand(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface):this()
        {
            this.TerminalInfo = terminalInfo;
            this.DeviceCommunicationInterface = deviceCommunicationInterface;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets the terminal information.
        /// </summary>
        /// <value>The terminal information.</value>
        /// 
        private TerminalInfo TerminalInfo
        {
            get;
            set;
        }
        private BkDevice DeviceCommunicationInterface
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the address of the slave.
        /// </summary>
        /// <value>The address.</value>
        internal uint Address
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the type of the address.
        /// </summary>
        /// <value>The type of the address.</value>
        internal SMIAddressType AddressType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the option of the address.
        /// </summary>
        /// <value>The option of the address.</value>
        internal uint AddressOption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the response flag
        /// (<see cref="SMISlaveResponse"/>).
        /// </summary>
        /// <value>The response flag.</value>
        internal SMISlaveResponse Response
        {
            get;
            set;
        }


        #endregion

        #region "Internal Variable"
        /// <summary>
        /// Defines the SMI command type (<see cref="SMICommandType"/>,
        /// .
        /// </summary>
        /// <value>The SMI command type.</value>
        protected SMICommandType CommandType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the format 
        /// of the response (<see cref="SMIResponseFormat"/>).
        /// </summary>
        /// <value>The format of the response.</value>
        protected SMIResponseFormat ResponseFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the identification 
        /// bytes to service (block nr.0 to nr.2).
        /// </summary>
        /// <value>The identification bytes.</value>
        protected byte[] IdentificationBytes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the command parameter value associated 
        /// to the service (the service name is
        /// bound to the block 0) from the slave.
        /// </summary>
        /// <value>The parameter value.</value>
        protected UInt32[] Parameters
        {
            get;
            set;
        }

        protected byte[] ResponseData
        {
            get;
            private set;
        }

        #endregion

        #region "Public Method"
        /// <summary>
        /// Executes the SMI telegram.
        /// It performes following steps:
        ///   - Building of the response SMI telegram
        ///   - Exchanging of the process images
        ///     between the terminal and the coupler.
        ///   - Checks the every change of the 
        ///     flags ('SMI-Incomplete' and 'SMI-Indicator').
        /// </summary>
        /// <exception cref="BKDCCOMLib.BkException">
        ///     If it could not communicate with the device.
        /// </exception>
        /// <exception cref="TimeoutTerminalResponseException">
        /// If the SMI telegram could not sent to the
        /// terminal.
        /// </exception>
        /// <exception cref="TimeoutSlaveResponseException">
        /// If an error occurs during the transmission of the SMI
        /// telegram to the slave.
        /// </exception>
        /// <exception cref="MissingInputVoltageException"></exception>
        /// <exception cref="ProcessImageDisabledException">
        /// If the process image is disabled, 
        /// <br/>
        /// so the SMI telegram cannot send to the terminal.</exception>
        /// <exception cref="TerminalFrameErrorException">
        /// If a frame error occurs after the transmission of the 
        /// SMI telegram to the terminal.
        /// </exception>
        /// <exception cref="InvalidSlaveResponseException"></exception>
        public virtual void Execute()
        {
            // checks input voltage and the process image
            this.Response = SMISlaveResponse.undefined;
            // Cleared first so a failed or non-STX exchange never leaves data from an earlier call
            // visible.
            this.ResponseData = null;

            Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);

            // The current control word is the base that both handshake toggles flip, so it must be
            // read before anything is written.
            UInt16 expCtrw = Helper.ReadControlWord(TerminalInfo, DeviceCommunicationInterface);
            UInt16 trmSts = 0;

            trmSts = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);
            // The status word is read twice and only the second value is kept as the reference for
            // the flag comparisons below.
            trmSts = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);

            // if device is without supply voltage...
            if ((trmSts & 0x04) == 0)
                throw new MissingInputVoltageException(); // abort


            // Bit 0x20 set means the process image is disabled, so nothing written would reach the
            // terminal.
            if ((trmSts & 0x20) == 0x20)
            {
                throw new ProcessImageDisabledException();
            }


            // **      1. build telegram
            UInt16[] trmData = BuildSMIRequest();
            // **      2. transmit telegram to terminal
            Helper.WriteOutputData(TerminalInfo, DeviceCommunicationInterface, trmData);
            // **      3. toggle flag smi-incomplete
            UInt16 ctrlWrd = (UInt16)(expCtrw ^ 0x01);
            // Flipping bit 0 of the control word after the data is written signals the terminal
            // that a new telegram is ready; reversing the order could send stale data.
            Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, ctrlWrd);
            // **      4. wait until the terminal flags
            //           (# smi-incomplete) are changed and
            //           the slave status
            UInt16 tmp_trmsts = trmSts;
            Boolean b = true;
            // The terminal gets ten polls of 50 ms, about 500 ms, to flip status bit 0 before a
            // terminal timeout is raised.
            for (int i = 1; i <= 10; i++)
            {
                Thread.Sleep(50);
                tmp_trmsts = Helper.ReadStatusWord(TerminalInfo,
                    DeviceCommunicationInterface);
                if ((trmSts & 0x01) !=
                    (tmp_trmsts & 0x01))
                {
                    b = false;
                    // These checks test the reference status read before sending, not the freshly
                    // polled word, so they repeat the earlier checks.
                    if ((trmSts & 0x04) == 0)
                    {
                        throw new MissingInputVoltageException();
                    }
                    if ((trmSts & 0x20) == 0x20)
                        throw new ProcessImageDisabledException();

                    // Bit 0x40 in the new status word marks a frame error; without it the wait
                    // ends successfully.
                    if ((tmp_trmsts & 0x40) != 0x40)
                        break;
                    throw new TerminalFrameErrorException();
                }
            }
            if (b == true)
                throw new TimeoutTerminalResponseException();


            tmp_trmsts = trmSts;
            b = true;
            // The slave reply then gets five polls of 20 ms, about 100 ms, to flip status bit 1.
            for (int i = 1; i <= 5; i++)
            {
                System.Threading.Thread.Sleep(20);
                tmp_trmsts = Helper.ReadStatusWord(TerminalInfo, DeviceCommunicationInterface);
                if ((trmSts & 0x02) != (tmp_trmsts & 0x02))
                {
                    b = false;
                    if ((trmSts & 0x04) == 0)
                    {
                        throw new MissingInputVoltageException();
                    }
                    if ((trmSts & 0x20) == 0x20)
                        throw new ProcessImageDisabledException();

                    if ((tmp_trmsts & 0x40) != 0x40)
                        break;
                    throw new TerminalFrameErrorException();
                }
            }
            if (b == true)
                throw new TimeoutSlaveResponseException();


            // **      5. receives the slave
            //           response telegram if the status flags have changed ***
            UInt16[] trmInData = new UInt16[11];
            // The allocated array is replaced by whatever ReadInputData returns; CheckSMIResponse
            // then reads eleven words from it.
            trmInData = Helper.ReadInputData(TerminalInfo, DeviceCommunicationInterface);
            // **      7. check the slave response
            byte responseLength = (byte)((tmp_trmsts & 0xF000) >> 12);
            Byte[] responseData;
            this.Response =
                this.CheckSMIResponse(trmInData, responseLength, out responseData);

            // If response STX, safe the response data
            if (this.Response == SMISlaveResponse.STX && responseData != null)
            {
                this.ResponseData = responseData;
            }
            // **      8. toggle control flag 0x02
            UInt16 outFlags = (UInt16)(ctrlWrd ^ 0x02);
            // Flipping bit 1 acknowledges the reply; it runs only when no exception was thrown
            // earlier.
            Helper.WriteControlWord(TerminalInfo, DeviceCommunicationInterface, outFlags);
        }
        #endregion

        #region "Helper Methods"
        /// <summary>
        /// Builds the SMI request telegram which will be send
        /// to the terminal.
        /// </summary>
        /// <returns>Array of request telegram fields.
        /// <br/>
        /// <b>Caution</b>
        /// <br/>
        /// The allocated SMI command telegram will be exchanged 
        /// internally and must be reallocated to the SMI slave.</returns>
        /// <exception cref="System.ArgumentException">
        /// If invalid value for the property AddressType was set.
        /// </exception>
        private UInt16[] BuildSMIRequest()
        {
            // request telegram fields
            // MaxLenght: 11 word = 11 ushort = 22 bytes
            byte nextIdByte = 0;
            // Twenty-two bytes fill the eleven output words; unused bytes stay zero.
            byte[] tmpByteArray = new byte[22];

            // 1. build the address word (A3..A0)
            if (AddressType == SMIAddressType.Broadcast
                || AddressType == SMIAddressType.Group)
                tmpByteArray[0] = (byte)0x00;
            else if (AddressType == SMIAddressType.SlaveId)
                tmpByteArray[0] = (byte)(this.AddressOption & 0x0F);
            else if (AddressType == SMIAddressType.Manufacturer
                || AddressType == SMIAddressType.Address)
                tmpByteArray[0] = (byte)(Address & 0x0F);
            else
                throw new ArgumentException("Parameter value is invalid.",
                                            "AddressType");

            // Bit 4 marks individual addressing, bit 5 a read, bit 6 standard response format, and
            // bit 7 is always cleared.
            tmpByteArray[0] = CALRIZATermKL6831KL6841.Helper.SetBitValue(tmpByteArray[0],
                4, AddressType == SMIAddressType.Address);

            tmpByteArray[0] = CALRIZATermKL6831KL6841.Helper.SetBitValue(tmpByteArray[0],
                5, this.CommandType == 
                                        SMICommandType.Read);
            tmpByteArray[0] = CALRIZATermKL6831KL6841.Helper.SetBitValue(tmpByteArray[0],
                6, this.ResponseFormat ==
                                        SMIResponseFormat.Standard);
            tmpByteArray[0] = CALRIZATermKL6831KL6841.Helper.SetBitValue(tmpByteArray[0],
                7, false);
            // 2. build the MMS- address word (B7..B0)
            //    block 0
            tmpByteArray[1] = this.IdentificationBytes[0];
            // Bits 5 and 6 of each identification byte give the parameter size: 0 none, 0x20 one
            // byte, 0x40 two, 0x60 four, sent most significant byte first.
            int dataLength =
                this.IdentificationBytes[0] & 0x60;
            switch (dataLength)
            {
                case 0:
                    // nextIdByte is the index where the next identification byte is written; block
                    // 0 starts at byte 1.
                    nextIdByte = 2;
                    break;
                case 0x20:
                    tmpByteArray[2] = (byte)this.Parameters[0];
                    nextIdByte = 3;
                    break;
                case 0x40:
                    tmpByteArray[2] =
                        (byte)((this.Parameters[0] & 0xFF00) >> 8);
                    tmpByteArray[3] =
                        (byte)(this.Parameters[0] & 0xFF);
                    nextIdByte = 4;
                    break;
                case 0x60:
                    tmpByteArray[2] =
                        (byte)((this.Parameters[0] & 0xFF000000) >> 24);
                    tmpByteArray[3] =
                        (byte)((this.Parameters[0] & 0xFF0000) >> 16);
                    tmpByteArray[4] =
                        (byte)((this.Parameters[0] & 0xFF00) >> 8);
                    tmpByteArray[5] =
                        (byte)(this.Parameters[0] & 0xFF);
                    nextIdByte = 6;
                    break;
                default:
                    throw new Exception("Invalid value for the block data length of block 0");
            }

            // 3. build the MMS- address word (B7..B0)
            //     block 1 (if bit FB is set)
            if ((this.IdentificationBytes[0] & 0x80) == 0x80)
            {
                tmpByteArray[nextIdByte++] = this.IdentificationBytes[1];
                dataLength =
                    this.IdentificationBytes[1] & 0x60;
                switch (dataLength)
                {
                    case 0:
                        break;
                    case 0x20:
                        tmpByteArray[nextIdByte] =
                            (byte)this.Parameters[1];
                        nextIdByte += 1;
                        break;
                    case 0x40:
                        tmpByteArray[nextIdByte] =
                            (byte)((this.Parameters[1] & 0xFF00) >> 8);
                        tmpByteArray[nextIdByte + 1] =
                            (byte)(this.Parameters[1] & 0xFF);
                        nextIdByte += 2;
                        break;
                    case 0x60:
                        tmpByteArray[nextIdByte] =
                            (byte)((this.Parameters[1] & 0xFF000000) >> 24);
                        tmpByteArray[nextIdByte + 1] =
                            (byte)((this.Parameters[1] & 0xFF0000) >> 16);
                        tmpByteArray[nextIdByte + 2] =
                            (byte)((this.Parameters[1] & 0xFF00) >> 8);
                        tmpByteArray[nextIdByte + 3] =
                            (byte)(this.Parameters[1] & 0xFF);
                        nextIdByte += 4;
                        break;
                    default:
                        throw new Exception("Invalid value for the block data length of block 1");
                }
            }

            // 4. build the MMS- address word (B7..B0)
            //     block 2 (if bit FB is set)
            if (((this.IdentificationBytes[1]) & 0x80) == 0x80)
            {
                tmpByteArray[nextIdByte++] = this.IdentificationBytes[2];
                dataLength =
                    this.IdentificationBytes[2] & 0x60;
                switch (dataLength)
                {
                    case 0:
                        break;
                    case 0x20:
                        tmpByteArray[nextIdByte] =
                            (byte)this.Parameters[2];
                        nextIdByte += 1;
                        break;
                    case 0x40:
                        tmpByteArray[nextIdByte] =
                            (byte)((this.Parameters[2] & 0xFF00) >> 8);
                        tmpByteArray[nextIdByte + 1] =
                            (byte)(this.Parameters[2] & 0xFF);
                        nextIdByte += 2;
                        break;
                    case 0x60:
                        tmpByteArray[nextIdByte] =
                            (byte)((this.Parameters[2] & 0xFF000000) >> 24);
                        tmpByteArray[nextIdByte + 1] =
                            (byte)((this.Parameters[2] & 0xFF0000) >> 16);
                        tmpByteArray[nextIdByte + 2] =
                            (byte)((this.Parameters[2] & 0xFF00) >> 8);
                        tmpByteArray[nextIdByte + 3] =
                            (byte)(this.Parameters[2] & 0xFF);
                        nextIdByte += 4;
                        break;
                    default:
                        throw new Exception("Invalid value for the block data length of block 2");
                }
            }
            // build terminal data
            UInt16[] terminalData = new UInt16[11];
            // Bytes are packed little-endian: the even byte is the low half of each word, so bytes
            // 0x12 and 0x34 give 0x3412.
            for (int i = 0; i < 11; ++i)
            {
                terminalData[i] = tmpByteArray[i * 2];
                terminalData[i] += (UInt16)(tmpByteArray[(i * 2) + 1] << 8);
            }
            return terminalData;
        }


        /// <summary>
        /// Checks the SMI slave response.
        /// </summary>
        /// <param name="arrTerminalInData">The array of terminal input data.</param>
        /// <param name="responseLength">Length of the response.</param>
        /// <param name="responseData">out, response data</param>
        /// <returns>
        /// SMI slave response
        /// </returns>
        private SMISlaveResponse CheckSMIResponse(UInt16[] arrTerminalInData,
            byte responseLength, out byte[] responseData)
        {
            responseData = null;
            // Unpacks the eleven input words in the same little-endian order used when building
            // the request.
            byte[] tmpByteArray = new byte[22];
            for (int i = 0; i < 11; ++i)
            {
                tmpByteArray[i * 2] =
                    (byte)(arrTerminalInData[i] & 0xFF);
                tmpByteArray[(i * 2) + 1] =
                    (byte)((arrTerminalInData[i] & 0xFF00) >> 8);
            }

            // Only the standard format is checked; any other format is reported as ACK without
            // looking at the data.
            if (ResponseFormat == SMIResponseFormat.Standard)
            {
                if (responseLength == 1)
                {
                    // With a one-byte reply, bits 3 and 4 both set mean ACK and both clear mean
                    // NACK; a mixed pattern is rejected.
                    if ((tmpByteArray[0] & 0x18) == 0x18)
                        return SMISlaveResponse.ACK;

                    if ((tmpByteArray[0] & 0x18) == 0)
                        return SMISlaveResponse.NACK;

                    throw new InvalidSlaveResponseException();
                }

                // Replies of 2 to 8 bytes must start with 0xEF; the payload skips the first two
                // bytes, so length 5 yields 3 data bytes.
                if (responseLength >= 2 && responseLength <= 8)
                {
                    if (tmpByteArray[0] != 0xEF)
                        throw new InvalidSlaveResponseException();

                    responseData = new byte[responseLength - 2];

                    for (int i = 0; i < responseData.Length; i++)
                    {
                        responseData[i] = tmpByteArray[i + 2];
                    }

                    return SMISlaveResponse.STX;
                }
                throw new InvalidSlaveResponseException();
            }
            else
                return SMISlaveResponse.ACK;
        }
        #endregion
    }
}
