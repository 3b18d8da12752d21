using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using System.Linq;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Input;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{

    /// <summary>
    /// Module permettant la gestion des stocks pour les modifications des libellés CIEL
    /// </summary>
    public class SaisieDRMLibCielModule : UIListModule<DRMLibCielUI, DRMLibCielUIView>
    {
        /// <summary>
        /// Liste faisant la correspondance entre les libellés cielSurPortail et package
        /// </summary>
        public List<DRMLibCielDouanes> ListeARenvoyer { get; }

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieDRMLibCielModule() : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Created once and only appended to, so callers of ShowModal always get a non-null
            // list.
            ListeARenvoyer = new List<DRMLibCielDouanes>();

            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        /// <summary>
        /// Méthode déclenchée lors de l'action de sauvegarde
        /// </summary>
        /// <param name="sender">Source de l'événement</param>
        /// <param name="e">Argments</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing is logged or returned when the module is not recordable, for example when
            // row checks failed.
            if (this.IsRecordable)
            {
                // The treatment report is written before the rows are converted, so a report
                // exists even if the list stays empty.
                AjouterRapportTraitement();
                // Only newly added rows are sent back; edited or deleted rows are not part of the
                // result.
                ListeARenvoyer.AddRange(DRMLibCielUIRules.DRMLibCielUIVersDRMLibCielDouanes(AddedEntities.ToList()));
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Ecrit le rapport de traitement
        /// </summary>
        private void AjouterRapportTraitement()
		{
			List<TreatmentReport> listTreatment = new List<TreatmentReport>();
			ContexteJournal context = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);

			string name = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieDRMLibCielForm.CommentaireRapportTraitement");
			// One journal event of type InitDRMLibCiel is written per save, whatever the number of
			// rows.
			TreatmentReport eventDay = JournalRules.CreerEvenementJournal(context, name, CommonCst.GCTreatmentTypeEnum.InitDRMLibCiel, true);

			listTreatment.Add(eventDay);
			
			// A failed journal write is reported through the module's result check.
			this.CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterListeTreatmentReport(listTreatment, context, true));
		}

		#endregion

        #region ViewCommands
        /// <summary>
        /// Commande de la vue permettent l'accès en ligne au guide explicatif
        /// </summary>
        public ViewCommand EnSavoirPlusCommand
        {
            get { return this.GetValue(EnSavoirPlusCommandProperty); }
        }

        /// <summary>
        /// Déclaration de l'action lors d'un appel de la commande EnSavoirPlus
        /// </summary>
        public static readonly ViewCommandProperty<SaisieDRMLibCielModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<SaisieDRMLibCielModule>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        /// <summary>
        /// Méthode appelée lors d'un clic sur le lien "en savoir plus"
        /// </summary>
        private static void EnSavoirPlusCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieDRMLibCielModule> e)
        {
            // Opens the contextual help page for the CIEL label change assistant.
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.AssistantChangementLibelleCiel);
        }
        #endregion
    }
}
