/*
 * Converts DALIFadeRate members to display labels and back, and gives each rate as a number of
 * steps per second. GetString and GetValue share fifteen labels, so each known rate round-trips
 * through text. GetStepsPreSec returns a more precise double than the label shows, for example
 * N089StepsPerSec reads "89.4 steps/s" but yields 89.449. The three methods use separate switches,
 * so a new rate must be added to all three.
 */
using AldeLio;

namespace AldeLio
{
    internal static class DALIFadeRateExtensions
    {
        /// <summary>
        /// The first four labels are whole numbers and the rest carry one decimal. The digits in a
        /// member name can differ from its label: N045StepsPerSec shows "44.7", N016StepsPerSec
        /// shows "15.8" and N003StepsPerSec shows "2.8".
        /// </summary>
        public static string GetString(this DALIFadeRate fadeRate)
        {
            switch (fadeRate)
            {
                case DALIFadeRate.N358StepsPerSec:
                    return "358 steps/s";

                case DALIFadeRate.N253StepsPerSec:
                    return "253 steps/s";

                case DALIFadeRate.N179StepsPerSec:
                    return "179 steps/s";

                case DALIFadeRate.N127StepsPerSec:
                    return "127 steps/s";

                // The fifth rate is the first with a decimal label, so GetValue must be given
                // "89.4 steps/s" and not "89 steps/s".
                case DALIFadeRate.N089StepsPerSec:
                    return "89.4 steps/s";

                case DALIFadeRate.N063StepsPerSec:
                    return "63.3 steps/s";

                case DALIFadeRate.N045StepsPerSec:
                    return "44.7 steps/s";

                case DALIFadeRate.N032StepsPerSec:
                    return "31.6 steps/s";

                case DALIFadeRate.N022StepsPerSec:
                    return "22.4 steps/s";

                case DALIFadeRate.N016StepsPerSec:
                    return "15.8 steps/s";

                case DALIFadeRate.N011StepsPerSec:
                    return "11.2 steps/s";

                case DALIFadeRate.N008StepsPerSec:
                    return "7.9 steps/s";

                case DALIFadeRate.N006StepsPerSec:
                    return "5.6 steps/s";

                case DALIFadeRate.N004StepsPerSec:
                    return "4.0 steps/s";

                case DALIFadeRate.N003StepsPerSec:
                    return "2.8 steps/s";

                // Unknown and any other value without a label end up here.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "89.449 steps/s", "89.4 steps / s" or "4 steps/s"
        /// (instead of "4.0 steps/s") return DALIFadeRate.Unknown, as does null.
        /// </summary>
        public static DALIFadeRate GetValue(string fadeRate)
        {
            switch (fadeRate)
            {
                case "358 steps/s":
                    return DALIFadeRate.N358StepsPerSec;

                case "253 steps/s":
                    return DALIFadeRate.N253StepsPerSec;

                case "179 steps/s":
                    return DALIFadeRate.N179StepsPerSec;

                case "127 steps/s":
                    return DALIFadeRate.N127StepsPerSec;

                case "89.4 steps/s":
                    return DALIFadeRate.N089StepsPerSec;

                case "63.3 steps/s":
                    return DALIFadeRate.N063StepsPerSec;

                case "44.7 steps/s":
                    return DALIFadeRate.N045StepsPerSec;

                case "31.6 steps/s":
                    return DALIFadeRate.N032StepsPerSec;

                case "22.4 steps/s":
                    return DALIFadeRate.N022StepsPerSec;

                case "15.8 steps/s":
                    return DALIFadeRate.N016StepsPerSec;

                case "11.2 steps/s":
                    return DALIFadeRate.N011StepsPerSec;

                case "7.9 steps/s":
                    return DALIFadeRate.N008StepsPerSec;

                case "5.6 steps/s":
                    return DALIFadeRate.N006StepsPerSec;

                case "4.0 steps/s":
                    return DALIFadeRate.N004StepsPerSec;

                case "2.8 steps/s":
                    return DALIFadeRate.N003StepsPerSec;

                default:
                    return DALIFadeRate.Unknown;
            }
        }

        /// <summary>
        /// Returns steps per second for a rate, or 0 when none applies. A null input returns 0 at
        /// once. A non-null value with no case, such as Unknown, leaves the switch and reaches the
        /// final return 0, so both cases give the same result.
        /// </summary>
        public static double GetStepsPreSec(DALIFadeRate? fadeRate)
        {
            if (!fadeRate.HasValue)
            {
                return 0;
            }
            else
            {
                switch (fadeRate)
                {
                    // Each value is about √2 times the next one down, for example 357.796 / 253.0
                    // ≈ 1.414 and 253.0 / 178.898 ≈ 1.414, so the rate halves every two steps.
                    case DALIFadeRate.N358StepsPerSec:
                        return 357.796;

                    case DALIFadeRate.N253StepsPerSec:
                        return 253.0;

                    case DALIFadeRate.N179StepsPerSec:
                        return 178.898;

                    case DALIFadeRate.N127StepsPerSec:
                        return 126.5;

                    case DALIFadeRate.N089StepsPerSec:
                        return 89.449;

                    case DALIFadeRate.N063StepsPerSec:
                        return 63.25;

                    case DALIFadeRate.N045StepsPerSec:
                        return 44.725;

                    case DALIFadeRate.N032StepsPerSec:
                        return 31.625;

                    case DALIFadeRate.N022StepsPerSec:
                        return 22.362;

                    case DALIFadeRate.N016StepsPerSec:
                        return 15.813;

                    case DALIFadeRate.N011StepsPerSec:
                        return 11.181;

                    case DALIFadeRate.N008StepsPerSec:
                        return 7.906;

                    case DALIFadeRate.N006StepsPerSec:
                        return 5.591;

                    case DALIFadeRate.N004StepsPerSec:
                        return 3.953;

                    case DALIFadeRate.N003StepsPerSec:
                        return 2.795;
                }
            }
            // Reached only by non-null rates that match no case above.
            return 0;

        }
    }
}
