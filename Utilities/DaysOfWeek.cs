/*
 * Numbers the days from Monday 1 to Sunday 7, unlike System.DayOfWeek, where Sunday is 0.
 */
namespace DraveRel.Utilities
{
    public enum DaysOfWeek
    {
        Monday =1,
        Tuesday =2,
        Wednesday =3, 
        Thursday =4,
        Friday =5,
        Saturday =6,
        Sunday =7
    
    }
}
