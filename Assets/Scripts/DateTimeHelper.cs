using System;

public class DateTimeHelper
{
    #region Methods

    /// <summary>
    /// Both bounds are exclusive and compared to the local clock including time of day, so a start
    /// of midnight today is already passed a second later.
    /// </summary>
    public static bool CheckIfTodayIsWithinDateInterval(string start, string end)
    {
        bool isDateWithinInterval = false;

        DateTime today = DateTime.Now;//get current date and time
        // Throws FormatException on text the current culture cannot parse.
        DateTime startDate = DateTime.Parse(start);//convert start date string to DateTime object
        DateTime endDate = DateTime.Parse(end);//convert end date string to DateTime object

        if (DateTime.Compare(today, startDate) > 0 && DateTime.Compare(endDate, today) > 0)//check if today is greater than start-date and end-date greater than today
        {
            isDateWithinInterval = true;
        }

        return isDateWithinInterval;
    }

    /// <summary>
    /// Returns ticks, 100-nanosecond units since 0001-01-01, not a date value.
    /// </summary>
    public static long GetDateFromString(string date)
    {
        return DateTime.Parse(date).Ticks;
    }

    /// <summary>
    /// A null day count returns the current moment; a negative count moves into the past.
    /// </summary>
    public static long GetDateFromNow(int? numberOfDays)
    {
        DateTime now = DateTime.Now;

        if (numberOfDays != null)
        {
            now = now.AddDays(numberOfDays.Value);
        }

        return now.Ticks;
    }

    /// <summary>
    /// True only when the ticks lie strictly before the current local moment.
    /// </summary>
    public static bool CheckIfTodayIsAfterDate(long date)
    {
        return date < DateTime.Now.Ticks;
    }

    #endregion Methods
}
