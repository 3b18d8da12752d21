using System;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    /// <summary>
    /// Definition de vue des tâches.
    /// </summary>
    public class TacheViewDefinition : MonthViewDefinition
    {
        /// <summary>
        /// Recupérer la date de début d'affichage du planning.
        /// </summary>
        /// <param name="dateTime">Date</param>
        /// <param name="culture">Culture d'affichage</param>
        /// <param name="firstDayOfWeek">Premier jour de la semaine</param>
        /// <returns>Date</returns>
        protected override DateTime GetVisibleRangeStart(DateTime dateTime, System.Globalization.CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            // Precedence: the view's own FirstDayOfWeek, then the one passed in, then Monday.
            if (this.FirstDayOfWeek.HasValue)
            {
                return CalendarHelper.GetFirstDayOfWeek(dateTime, this.FirstDayOfWeek.Value);
            }
            else if (firstDayOfWeek.HasValue)
            {
                return CalendarHelper.GetFirstDayOfWeek(dateTime, firstDayOfWeek.Value);
            }
            // With no first day set anywhere, the range starts on Monday.
            return CalendarHelper.GetFirstDayOfWeek(dateTime, DayOfWeek.Monday);
        }

        /// <summary>
        /// Récupérer la date de fin d'affichage du planning.
        /// </summary>
        /// <param name="currentDate">Date</param>
        /// <param name="culture">Culture d'affichage</param>
        /// <param name="firstDayOfWeek">Premier jour de la semaine</param>
        /// <returns>Date</returns>
        protected override DateTime GetVisibleRangeEnd(DateTime currentDate, System.Globalization.CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            // Same precedence as the start, so both ends use the same week layout when a first day
            // is set.
            if (this.FirstDayOfWeek.HasValue)
            {
                return CalendarHelper.GetLastDayOfWeek(currentDate, this.FirstDayOfWeek.Value);
            }
            else if (firstDayOfWeek.HasValue)
            {
                return CalendarHelper.GetLastDayOfWeek(currentDate, firstDayOfWeek.Value);
            }
            // The fallback end is Sunday, matching the Monday fallback start, so an unset week
            // runs Monday to Sunday.
            return CalendarHelper.GetLastDayOfWeek(currentDate, DayOfWeek.Monday);
        }
    }
}
