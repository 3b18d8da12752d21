/*
 * Edits a GRC appointment in a scheduling dialog, with its state held by a module created through
 * a factory. Parameters arriving through ParamChanged initialise the module context; in
 * window-opening test mode, a prospect container is used instead and the pending edit is
 * cancelled. ShowModal opens the dialog through the proxy, then reads the module's current item to
 * build the interop result: id, start and end dates, collaborator codes and the code of the first
 * tiers. When there is no current item, an empty interop object is returned.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Saisie d'un rendez-vous GRC.
    /// </summary>
    public partial class SaisieRendezVousGRCForm : ScheduleDialogUIFormGC
    {
        #region "Initialisation"

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieRendezVousGRCForm"/>
        /// </summary>
        public SaisieRendezVousGRCForm()
        {
            InitializeComponent();
            InitializeModule();

            // Subscribed after InitializeModule because the handler calls into this.Module.
            this.ParamChanged += this.SaisieRendezVousGRCForm_ParamChanged;
        }

        /// <summary>
        /// Initialisation du module.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = UIModuleFactory.CreateModule<SaisieRendezVousGRCModule>();
        }

        /// <summary>
        /// Le Module.
        /// </summary>
        public new SaisieRendezVousGRCModule Module
        {
            get
            {
                // The cast throws if InternalModule holds a module of another type.
                return (SaisieRendezVousGRCModule)this.InternalModule;
            }

            set
            {
                this.InternalModule = value;
            }
        }

        #endregion "Initialisation"

        #region "Tests"

        /// <summary>
        /// Cette méthode est exécutée par CamicFormTest pour terminer l'ouverture de la fenêtre en cas de test.
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            // Read by the ParamChanged handler so that opening without a ConteneurDonneesGRC still
            // initialises a context.
            this.EstTestOuvertureFenetreActif = true;
        }

        #endregion // "Tests"


        #region Interop
        /// <summary>
        /// Show modal
        /// </summary>
        /// <param name="conteneurDonnees">Conte,neur les données</param>
        /// <returns>Interop</returns>
        public GRCEvenementInterop ShowModal(ConteneurDonneesGRC conteneurDonnees)
        {
            // The result below is built from the module's current item as it stands once this call
            // returns.
            SaisieRendezVousGRCFormProxy.Instance.ShowDialog(conteneurDonnees);

            GRCEvenementInterop GRCEvenementInterop = new GRCEvenementInterop();

            if (this.Module.CurrentItem != null)
            {
                GRCEvenementInterop.Id = this.Module.CurrentItem.RendezVous.Id;
                // Both dates are read through Value, so the appointment must carry a start and an
                // end date here.
                GRCEvenementInterop.Dt = this.Module.CurrentItem.RendezVous.DtDebut.Value;
                GRCEvenementInterop.DtFin = this.Module.CurrentItem.RendezVous.DtFin.Value;

                BusinessResult<IEnumerable<CollaborateurGC>> listCollaby = this.Module.InstanceFor<CollaborateurGCUIService>().DonnerListe();
                if (this.Module.CheckBusinessResult(listCollaby) && !listCollaby.Value.IsNullOrEmpty())
                {
                    // Keeps the collaborators whose Id is in the appointment's list, in the
                    // service's order; with C1 (Id1) and C2 (Id2) and a list holding both ids,
                    // CollaCode becomes "C1;C2".
                    GRCEvenementInterop.CollaCode = string.Join(";", listCollaby.Value.Where((colla) => this.Module.CurrentItem.RendezVous.ListeCollaborateurId.Contains(colla.Id)).Select((colla) => colla.Code));
                }

                // Only the first tiers attached to the appointment is looked up.
                BusinessResult<Tiers> tiers = this.Module.InstanceFor<TiersUIService>().DonnerElement(this.Module.CurrentItem.RendezVous.ListeTiersId.FirstOrDefault());
                // TiersCode stays unset when the lookup fails or finds nothing.
                if (this.Module.CheckBusinessResult(tiers) && tiers.Value != null)
                {
                    GRCEvenementInterop.TiersCode = tiers.Value.Code;
                }
            }

            return GRCEvenementInterop;
        }

        /// <summary>
        /// Changement de fenêtre via les interops ou les onglets grc
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Evenement.</param>
        private void SaisieRendezVousGRCForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null && e.Param is ConteneurDonneesGRC)
            {
                this.Module.InitialisationContexte(e.Param as ConteneurDonneesGRC);
            }
            else if (this.EstTestOuvertureFenetreActif)
            {
                // Test-mode fallback: a prospect context lets the window open without caller data.
                this.Module.InitialisationContexte(new ConteneurDonneesGRC() { TypeTiers = TypeTiersEnum.prospect });

                //// Action pour annuler la création d'un enregistrement
                this.Module.CancelEdit();
            }

        }

        #endregion // Interop

    }
}
