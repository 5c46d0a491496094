/*
 * Converts DALIFastFadeTime members to millisecond labels and back. The mapping is many-to-one:
 * several members share a label, and GetValue returns only the unsuffixed member for each label. A
 * round trip therefore normalises, for example T100ms_3 gives "100 ms", which gives T100ms. Code
 * comparing members should not expect the original suffixed value after passing through text.
 */
using AldeLio;

namespace AldeLio
{
    internal static class DALIFastFadeTimeExtensions
    {
        public static string GetString(this DALIFastFadeTime fastFadeTime)
        {
            switch (fastFadeTime)
            {
                case DALIFastFadeTime.Disabled:
                    return "Disabled";

                // Five members share "100 ms". Only T100ms comes back from GetValue.
                case DALIFastFadeTime.T100ms_1:
                case DALIFastFadeTime.T100ms_2:
                case DALIFastFadeTime.T100ms_3:
                case DALIFastFadeTime.T100ms:
                case DALIFastFadeTime.T100ms_5:
                    return "100 ms";

                // Each group from 200 ms to 600 ms has four members, with the unsuffixed one third
                // in the list.
                case DALIFastFadeTime.T200ms_6:
                case DALIFastFadeTime.T200ms_7:
                case DALIFastFadeTime.T200ms:
                case DALIFastFadeTime.T200ms_9:
                    return "200 ms";

                case DALIFastFadeTime.T300ms_10:
                case DALIFastFadeTime.T300ms_11:
                case DALIFastFadeTime.T300ms:
                case DALIFastFadeTime.T300ms_13:
                    return "300 ms";

                case DALIFastFadeTime.T400ms_14:
                case DALIFastFadeTime.T400ms_15:
                case DALIFastFadeTime.T400ms:
                case DALIFastFadeTime.T400ms_17:
                    return "400 ms";

                case DALIFastFadeTime.T500ms_18:
                case DALIFastFadeTime.T500ms_19:
                case DALIFastFadeTime.T500ms:
                case DALIFastFadeTime.T500ms_21:
                    return "500 ms";

                case DALIFastFadeTime.T600ms_22:
                case DALIFastFadeTime.T600ms_23:
                case DALIFastFadeTime.T600ms:
                case DALIFastFadeTime.T600ms_25:
                    return "600 ms";

                // Only two members share "700 ms", and T700ms is the one GetValue returns.
                case DALIFastFadeTime.T700ms_26:
                case DALIFastFadeTime.T700ms:
                    return "700 ms";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Accepts only "Disabled" and the seven exact "N00 ms" labels, with a space and lower
        /// case. Null or any other text yields DALIFastFadeTime.Unknown.
        /// </summary>
        public static DALIFastFadeTime GetValue(string fastFadeTime)
        {
            switch (fastFadeTime)
            {
                case "Disabled":
                    return DALIFastFadeTime.Disabled;

                case "100 ms":
                    return DALIFastFadeTime.T100ms;

                case "200 ms":
                    return DALIFastFadeTime.T200ms;

                case "300 ms":
                    return DALIFastFadeTime.T300ms;

                case "400 ms":
                    return DALIFastFadeTime.T400ms;

                case "500 ms":
                    return DALIFastFadeTime.T500ms;

                case "600 ms":
                    return DALIFastFadeTime.T600ms;

                case "700 ms":
                    return DALIFastFadeTime.T700ms;

                default:
                    return DALIFastFadeTime.Unknown;
            }
        }
    }
}
