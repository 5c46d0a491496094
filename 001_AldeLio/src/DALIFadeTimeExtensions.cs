/*
 * Converts DALIFadeTime members to fixed-width text labels and back. Labels under ten seconds
 * start with a space, so every timed label is six characters wide, for example " 0.7 s" and "11.3
 * s", and they line up in a column. GetValue compares against the same padded literals, so each of
 * the sixteen known members round-trips, while unknown members and unmatched strings map to
 * "Unknown" and DALIFadeTime.Unknown.
 */
using AldeLio;

namespace AldeLio
{
    internal static class DALIFadeTimeExtensions
    {
        public static string GetString(this DALIFadeTime fadeTime)
        {
            switch (fadeTime)
            {
                case DALIFadeTime.Disabled:
                    return "Disabled";

                // The leading space is part of the label. GetValue("0.7 s") without it does not
                // match and returns DALIFadeTime.Unknown.
                case DALIFadeTime.T00700ms:
                    return " 0.7 s";

                case DALIFadeTime.T01000ms:
                    return " 1.0 s";

                case DALIFadeTime.T01400ms:
                    return " 1.4 s";

                case DALIFadeTime.T02000ms:
                    return " 2.0 s";

                case DALIFadeTime.T02800ms:
                    return " 2.8 s";

                case DALIFadeTime.T04000ms:
                    return " 4.0 s";

                case DALIFadeTime.T05700ms:
                    return " 5.7 s";

                case DALIFadeTime.T08000ms:
                    return " 8.0 s";

                // From here the labels have two integer digits and no padding. Each time is about
                // √2 times the one before, so the time doubles every two steps, for example 16.0
                // s, 22.6 s, 32.0 s.
                case DALIFadeTime.T11300ms:
                    return "11.3 s";

                case DALIFadeTime.T16000ms:
                    return "16.0 s";

                case DALIFadeTime.T22600ms:
                    return "22.6 s";

                case DALIFadeTime.T32000ms:
                    return "32.0 s";

                case DALIFadeTime.T45300ms:
                    return "45.3 s";

                case DALIFadeTime.T64000ms:
                    return "64.0 s";

                case DALIFadeTime.T90500ms:
                    return "90.5 s";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Inverse of GetString. Input must match a label exactly, including any leading space and
        /// the single space before "s". Null, trimmed or reformatted text returns
        /// DALIFadeTime.Unknown.
        /// </summary>
        public static DALIFadeTime GetValue(string fadeRate)
        {
            switch (fadeRate)
            {
                case "Disabled":
                    return DALIFadeTime.Disabled;

                case " 0.7 s":
                    return DALIFadeTime.T00700ms;

                case " 1.0 s":
                    return DALIFadeTime.T01000ms;

                case " 1.4 s":
                    return DALIFadeTime.T01400ms;

                case " 2.0 s":
                    return DALIFadeTime.T02000ms;

                case " 2.8 s":
                    return DALIFadeTime.T02800ms;

                case " 4.0 s":
                    return DALIFadeTime.T04000ms;

                case " 5.7 s":
                    return DALIFadeTime.T05700ms;

                case " 8.0 s":
                    return DALIFadeTime.T08000ms;

                case "11.3 s":
                    return DALIFadeTime.T11300ms;

                case "16.0 s":
                    return DALIFadeTime.T16000ms;

                case "22.6 s":
                    return DALIFadeTime.T22600ms;

                case "32.0 s":
                    return DALIFadeTime.T32000ms;

                case "45.3 s":
                    return DALIFadeTime.T45300ms;

                case "64.0 s":
                    return DALIFadeTime.T64000ms;

                case "90.5 s":
                    return DALIFadeTime.T90500ms;

                // Reached for null and for any unmatched text, so parsing never throws.
                default:
                    return DALIFadeTime.Unknown;
            }
        }
    }
}
