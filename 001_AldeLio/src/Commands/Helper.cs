using System;
using BKDCCOMLib;

namespace AldeLio.Commands
{
    /// <summary>
    /// Access to the KL6821 process image: status and control word, two input and two output words.
    /// A variable whose bit offset is nonzero starts mid-word and is rebuilt from the word after it.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Number of data words of the DALI terminal.
        /// </summary>
        private const int DataWords = 2;

        internal static UInt16 ReadStatusWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            return ReadWords(terminalInfo.StatusVariableInfo, deviceCommunicationInterface, 1)[0];
        }

        internal static UInt16 ReadControlWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            return ReadWords(terminalInfo.ControlVariableInfo, deviceCommunicationInterface, 1)[0];
        }

        internal static void WriteControlWord(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface, UInt16 data)
        {
            WriteWords(terminalInfo.ControlVariableInfo, deviceCommunicationInterface, new UInt16[] { data });
        }

        internal static UInt16[] ReadInputData(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
        {
            return ReadWords(terminalInfo.InputVariableInfo, deviceCommunicationInterface, DataWords);
        }

        /// <summary>
        /// Writes the two output words; data must hold at least two entries.
        /// </summary>
        internal static void WriteOutputData(Terminal.TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface, UInt16[] data)
        {
            WriteWords(terminalInfo.OutputVariableInfo, deviceCommunicationInterface, data);
        }

        private static UInt16[] ReadWords(Terminal.ChannelVariableInfo info, BkDevice deviceCommunicationInterface, int count)
        {
            // The unaligned case needs one device word more: word n gives its high byte, word n+1 its low byte.
            int deviceWords = (info.OffsetBit == 0) ? count : count + 1;
            short[] data = new short[deviceWords];
            for (int currentWord = 0; currentWord < deviceWords; currentWord++)
            {
                deviceCommunicationInterface.RegSyncReadReq(0, info.Table, info.OffsetWord + currentWord, 1, ref data[currentWord]);
            }

            UInt16[] result = new UInt16[count];
            for (int currentWord = 0; currentWord < count; currentWord++)
            {
                result[currentWord] = (info.OffsetBit == 0)
                    ? (UInt16)data[currentWord]
                    : (UInt16)(((UInt16)data[currentWord] >> 8) | ((UInt16)data[currentWord + 1] << 8));
            }

            return result;
        }

        private static void WriteWords(Terminal.ChannelVariableInfo info, BkDevice deviceCommunicationInterface, UInt16[] values)
        {
            int count = (values.Length == 1) ? 1 : DataWords;
            short[] data = new short[(info.OffsetBit == 0) ? count : count + 1];

            if (info.OffsetBit == 0)
            {
                for (int currentWord = 0; currentWord < count; currentWord++)
                {
                    data[currentWord] = (short)values[currentWord];
                }
            }
            else // read the words first, so the bytes outside the variable are written back unchanged
            {
                for (int currentWord = 0; currentWord < data.Length; currentWord++)
                {
                    deviceCommunicationInterface.RegSyncReadReq(0, info.Table, info.OffsetWord + currentWord, 1, ref data[currentWord]);
                }
                data[0] = (short)((data[0] & 0x00FF) | (values[0] << 8));
                for (int currentWord = 1; currentWord < count; currentWord++)
                {
                    data[currentWord] = (short)((values[currentWord - 1] >> 8) | (values[currentWord] << 8));
                }
                data[count] = (short)((data[count] & 0xFF00) | (values[count - 1] >> 8));
            }

            for (int currentWord = 0; currentWord < data.Length; currentWord++)
            {
                deviceCommunicationInterface.RegSyncWriteReq(0, info.Table, info.OffsetWord + currentWord, 1, ref data[currentWord]);
            }
        }
    }
}
