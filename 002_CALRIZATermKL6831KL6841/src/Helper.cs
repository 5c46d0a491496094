using System;

namespace CALRIZATermKL6831KL6841
{
    public static class Helper
    {
        /// <summary>
        /// Sets or removes a specific value of a bit.
        /// </summary>
        /// <param name="b">The byte whose bit is to be set or removed.</param>
        /// <param name="bitNumber">The bit number (0...7).</param>
        /// <param name="value">The value (true: set the bit; false: remove the bit).</param>
        /// <returns>The manipulated byte.</returns>
        public static byte SetBitValue(byte b, int bitNumber, bool value)
        {
            if (bitNumber < 0 && bitNumber > 7)
            {
                throw new InvalidOperationException("Invalid value for bitNumber (0...7).");
            }

            // Example: bitNumber 3 gives mask 0x08, so 0x01 becomes 0x09 when set, and 0x0F
            // becomes 0x07 when removed.
            if (value == true)
                return (byte)(b | (byte)(1 << bitNumber));
            else
                return (byte)(b & ~(byte)(1 << bitNumber));
        }
    }
}
