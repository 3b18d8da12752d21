// Stands in for Telerik's ScheduleView (Telerik.Windows.Controls, .ScheduleView, .DragDrop): the view definitions whose
// visible range the agenda's own definitions compute, the calendar helper, appointments, resources and slots, and the
// drag-drop behaviour whose CanDrop the agenda narrows. No drawing here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telerik.Windows.Controls.ScheduleView;

namespace Telerik.Windows.Controls
{
    /// <summary>An appointment of a schedule: its resources, its span and its text.</summary>
    public interface IAppointment
    {
        IList Resources { get; }
        DateTime Start { get; }
        DateTime End { get; }
        string Subject { get; }
    }

    /// <summary>A resource (a collaborator...) that appointments and slots carry, by type and name.</summary>
    public interface IResource
    {
        string ResourceType { get; }
        string ResourceName { get; }
    }

    /// <summary>A time slot of a schedule: its span, the resources it stands for and the days it recurs on.</summary>
    public class Slot : IDisposable
    {
        private readonly ResourceCollection _resources = new ResourceCollection();

        public Slot() { }

        public Slot(DateTime start, DateTime end) { Start = start; End = end; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public ResourceCollection Resources { get { return _resources; } }
        public RecurrencePattern RecurrencePattern { get; set; }

        /// <summary>Ends the slot's editing (a slot holds nothing to free).</summary>
        public void Dispose() { }
    }

    /// <summary>The base of a schedule's view definitions: the first day of its week, when set.</summary>
    public abstract class ViewDefinitionBase
    {
        private DayOfWeek? _firstDayOfWeek;

        /// <summary>Raised when a setting of the definition changes.</summary>
        public event EventHandler Changed;

        public DayOfWeek? FirstDayOfWeek
        {
            get { return _firstDayOfWeek; }
            set { _firstDayOfWeek = value; OnChanged(); }
        }

        protected void OnChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>The first day shown for a date.</summary>
        protected virtual DateTime GetVisibleRangeStart(DateTime dateTime, CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            return CalendarHelper.GetFirstDayOfWeek(dateTime, PremierJour(culture, firstDayOfWeek));
        }

        /// <summary>The last day shown for a date.</summary>
        protected virtual DateTime GetVisibleRangeEnd(DateTime dateTime, CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            return CalendarHelper.GetLastDayOfWeek(dateTime, PremierJour(culture, firstDayOfWeek));
        }

        /// <summary>The range shown for a date: from its start day to its end day, both included.</summary>
        public Tuple<DateTime, DateTime> GetVisibleRange(DateTime dateTime, CultureInfo culture)
        {
            return Tuple.Create(GetVisibleRangeStart(dateTime, culture, FirstDayOfWeek), GetVisibleRangeEnd(dateTime, culture, FirstDayOfWeek));
        }

        internal DayOfWeek PremierJour(CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            return FirstDayOfWeek ?? firstDayOfWeek ?? (culture ?? CultureInfo.CurrentCulture).DateTimeFormat.FirstDayOfWeek;
        }
    }

    /// <summary>A view of one week.</summary>
    public class WeekViewDefinition : ViewDefinitionBase
    {
    }

    /// <summary>A view of a month: from the first day of the week holding the 1st to the last day of the week holding its last day.</summary>
    public class MonthViewDefinition : ViewDefinitionBase
    {
        protected override DateTime GetVisibleRangeStart(DateTime dateTime, CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            return CalendarHelper.GetFirstDayOfWeek(new DateTime(dateTime.Year, dateTime.Month, 1), PremierJour(culture, firstDayOfWeek));
        }

        protected override DateTime GetVisibleRangeEnd(DateTime dateTime, CultureInfo culture, DayOfWeek? firstDayOfWeek)
        {
            var dernier = new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(1).AddDays(-1);
            return CalendarHelper.GetLastDayOfWeek(dernier, PremierJour(culture, firstDayOfWeek));
        }
    }

    /// <summary>What a drag over a schedule carries: the appointments dragged, their source and destination lists and slots.</summary>
    public class DragDropState
    {
        public object Appointment { get; set; }
        public IEnumerable<object> DraggedAppointments { get; set; }
        public IEnumerable SourceAppointmentsSource { get; set; }
        public IEnumerable DestinationAppointmentsSource { get; set; }
        public IEnumerable<Slot> DestinationSlots { get; set; }
    }

    /// <summary>The drag-drop rules of a schedule; a drop needs a destination slot.</summary>
    public class ScheduleViewDragDropBehavior
    {
        public virtual bool CanDrop(DragDropState state)
        {
            return state != null && state.DestinationSlots != null && state.DestinationSlots.Any();
        }
    }
}

namespace Telerik.Windows.Controls.ScheduleView
{
    /// <summary>Week arithmetic of the schedule's views.</summary>
    public static class CalendarHelper
    {
        /// <summary>The day on or before the date that begins its week.</summary>
        public static DateTime GetFirstDayOfWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            int ecart = ((int)date.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
            return date.Date.AddDays(-ecart);
        }

        /// <summary>The last day of the week (beginning on firstDayOfWeek) that holds the date.</summary>
        public static DateTime GetLastDayOfWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            return GetFirstDayOfWeek(date, firstDayOfWeek).AddDays(6);
        }
    }
}
