namespace Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExercice
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public sealed partial class DateTimeIntervalView : EntityViewBase<global::Lanlavik.Progiciel.Data.DateTimeInterval>, IComparable
    {
        #region [ IComparable members ]

        int IComparable.CompareTo(object obj)
        {
            if (!(obj is DateTimeIntervalView))
            {
                throw new ArgumentException("Argument is of the wrong type", "obj");
            }

            return Entity.CompareTo((obj as DateTimeIntervalView).Entity);
        }

        #endregion
        #region [ Class constructor ]

        public DateTimeIntervalView()
        {
        }

        #endregion

        #region [ Instance members ]

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<global::Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView> DateTimeIntervalViewInstance = new EntityInstanceProperty<global::Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView>();

        #endregion

        #region [ DateTimeIntervalViewProperties ]

        /// <summary>
        /// <para>Gets or sets the new value for StartDate.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return this.GetValue(StartDateProperty);
            }
            set
            {
                this.SetValue(StartDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView, System.Nullable<System.DateTime>> StartDateProperty = new EntityValueProperty<Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView, System.Nullable<System.DateTime>>("StartDate");

        /// <summary>
        /// <para>Gets or sets the new value for EndDate.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return this.GetValue(EndDateProperty);
            }
            set
            {
                this.SetValue(EndDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView, System.Nullable<System.DateTime>> EndDateProperty = new EntityValueProperty<Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView, System.Nullable<System.DateTime>>("EndDate");

        #endregion
    }
}
