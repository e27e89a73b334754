/*
 * Holds a date as the two shorts ReadDate reads, day then year; the parameterless constructor
 * leaves both 0.
 */
namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    public class FMMDate
    {
        public short Day;
        public short Year;

        public FMMDate(short day, short year)
        {
            Day = day;
            Year = year;
        }

        public FMMDate()
        {
        }
    }
}
