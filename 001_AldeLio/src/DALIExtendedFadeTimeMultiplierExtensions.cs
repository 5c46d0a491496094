/*
 * Converts DALIExtendedFadeTimeMultiplier members to unit labels and back, using the same five
 * literals in both directions so each known member round-trips. Unrecognised members give
 * "Unknown", and unrecognised strings give DALIExtendedFadeTimeMultiplier.Unknown.
 */
using AldeLio;

namespace AldeLio
{
    internal static class DALIExtendedFadeTimeMultiplierExtensions
    {
        public static string GetString(this DALIExtendedFadeTimeMultiplier extendedFadeTimeBase)
        {
            switch (extendedFadeTimeBase)
            {
                case DALIExtendedFadeTimeMultiplier.Disabled:
                    return "Disabled";

                // Labels put a space between the number and the unit, as in "100 ms". GetValue
                // needs that exact spacing and case, so "100ms" or "1 S" map to Unknown.
                case DALIExtendedFadeTimeMultiplier.Multiplier100ms:
                    return "100 ms";

                case DALIExtendedFadeTimeMultiplier.Multiplier1s:
                    return "1 s";

                case DALIExtendedFadeTimeMultiplier.Multiplier10s:
                    return "10 s";

                case DALIExtendedFadeTimeMultiplier.Multiplier1min:
                    return "1 min";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Inverse of GetString. Null or any text not equal to one of the five labels returns
        /// DALIExtendedFadeTimeMultiplier.Unknown instead of throwing.
        /// </summary>
        public static DALIExtendedFadeTimeMultiplier GetValue(string extendedFadeTimeBase)
        {
            switch (extendedFadeTimeBase)
            {
                case "Disabled":
                    return DALIExtendedFadeTimeMultiplier.Disabled;

                case "100 ms":
                    return DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                case "1 s":
                    return DALIExtendedFadeTimeMultiplier.Multiplier1s;

                case "10 s":
                    return DALIExtendedFadeTimeMultiplier.Multiplier10s;

                case "1 min":
                    return DALIExtendedFadeTimeMultiplier.Multiplier1min;

                default:
                    return DALIExtendedFadeTimeMultiplier.Unknown;
            }
        }
    }
}
