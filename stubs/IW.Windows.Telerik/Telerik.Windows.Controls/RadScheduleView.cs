// Stands in for Telerik's RadScheduleView (Telerik.Windows.Controls): the schedule control's current appointment,
// its visible range, the appointment it builds for a creation, and its routed commands (create, edit). No drawing here.
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls.ScheduleView;

namespace Telerik.Windows.Controls
{
    /// <summary>A schedule: the appointment being edited or selected.</summary>
    public class RadScheduleView : Control
    {
        public object CurrentAppointment { get; set; }
    }

    /// <summary>An appointment that a schedule builds on a creation: its span, text and resources.</summary>
    public class Appointment : IAppointment
    {
        private readonly ArrayList _resources = new ArrayList();

        public IList Resources { get { return _resources; } }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
    }

    /// <summary>The routed commands of a schedule.</summary>
    public static class RadScheduleViewCommands
    {
        public static readonly RoutedUICommand CreateAppointment = new RoutedUICommand("CreateAppointment", "CreateAppointment", typeof(RadScheduleViewCommands));
        public static readonly RoutedUICommand EditAppointment = new RoutedUICommand("EditAppointment", "EditAppointment", typeof(RadScheduleViewCommands));
    }
}

namespace Telerik.Windows.Controls.ScheduleView
{
    /// <summary>A span of time, its end excluded.</summary>
    public class DateSpan
    {
        public DateSpan(DateTime start, DateTime end) { Start = start; End = end; }

        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
    }

    /// <summary>What the schedule's deletion confirmation shows: the appointments to delete.</summary>
    public class ConfirmDialogViewModel
    {
        public ConfirmDialogViewModel(IEnumerable appointments) { Appointments = appointments; }

        public IEnumerable Appointments { get; private set; }
    }
}
