/*
 * Maps DALIExtendedFadeTimeBase members Base01 to Base16 to the decimal strings "1" to "16" and
 * back. GetString and GetValue share the same sixteen literals, so each of those members
 * round-trips, for example Base07 gives "7" and "7" gives Base07 again. Values outside that range
 * travel as "Unknown" and DALIExtendedFadeTimeBase.Unknown.
 */
using AldeLio;

namespace AldeLio
{
    internal static class DALIExtendedFadeTimeBaseExtensions
    {
        /// <summary>
        /// The number is written without a leading zero, so Base01 becomes "1" and not "01", which
        /// is the form GetValue expects back.
        /// </summary>
        public static string GetString(this DALIExtendedFadeTimeBase extendedFadeTimeBase)
        {
            switch (extendedFadeTimeBase)
            {
                case DALIExtendedFadeTimeBase.Base01:
                    return "1";

                case DALIExtendedFadeTimeBase.Base02:
                    return "2";

                case DALIExtendedFadeTimeBase.Base03:
                    return "3";

                case DALIExtendedFadeTimeBase.Base04:
                    return "4";

                case DALIExtendedFadeTimeBase.Base05:
                    return "5";

                case DALIExtendedFadeTimeBase.Base06:
                    return "6";

                case DALIExtendedFadeTimeBase.Base07:
                    return "7";

                case DALIExtendedFadeTimeBase.Base08:
                    return "8";

                case DALIExtendedFadeTimeBase.Base09:
                    return "9";

                case DALIExtendedFadeTimeBase.Base10:
                    return "10";

                case DALIExtendedFadeTimeBase.Base11:
                    return "11";

                case DALIExtendedFadeTimeBase.Base12:
                    return "12";

                case DALIExtendedFadeTimeBase.Base13:
                    return "13";

                case DALIExtendedFadeTimeBase.Base14:
                    return "14";

                case DALIExtendedFadeTimeBase.Base15:
                    return "15";

                case DALIExtendedFadeTimeBase.Base16:
                    return "16";

                // Covers Unknown and any other value; the "Unknown" text is not one of the sixteen
                // literals, so GetValue turns it into DALIExtendedFadeTimeBase.Unknown through its
                // own default.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "07", " 7", "7 " and "17" are not recognised. Like
        /// null, they fall to the default.
        /// </summary>
        public static DALIExtendedFadeTimeBase GetValue(string extendedFadeTimeBase)
        {
            switch (extendedFadeTimeBase)
            {
                case "1":
                    return DALIExtendedFadeTimeBase.Base01;

                case "2":
                    return DALIExtendedFadeTimeBase.Base02;

                case "3":
                    return DALIExtendedFadeTimeBase.Base03;

                case "4":
                    return DALIExtendedFadeTimeBase.Base04;

                case "5":
                    return DALIExtendedFadeTimeBase.Base05;

                case "6":
                    return DALIExtendedFadeTimeBase.Base06;

                case "7":
                    return DALIExtendedFadeTimeBase.Base07;

                case "8":
                    return DALIExtendedFadeTimeBase.Base08;

                case "9":
                    return DALIExtendedFadeTimeBase.Base09;

                case "10":
                    return DALIExtendedFadeTimeBase.Base10;

                case "11":
                    return DALIExtendedFadeTimeBase.Base11;

                case "12":
                    return DALIExtendedFadeTimeBase.Base12;

                case "13":
                    return DALIExtendedFadeTimeBase.Base13;

                case "14":
                    return DALIExtendedFadeTimeBase.Base14;

                case "15":
                    return DALIExtendedFadeTimeBase.Base15;

                case "16":
                    return DALIExtendedFadeTimeBase.Base16;

                // Reached for null, empty or unmatched text, so callers get
                // DALIExtendedFadeTimeBase.Unknown rather than an exception.
                default:
                    return DALIExtendedFadeTimeBase.Unknown;
            }
        }
    }
}
