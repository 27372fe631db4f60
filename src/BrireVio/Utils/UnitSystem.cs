/*
 * Unit systems; Metric is value 0, so it is the default.
 */
namespace BrireVio.Utils
{
    public enum UnitSystem
    {
        Metric,
        Imperial
    }
}
