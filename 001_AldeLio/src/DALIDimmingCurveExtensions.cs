/*
 * Converts DALIDimmingCurve values to display strings and back, with both directions using the
 * same two literals, so Standard and Linear round-trip. Any other enum value becomes "Unknown".
 * Any other string, including null or a different letter case such as "linear", becomes
 * DALIDimmingCurve.Unknown.
 */
namespace AldeLio
{
    internal static class DALIDimmingCurveExtensions
    {
        public static string GetString(this DALIDimmingCurve dimmingCurve)
        {
            switch (dimmingCurve)
            {
                case DALIDimmingCurve.Standard:
                    return "Standard";

                case DALIDimmingCurve.Linear:
                    return "Linear";

                default:
                    return "Unknown";
            }
        }

        public static DALIDimmingCurve GetValue(string dimmingCurve)
        {
            switch (dimmingCurve)
            {
                case "Standard":
                    return DALIDimmingCurve.Standard;

                case "Linear":
                    return DALIDimmingCurve.Linear;

                default:
                    return DALIDimmingCurve.Unknown;
            }
        }
    }
}
