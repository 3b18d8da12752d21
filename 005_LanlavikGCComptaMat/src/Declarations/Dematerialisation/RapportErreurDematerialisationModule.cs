namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Representer un module associé a la classe <see cref="RapportErreurDematerialisation"/>.
    /// </summary>
    public partial class RapportErreurDematerialisationModule : UIItemModuleGC<RapportErreurDematerialisation, RapportErreurDematerialisationView>
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RapportErreurDematerialisationModule"/>.
        /// </summary>
        public RapportErreurDematerialisationModule() : base(UIModuleBaseOptions.ReadOnly)
        {
        }
        
        /// <summary>
        /// Initialiser le module avec le rapport d'erreur a imprimer.
        /// </summary>
        /// <param name="rapportErreur">Le rapport d'erreur a afficher.</param>
        public void InitialiserModule(RapportErreurDematerialisation rapportErreur)
        {
            // The form XAML binds its data grid and header to this entity, so replacing it changes
            // what the screen shows.
            CurrentEntity = rapportErreur;
        }

        /// <summary>
        /// Lien vers le rapport d'erreur imprimable par le biais du formulaire.
        /// </summary>
        public IRapportErreurImprimable RapportErreurDematerialisation
        {
            get;
            set;
        }

        /// <summary>
        /// Retourne la visibilitée du message d'entete.
        /// </summary>
        public Visibility MessageEnteteVisibilite
        {
            get
            {
                // This compares a nullable bool directly, so it needs a value; a null flag or no
                // current entity cannot produce a visibility here.
                return CurrentEntity.EstControleParametres ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Retourne la visibilitée de la colonne action.
        /// </summary>
        public Visibility VisibiliteColonneAction
        {
            get
            {
                // The loop stops at the first matching error, so one matching row is enough to
                // show the action column.
                foreach (ErreurDematerialisation erreur in CurrentEntity.Erreurs)
                {
                    // The comparison is on the localised text from the resources, so a rejection
                    // reason only matches when its wording equals the resource text exactly. One
                    // of the four texts comes from the Bourgogne rules rather than the general
                    // ones.
                    if (Object.Equals(erreur.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                        Object.Equals(erreur.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")) ||
                        Object.Equals(erreur.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                        Object.Equals(erreur.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")))
                    {
                        return Visibility.Visible;
                    }
                }

                // An empty error list also gives Collapsed.
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Indique si l'export de la liste dans Excel est faisable.
        /// </summary>
        /// <returns>Vrai si action faisable false sinon.</returns>
        public bool ExporterContenuListeDansExcelCanExecute()
        {
            // Returning false when the form is not linked disables the Excel command rather than
            // letting it run as a no-op.
            if (RapportErreurDematerialisation == null)
            {
                return false;
            }

            return RapportErreurDematerialisation.ExporterContenuListeDansExcelCanExecute();
        }

        /// <summary>
        /// Exporter le contenu de la liste dans Excel.
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            // The form link is set by the form constructor; without it this call, the clipboard
            // copy and the print all do nothing.
            if (RapportErreurDematerialisation != null)
            {
                RapportErreurDematerialisation.ExporterContenuListeDansExcel();
            }
        }

        /// <summary>
        /// Copier la liste dans le presse papiers.
        /// </summary>
        public void CopierListeDansPressePapiers()
        {
            if (RapportErreurDematerialisation != null)
            {
                RapportErreurDematerialisation.CopierListeDansPressePapiers();
            }
        }

        /// <summary>
        /// Imprimer la liste.
        /// </summary>
        public void ImprimerListe()
        {
            if (RapportErreurDematerialisation != null)
            {
                RapportErreurDematerialisation.ImprimerListe();
            }
        }

        #region Commande
        /// <summary>
        /// Gère l'événement Execute de la commande Imprimer.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{RapportErreurDematerialisationModule}"/> instance containing the event data</param>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<RapportErreurDematerialisationModule> e)
        {
            e.EntityView.ImprimerListe();
        }

        /// <summary>
        /// Gère l'événement CanExecute de la commande ExportExcel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandCanExecuteEventArgs{RapportErreurDematerialisationModule}"/> instance containing the event data</param>
        private static void ExportExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<RapportErreurDematerialisationModule> e)
        {
            // The command system calls this to enable or disable the Excel button, so it should
            // stay cheap and free of side effects.
            e.CanExecute = e.EntityView.ExporterContenuListeDansExcelCanExecute();
        }

        /// <summary>
        /// Gère l'événement Execute de la commande ExportExcel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{RapportErreurDematerialisationModule}"/> instance containing the event data</param>
        private static void ExportExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<RapportErreurDematerialisationModule> e)
        {
            e.EntityView.ExporterContenuListeDansExcel();
        }

        /// <summary>
        /// Gère l'événement Execute de la commande ExportClipboard.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{RapportErreurDematerialisationModule}"/> instance containing the event data</param>
        private static void ExportPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<RapportErreurDematerialisationModule> e)
        {
            e.EntityView.CopierListeDansPressePapiers();
        }

        #endregion


        /// <summary>
        /// Retourne ou définit le rapport d'erreur à déclarer.
        /// </summary>
        public RapportErreurDematerialisation RapportErreur
        {
            get
            {
                // This value property is separate from CurrentEntity; InitialiserModule only sets
                // CurrentEntity, so nothing shown here keeps the two in step.
                return GetValue<RapportErreurDematerialisation>(RapportErreurProperty);
            }
            set
            {
                SetValue<RapportErreurDematerialisation>(RapportErreurProperty, value);
            }
        }

        #region UIModuleGC
        /// <summary>
        /// Le code de la fonctionnalité pour une création est réservé aux modules prenant en charge la création de nouvelles entités.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Empty codes are returned for all four operations because the module is built
                // read-only and only consults the report.
                return string.Empty;
            }
        }

        /// <summary>
        /// Le code de la fonctionnalité pour une modification est réservé aux modules prenant en charge la modification d'entités existantes.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Le code de la fonctionnalité pour une suppression est réservé aux modules prenant en charge la suppression d'entités.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Le code de la fonctionnalité pour une consultation est réservé aux modules prenant en charge l'affichage/la description des entités.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
