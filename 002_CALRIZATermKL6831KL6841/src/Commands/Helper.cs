/*
 * Moves the terminal's status word, control word and eleven-word input and output process images
 * between the program and the device's register tables, with one single-word VbRegSyncReadReq or
 * VbRegSyncWriteReq call per word. Each method takes the table and word offset from the matching
 * variable info in TerminalInfo and branches on OffsetBit. Zero means the value starts on a word
 * boundary and maps word for word. Any other value is handled as a value starting at the high byte
 * of its first word, so one extra word is read and bytes are stitched across word boundaries. In
 * that case writes read the words first, so the bytes outside the value are kept.
 */
using System;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
   internal static class Helper
    {
        /// <summary>
        /// Returns the 16-bit status value; the int buffer has two slots so the unaligned branch
        /// can read both words.
        /// </summary>
        internal static UInt16 ReadStatusWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            int[] data = new int[2];
            UInt16 status = 0;

            if (terminalInfo.StatusVariableInfo.OffsetBit == 0) 
            {
                deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.StatusVariableInfo.Table, terminalInfo.StatusVariableInfo.OffsetWord, 1, ref data[0]);
                status = (UInt16)data[0];
            }
            else // data is not aligned on a word boundary, need to read 2 words and shift
            {

                // Read 2 words and combine the high byte of the first one with the low byte of the second one
                for (int currentWord = 0; currentWord <= 1; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.StatusVariableInfo.Table, (UInt16)(terminalInfo.StatusVariableInfo.OffsetWord + currentWord), 1, ref data[currentWord]);
                }

                // Example: words 0x12AB and 0x34CD give 0x12 from the first word's high byte plus
                // 0xCD00 from the second word's low byte, so status is 0xCD12; the UInt16 cast
                // drops any bits shifted above 16.
                status = (UInt16)(data[0] >> 8);
                status |= (UInt16)(data[1] << 8);
            }

            return status;
        }
        /// <summary>
        /// Same algorithm as ReadStatusWord, but on the control variable's table and offset;
        /// RandomAddressing uses the result as the base for setting and clearing single bits.
        /// </summary>
        internal static UInt16 ReadControlWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            int[] data = new int[2];
            UInt16 status = 0;

            if (terminalInfo.ControlVariableInfo.OffsetBit == 0)
            {
                deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.ControlVariableInfo.Table, terminalInfo.ControlVariableInfo.OffsetWord, 1, ref data[0]);
                status = (UInt16)data[0];
            }
            else // data is not aligned on a word boundary, need to read 2 words and shift
            {

                // Read 2 words and combine the high byte of the first one with the low byte of the second one
                for (int currentWord = 0; currentWord <= 1; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.ControlVariableInfo.Table, (UInt16)(terminalInfo.ControlVariableInfo.OffsetWord + currentWord), 1, ref data[currentWord]);
                }

                status = (UInt16)(data[0] >> 8);
                status |= (UInt16)(data[1] << 8);
            }

            return status;
        }
        /// <summary>
        /// Writes a 16-bit control value. In the unaligned case this is a read-modify-write of two
        /// words, which must be read first so their bytes outside the control value are written
        /// back unchanged.
        /// </summary>
        internal static void WriteControlWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface, UInt16 data)
        {
            int[] hvalue = new int[2];
            
            if (terminalInfo.ControlVariableInfo.OffsetBit == 0)
            {
                hvalue[0] = data;
                deviceCommunicationInterface.VbRegSyncWriteReq(0, terminalInfo.ControlVariableInfo.Table, terminalInfo.ControlVariableInfo.OffsetWord, 1, ref hvalue[0]);
            }
            else // data is not align on a word boundary need to read 2 word and combine to generate the 2 words to write
            {

                // Read 2 words 
                for (int currentWord = 0; currentWord <= 1; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.ControlVariableInfo.Table, (UInt16)(terminalInfo.ControlVariableInfo.OffsetWord + currentWord), 1, ref hvalue[currentWord]);
                }
                // Keeps the first word's low byte and puts the value's low byte in its high byte.
                // Example: value 0xCD12 with words 0x00AB and 0x3400 gives 0x12AB and 0x34CD,
                // which ReadControlWord reads back as 0xCD12.
                hvalue[0] = ((hvalue[0] & 0x00FF) | (data << 8)) & 0xFFFF;
                // Keeps the second word's high byte and puts the value's high byte in its low
                // byte; the 0xFFFF masks hold each result to 16 bits after int promotion.
                hvalue[1] = ((hvalue[1] & 0xFF00) | (data >> 8)) & 0xFFFF;
                for (int currentWord = 0; currentWord <= 1; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncWriteReq(0, terminalInfo.ControlVariableInfo.Table, (UInt16)(terminalInfo.ControlVariableInfo.OffsetWord + currentWord), 1, ref hvalue[currentWord]);
                }
                

            }
        }
        /// <summary>
        /// Returns eleven 16-bit input words; the twelve-slot buffer exists for the unaligned case,
        /// which needs one word beyond the eleven.
        /// </summary>
        internal static UInt16[] ReadInputData(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            int[] data = new int[12]; 
            UInt16[] InputData = new UInt16[11];
            
            if (terminalInfo.InputVariableInfo.OffsetBit == 0)
            {
                // Aligned case: eleven reads, with each word copied straight into the result.
                for (int currentWord = 0; currentWord <= 10; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.InputVariableInfo.Table, (UInt16)(terminalInfo.InputVariableInfo.OffsetWord + currentWord), 1, ref data[currentWord]);
                    InputData[currentWord] = (UInt16)data[currentWord];
                }
            }
            else // data is not aligned on a word boundary, need to read 12 words and shift
            {

                // Read 12 words and combine the high byte of each word with the low byte of the next one
                for (int currentWord = 0; currentWord <= 11; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.InputVariableInfo.Table, (UInt16)(terminalInfo.InputVariableInfo.OffsetWord + currentWord), 1, ref data[currentWord]);
                }

                // Each result word i takes its low byte from the high byte of read word i and its
                // high byte from the low byte of word i+1, so the last read word contributes only
                // its low byte.
                InputData[0] = (UInt16)((data[0] >> 8));
                InputData[0] = (UInt16)(InputData[0] | (data[1] << 8));

                InputData[1] = (UInt16)((data[1] >> 8));
                InputData[1] = (UInt16)(InputData[1] | (data[2] << 8));

                InputData[2] = (UInt16)((data[2] >> 8));
                InputData[2] = (UInt16)(InputData[2] | (data[3] << 8));

                InputData[3] = (UInt16)((data[3] >> 8));
                InputData[3] = (UInt16)(InputData[3] | (data[4] << 8));

                InputData[4] = (UInt16)((data[4] >> 8));
                InputData[4] = (UInt16)(InputData[4] | (data[5] << 8));

                InputData[5] = (UInt16)((data[5] >> 8));
                InputData[5] = (UInt16)(InputData[5] | (data[6] << 8));

                InputData[6] = (UInt16)((data[6] >> 8));
                InputData[6] = (UInt16)(InputData[6] | (data[7] << 8));

                InputData[7] = (UInt16)((data[7] >> 8));
                InputData[7] = (UInt16)(InputData[7] | (data[8] << 8));

                InputData[8] = (UInt16)((data[8] >> 8));
                InputData[8] = (UInt16)(InputData[8] | (data[9] << 8));

                InputData[9] = (UInt16)((data[9] >> 8));
                InputData[9] = (UInt16)(InputData[9] | (data[10] << 8));

                InputData[10] = (UInt16)((data[10] >> 8));
                InputData[10] = (UInt16)(InputData[10] | (data[11] << 8));
            }

            return InputData;
        }
        /// <summary>
        /// Writes eleven output words from data, which must hold at least eleven elements or the
        /// indexing throws; any extra elements are ignored.
        /// </summary>
        internal static void WriteOutputData(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface, UInt16[] data)
        {
            int[] hvalue = new int[12];
            
            if (terminalInfo.OutputVariableInfo.OffsetBit == 0)
            {
                // Aligned case: the eleven values are copied into the int buffer and then written
                // one word per call.
                for (int currentWord = 0; currentWord <= 10; currentWord++)
                {
                    hvalue[currentWord] = data[currentWord];
                }
                for (int currentWord = 0; currentWord <= 10; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncWriteReq(0, terminalInfo.OutputVariableInfo.Table, (UInt16)(terminalInfo.OutputVariableInfo.OffsetWord + currentWord), 1, ref hvalue[currentWord]);
                }
            }
            else // data is not align on a word boundary need to read 12 words and combine to generate the 12 words to write
            {

                // Read 12 words 
                for (int currentWord = 0; currentWord <= 11; currentWord++)
                {
                    // The unaligned case reads all twelve words, but only the first word's low
                    // byte and the last word's high byte survive into what is written back.
                    deviceCommunicationInterface.VbRegSyncReadReq(0, terminalInfo.OutputVariableInfo.Table, (UInt16)(terminalInfo.OutputVariableInfo.OffsetWord + currentWord), 1, ref hvalue[currentWord]);
                }
                hvalue[0] = ((hvalue[0] & 0x00FF) | (data[0] << 8)) & 0xFFFF;
                // Middle words are built entirely from data: each takes the high byte of data[i-1]
                // as its low byte and the low byte of data[i] as its high byte. Example:
                // data[0]=0x1122 and data[1]=0x3344 give hvalue[1]=0x4411.
                hvalue[1] = ((data[0] >> 8) | (data[1] << 8)) & 0xFFFF;
                hvalue[2] = ((data[1] >> 8) | (data[2] << 8)) & 0xFFFF;
                hvalue[3] = ((data[2] >> 8) | (data[3] << 8)) & 0xFFFF;
                hvalue[4] = ((data[3] >> 8) | (data[4] << 8)) & 0xFFFF;
                hvalue[5] = ((data[4] >> 8) | (data[5] << 8)) & 0xFFFF;
                hvalue[6] = ((data[5] >> 8) | (data[6] << 8)) & 0xFFFF;
                hvalue[7] = ((data[6] >> 8) | (data[7] << 8)) & 0xFFFF;
                hvalue[8] = ((data[7] >> 8) | (data[8] << 8)) & 0xFFFF;
                hvalue[9] = ((data[8] >> 8) | (data[9] << 8)) & 0xFFFF;
                hvalue[10] = ((data[9] >> 8) | (data[10] << 8)) & 0xFFFF;
                // The twelfth word keeps its own high byte and takes the high byte of data[10] as
                // its low byte.
                hvalue[11] = ((hvalue[11] & 0xFF00) | (data[10] >> 8)) & 0xFFFF;
                // All twelve words are written back, including the two end words that are only
                // partly preserved.
                for (int currentWord = 0; currentWord <= 11; currentWord++)
                {
                    deviceCommunicationInterface.VbRegSyncWriteReq(0, terminalInfo.OutputVariableInfo.Table, (UInt16)(terminalInfo.OutputVariableInfo.OffsetWord + currentWord), 1, ref hvalue[currentWord]);
                }
            }
        }
    }
}
