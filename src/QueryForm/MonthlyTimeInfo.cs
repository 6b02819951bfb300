/*
 * Pairs an amount, timeValue, with its unit, hours or days.
 */
namespace QueryForm
{
    public class MonthlyTimeInfo
    {
        public enum eTimeType
        {
            Hour,
            Day,
        }

        public eTimeType timeType;
        public int timeValue;
    }
}
