/*
 * Static extension and conversion helpers that turn raw lighting values into display strings and
 * parse address lists. TimeSpans become compact unit strings, byte light levels map onto a
 * logarithmic percent scale, and kelvin and mirek are converted as reciprocals of one million. The
 * reserved values 255 and 0xFFFF are shown as MASK. CreateAddressList turns user text into a list
 * of bytes or null. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
namespace AldeLio
{
    internal static class Helper
    {
        internal static string ToReadableString(this TimeSpan span)
        {
            // Each unit is tested on Duration() and left out when it is zero. Every part ends in
            // ", " except seconds, which end in a space before ms. Example: 1 h 5 s gives "1 h, 5
            // s " and, after Trim, "1 h, 5 s".
            string formatted = string.Format(
                "{0}{1}{2}{3}{4}",
                span.Duration().Days > 0 ? string.Format("{0:0} d, ", span.Days) : string.Empty,
                span.Duration().Hours > 0 ? string.Format("{0:0} h, ", span.Hours) : string.Empty,
                span.Duration().Minutes > 0 ? string.Format("{0:0} min, ", span.Minutes) : string.Empty,
                span.Duration().Seconds > 0 ? string.Format("{0:0} s ", span.Seconds) : string.Empty,
                span.Duration().Milliseconds > 0 ? string.Format("{0:0} ms", span.Milliseconds) : string.Empty
                );
            // Drops the trailing separator when minutes or a larger unit is the last part, e.g. "2
            // min, " becomes "2 min".
            if (formatted.EndsWith(", ")) { formatted = formatted.Substring(0, formatted.Length - 2); }
            // A zero span yields no parts at all, so it is shown as "0 s".
            if (string.IsNullOrEmpty(formatted)) { formatted = "0 s"; }
            return formatted.Trim();
        }

        internal static string ToLightLevelPercent(byte lightLevel)
        {
            string formattedLightlevel;
            if ((lightLevel >= 1) && (lightLevel <= 254))
            {
                // Levels 1 to 254 lie on a base-10 curve: level 1 gives 10^-1 = 0.1 % and level
                // 254 gives 10^(253/84.33 - 1) = 10^2 = 100 %.
                double lightLevelPercent = Math.Pow(10, (((double)lightLevel - 1) / 84.33333333333333) - 1);
                // Lower levels get more decimals because their percents are small and close
                // together.
                if (lightLevel < 100) { formattedLightlevel = string.Format("{0:0.0##} %", lightLevelPercent); }
                else if (lightLevel < 200) { formattedLightlevel = string.Format("{0:0.0#} %", lightLevelPercent); }
                else { formattedLightlevel = string.Format("{0:0.0} %", lightLevelPercent); }
            }
            else if (lightLevel == 0) { formattedLightlevel = string.Format("{0:0.0} %", (byte)0); }
            else if (lightLevel == 255) { formattedLightlevel = "MASK"; }
            else { formattedLightlevel = string.Empty; }

            return formattedLightlevel;
        }
        internal static string ToKelvinString(UInt16 mirek)
        {
            string formattedKelvin;
            // Kelvin is one million divided by mirek, e.g. 250 mirek gives "4000.0 K".
            if ((mirek >= 1) && (mirek <= 0xFFFE)) { formattedKelvin = string.Format("{0:0.0} K", 1000000.0 / mirek); }
            else if (mirek == 0xFFFF) { formattedKelvin = "MASK"; }
            else if (mirek == 0) { formattedKelvin = string.Format("{0:0.0} K", 0.0); }
            else { formattedKelvin = string.Empty; }

            return formattedKelvin;
        }

        internal static string ToMirekString(uint kelvin)
        {
            string formattedMirek;
            // Below 16 K the reciprocal would exceed a UInt16 (1000000/15 is about 66667), so it
            // is clamped to 65535. From 16 K (62500 mirek) the division fits.
            if ((kelvin >= 0) && (kelvin <= 0xF)) { formattedMirek = "65535 mirek"; }
            else if ((kelvin >= 0x10) && (kelvin <= 999999)) { formattedMirek = string.Format("{0:0.0} mirek", 1000000.0 / kelvin); }
            else if (kelvin == 1000000) { formattedMirek = "1 mirek"; }
            else if (kelvin >= 1000001) { formattedMirek = "0 mirek"; }
            else { formattedMirek = string.Empty; }

            return formattedMirek;
        }

        internal static UInt16 ToMirek(uint kelvin)
        {
            UInt16 mirek;
            if ((kelvin >= 0) && (kelvin <= 0xF)) { mirek = 0xFFFF; }
            else if ((kelvin >= 0x10) && (kelvin <= 999999)) { mirek = (UInt16)(1000000.0 / kelvin); }
            else if (kelvin == 1000000) { mirek = 1; }
            else { mirek = 0; }

            return mirek;
        }

        /// <summary>
        /// Parses tokens split on ',' or ';' into addresses from 0 to maxAddr, kept in input order
        /// with duplicates. Each token is either a single address or a "start-end" range, so
        /// "1,3-5" gives 1, 3, 4, 5. Any token that fails makes the whole result null, including
        /// the empty token produced by an empty string or a doubled separator.
        /// </summary>
        internal static List<byte> CreateAddressList(string addressString, byte maxAddr)
        {
            List<byte> addressList = new List<byte>();
            string[] blockList = addressString.Split(new char[] { ',', ';' });
            bool operationError = false;

            foreach (string item in blockList)
            {
                byte address;
                if (byte.TryParse(item, out address) == true)
                {
                    if ((address >= 0x00) && (address <= maxAddr))
                    {
                        addressList.Add(address);
                    }
                    else { operationError = true; break; }
                }
                else if ((item.Split(new char[] { '-' })).Length == 2)
                {
                    // A range needs exactly one '-'. Both ends must parse and lie within maxAddr.
                    string[] rangeBorderList = item.Split(new char[] { '-' });
                    byte addrStart, addrEnd;
                    if (byte.TryParse(rangeBorderList[0], out addrStart) == true)
                    {
                        if (addrStart < 0 || addrStart > maxAddr) { operationError = true; break; }
                    }
                    else { operationError = true; break; }
                    if (byte.TryParse(rangeBorderList[1], out addrEnd) == true)
                    {
                        if (addrEnd < 0 || addrEnd > maxAddr) { operationError = true; break; }
                    }
                    else { operationError = true; break; }
                    // A reversed range such as "5-3" is rejected rather than swapped.
                    if (addrStart > addrEnd) { operationError = true; break; }
                    // An int counter lets the loop end at 255. A byte counter would wrap to 0 and
                    // never exceed addrEnd.
                    for (int rangeAddress = addrStart; rangeAddress <= addrEnd; rangeAddress++)
                    {
                        addressList.Add((byte)rangeAddress);
                    }
                }
                else { operationError = true; break; }
            }

            // Discards partial results, so callers get either the complete list or null.
            if (operationError == true) { addressList = null; }

            return addressList;
        }
    }
}
