namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Windows;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Telerik.Windows.Controls.ScheduleView;
    
    
    public class FiltreGRCAgendaUIView : EntityViewBase<FiltreGRCAgendaUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FiltreGRCAgendaUI, FiltreGRCAgendaUIView> FiltreGRCAgendaUIViewInstance = new EntityInstanceProperty<FiltreGRCAgendaUI, FiltreGRCAgendaUIView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<FiltreGRCAgendaUI, FiltreGRCAgendaUIView, Guid> ListeCollaborateurIdProperty = new EntityListPrimitiveProperty<FiltreGRCAgendaUI, FiltreGRCAgendaUIView, Guid>("ListeCollaborateurId");



        public FiltreGRCAgendaUIView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> ListeCollaborateurId
        {
            get
            {
                return ((IList<Guid>)(GetValue<IList<Guid>>(ListeCollaborateurIdProperty)));
            }
            set
            {
                SetValue(ListeCollaborateurIdProperty, value);
            }
        }
    }
}
