namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Telerik.Windows.Controls.ScheduleView;
    using GC.GestionCom.GRC.UIRules;
    
    


    public class ConsultationAgendaRacineView : EntityViewBase<ConsultationAgendaRacine>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView> ConsultationAgendaRacineViewInstance = new EntityInstanceProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, FiltreGRCAgendaUI, FiltreGRCAgendaUIView> FiltreGRCAgendaProperty = new EntityReferenceProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, FiltreGRCAgendaUI, FiltreGRCAgendaUIView>("FiltreGRCAgenda");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, RendezVousGRCAgendaUI, RendezVousGRCAgendaUIView> ListeRendezVousGRCAgendaUIProperty = new EntityListProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, RendezVousGRCAgendaUI, RendezVousGRCAgendaUIView>("ListeRendezVousGRCAgendaUI");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, TacheGRCAgendaUI, TacheGRCAgendaUIView> ListeTacheGRCAgendaUIProperty = new EntityListProperty<ConsultationAgendaRacine, ConsultationAgendaRacineView, TacheGRCAgendaUI, TacheGRCAgendaUIView>("ListeTacheGRCAgendaUI");

        public ConsultationAgendaRacineView()
        {
            ConsultationAgendaRacineViewInstance.Initialized += ConsultationAgendaRacineViewInstance_Initialized;
        }

        void ConsultationAgendaRacineViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ConsultationAgendaRacine, ConsultationAgendaRacineView> e)
        {
            e.EntityView.Entity.FiltreGRCAgenda = new FiltreGRCAgendaUI();
            e.EntityView.ListeRendezVousGRCAgendaUI.CanDeferredIndexing = false;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FiltreGRCAgendaUIView FiltreGRCAgenda
        {
            get
            {
               return (FiltreGRCAgendaUIView)GetValue<FiltreGRCAgendaUIView>(FiltreGRCAgendaProperty);
            }
        }



        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<RendezVousGRCAgendaUIView> ListeRendezVousGRCAgendaUI
        {
            get
            {
               return (ListView<RendezVousGRCAgendaUIView>)GetValue<ListView<RendezVousGRCAgendaUIView>>(ListeRendezVousGRCAgendaUIProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TacheGRCAgendaUIView> ListeTacheGRCAgendaUI
        {
            get
            {
               return (ListView<TacheGRCAgendaUIView>)GetValue<ListView<TacheGRCAgendaUIView>>(ListeTacheGRCAgendaUIProperty);
            }
        }

        /// <summary>
        /// Méthode qui vide la liste des rendez-vous et la remplie avec les rendez-vous du service
        /// </summary>
        public void RechargerListeRendezVous()
        {
            //Affichage du Wait
            Wait.ShowWaitStatus();

            //Invalider le cache
            Module.InstanceFor<RendezVousGRCUIService>(RendezVousGRCUIService.DefaultDescription).InvaliderListe();

            //Récupérer la liste des rendez-vous depuis la base
            BusinessResult<IEnumerable<RendezVousGRC>> resultatListe = Module.InstanceFor<RendezVousGRCUIService>(RendezVousGRCUIService.DefaultDescription).DonnerListe();

            if (CheckBusinessResult(resultatListe))
            {
                //Vider la liste des rendez-vous UI
                Entity.ListeRendezVousGRCAgendaUI.Clear();
                //et reconstruire
                Entity.ListeRendezVousGRCAgendaUI.AddRange(
                GRCUIRules.ConstruireListeRendezVousAgendaUI(resultatListe.Value));
                ListeRendezVousGRCAgendaUI.Refresh();
            }
        }


        /// <summary>
        /// Méthode qui vide la liste des taches et la remplie avec les taches du service
        /// </summary>
        public void RechargerListeTaches(bool invaliderCache)
        {
            //Affichage du Wait
            Wait.ShowWaitStatus();

            if (invaliderCache)
            {
                //Invalider le cache
                Module.InstanceFor<TacheGRCUIService>(TacheGRCUIService.DefaultDescription).InvaliderListe();
            }

            //Récupérer la liste des taches depuis la base
            BusinessResult<IEnumerable<TacheGRC>> resultatListe = Module.InstanceFor<TacheGRCUIService>(TacheGRCUIService.DefaultDescription).DonnerListe();

            if (CheckBusinessResult(resultatListe))
            {
                //Vider la liste des taches UI
                Entity.ListeTacheGRCAgendaUI.Clear();
                //et reconstruire
                Entity.ListeTacheGRCAgendaUI.AddRange(
                    GRCUIRules.ConstruireListeTacheAgendaUI(resultatListe.Value.Where(x => x.ListeCollaborateurId.Any(y => FiltreGRCAgenda.ListeCollaborateurId.Contains(y)))));
            }
            ListeTacheGRCAgendaUI.Refresh();
        }


    }
}
