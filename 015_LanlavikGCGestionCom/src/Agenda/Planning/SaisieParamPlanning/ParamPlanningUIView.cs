using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanning
{
    public class ParamPlanningUIView : EntityViewBase<ParamPlanningUI>
    {
        public ListView<EnumView<DayOfWeek>> JoursSemaine
        {
            get
            {
                return GetValue(JoursSemaineProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamPlanningView ParamPlanning
        {
            get
            {
                return GetValue<ParamPlanningView>(ParamPlanningProperty);
            }
        }

        public static readonly ViewBase<ParamPlanningUI>.EntityListProperty<ParamPlanningUIView, EnumEntity<DayOfWeek>, EnumView<DayOfWeek>> JoursSemaineProperty = new ViewBase<ParamPlanningUI>.EntityListProperty<ParamPlanningUIView, EnumEntity<DayOfWeek>, EnumView<DayOfWeek>>("JoursSemaine");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamPlanningUI, ParamPlanningUIView> ParamPlanningUIViewInstance = new EntityInstanceProperty<ParamPlanningUI, ParamPlanningUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ParamPlanningUI, ParamPlanningUIView, ParamPlanning, ParamPlanningView> ParamPlanningProperty = new EntityReferenceProperty<ParamPlanningUI, ParamPlanningUIView, ParamPlanning, ParamPlanningView>("ParamPlanning");

        public ParamPlanningUIView()
        {
            ParamPlanningUIViewInstance.Initialized += ParamPlanningUIViewInstance_Initialized;
        }

        void JoursSemaine_SelectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ParamPlanning.JoursTravail.Clear();

            foreach (EnumView<DayOfWeek> jour in JoursSemaine.SelectedItems)
            {
                this.ParamPlanning.JoursTravail.Add(jour.Value);
            }
        }

        void ParamPlanningUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ParamPlanningUI, ParamPlanningUIView> e)
        {
            foreach (var jour in this.ParamPlanning.JoursTravail)
            {
                JoursSemaine.FirstOrDefault(x => x.Value == jour).IsSelected = true;
            }

            JoursSemaine.SelectionChanged += JoursSemaine_SelectionChanged;
        }
    }
}
