using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanning
{
    public class ParamPlanningView : EntityViewBase<ParamPlanning>
    {
        public ParamPlanningView()
        {
            ParamPlanningViewInstance.Validating += ParamPlanningViewInstance_Validating;
        }

        void ParamPlanningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamPlanning, ParamPlanningView> e)
        {
            e.BusinessResult.Merge(ParamPlanningRules.Valider(e.EntityView.UpdatingEntity));
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TimeSpan HeureDebut
        {
            get
            {
                return GetValue<TimeSpan>(HeureDebutProperty);
            }
            set
            {
                SetValue<TimeSpan>(HeureDebutProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TimeSpan HeureFin
        {
            get
            {
                return GetValue<TimeSpan>(HeureFinProperty);
            }
            set
            {
                SetValue<TimeSpan>(HeureFinProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<DayOfWeek> JoursTravail
        {
            get
            {
                return GetValue<IList<DayOfWeek>>(JoursTravailProperty);
            }
            set
            {
                SetValue<IList<DayOfWeek>>(JoursTravailProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PorteeAlerteRDV
        {
            get
            {
                return GetValue<int?>(PorteeAlerteRDVProperty);
            }
            set
            {
                SetValue<int?>(PorteeAlerteRDVProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PorteeAlerteTaches
        {
            get
            {
                return GetValue<int?>(PorteeAlerteTachesProperty);
            }
            set
            {
                SetValue<int?>(PorteeAlerteTachesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DayOfWeek PremierJourTravail
        {
            get
            {
                return GetValue<DayOfWeek>(PremierJourTravailProperty);
            }
            set
            {
                SetValue<DayOfWeek>(PremierJourTravailProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstAffichageTachesActif
        {
            get
            {
                return GetValue<bool?>(EstAffichageTachesActifProperty);
            }
            set
            {
                SetValue<bool?>(EstAffichageTachesActifProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get
            {
                return GetValue<Guid>(IdFictifOutilsProperty);
            }
            set
            {
                SetValue<Guid>(IdFictifOutilsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamPlanning, ParamPlanningView> ParamPlanningViewInstance = new EntityInstanceProperty<ParamPlanning, ParamPlanningView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, TimeSpan> HeureDebutProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, TimeSpan>("HeureDebut");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, TimeSpan> HeureFinProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, TimeSpan>("HeureFin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ParamPlanning, ParamPlanningView, DayOfWeek> JoursTravailProperty = new EntityListPrimitiveProperty<ParamPlanning, ParamPlanningView, DayOfWeek>("JoursTravail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, int?> PorteeAlerteRDVProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, int?>("PorteeAlerteRDV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, int?> PorteeAlerteTachesProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, int?>("PorteeAlerteTaches");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, DayOfWeek> PremierJourTravailProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, DayOfWeek>("PremierJourTravail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, bool?> EstAffichageTachesActifProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, bool?>("EstAffichageTachesActif");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamPlanning, ParamPlanningView, Guid> IdFictifOutilsProperty = new EntityValueProperty<ParamPlanning, ParamPlanningView, Guid>("IdFictifOutils");
    }
}
