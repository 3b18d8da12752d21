// Stands in for the maker's view of a schedule appointment (Lanlavik.Windows.Data.AppointmentUIView<T>): an entity view
// that the schedule shows as an appointment; its span and text are the entity's Start, End and Subject, and it carries
// the resources (collaborators...) it is grouped by.
using System;
using System.Collections;
using Lanlavik.Windows.Data.PropertyDescription;
using Telerik.Windows.Controls;

namespace Lanlavik.Windows.Data
{
    public class AppointmentUIView<T> : EntityViewBase<T>, IAppointment where T : class
    {
        public static readonly EntityValueProperty<T, AppointmentUIView<T>, DateTime> StartProperty = new EntityValueProperty<T, AppointmentUIView<T>, DateTime>("Start");
        public static readonly EntityValueProperty<T, AppointmentUIView<T>, DateTime> EndProperty = new EntityValueProperty<T, AppointmentUIView<T>, DateTime>("End");
        public static readonly EntityValueProperty<T, AppointmentUIView<T>, string> SubjectProperty = new EntityValueProperty<T, AppointmentUIView<T>, string>("Subject");

        private readonly ResourceCollection _resources = new ResourceCollection();

        public DateTime Start
        {
            get { return GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        public DateTime End
        {
            get { return GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }

        public string Subject
        {
            get { return GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        public ResourceCollection Resources
        {
            get { return _resources; }
        }

        IList IAppointment.Resources
        {
            get { return _resources; }
        }
    }
}
