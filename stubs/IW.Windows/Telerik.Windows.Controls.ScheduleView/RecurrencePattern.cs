// Stands in for Telerik's ScheduleView recurrence (Telerik.Windows.Controls.ScheduleView): the days of the week as
// flags, the frequency, and the pattern a recurring slot follows.
using System;

namespace Telerik.Windows.Controls.ScheduleView
{
    /// <summary>Days of the week as combinable flags.</summary>
    [Flags]
    public enum RecurrenceDays
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WeekDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        WeekendDays = Saturday | Sunday,
        EveryDay = WeekDays | WeekendDays
    }

    /// <summary>How often a pattern recurs.</summary>
    public enum RecurrenceFrequency
    {
        None,
        Minutely,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    /// <summary>Day-of-week flag arithmetic.</summary>
    public static class RecurrenceDaysExtensions
    {
        /// <summary>The flag of a day of the week.</summary>
        public static RecurrenceDays GetRecurrenceDay(this DayOfWeek dayOfWeek)
        {
            return (RecurrenceDays)(1 << (int)dayOfWeek);
        }

        /// <summary>The days with one more.</summary>
        public static RecurrenceDays AddDay(this RecurrenceDays days, RecurrenceDays day)
        {
            return days | day;
        }
    }

    /// <summary>A recurrence: on which days of the week (or of the month, month of the year), how often, every how many periods.</summary>
    public class RecurrencePattern
    {
        public RecurrencePattern() { }

        public RecurrencePattern(int? dayOfMonth, RecurrenceDays daysOfWeekMask, RecurrenceFrequency frequency, int interval, int? monthOfYear, int? dayOrdinal)
        {
            DayOfMonth = dayOfMonth;
            DaysOfWeekMask = daysOfWeekMask;
            Frequency = frequency;
            Interval = interval;
            MonthOfYear = monthOfYear;
            DayOrdinal = dayOrdinal;
        }

        public int? DayOfMonth { get; set; }
        public RecurrenceDays DaysOfWeekMask { get; set; }
        public RecurrenceFrequency Frequency { get; set; }
        public int Interval { get; set; }
        public int? MonthOfYear { get; set; }
        public int? DayOrdinal { get; set; }
    }
}
