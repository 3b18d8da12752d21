/*
 * Lets the user set a new Ciel label on each visible VinAlc and saves those labels through
 * IVinAlcService. The constructor attaches the load and save handlers, and OnInitialized then
 * starts the default load. Loading reads the visible VinAlc list from the cached UI service, turns
 * it into rows with SaisieDRMLibCielBordeauxUIRules and puts them into CurrentEntities. Saving
 * gathers the modified rows that have a non-blank new label into one dictionary keyed by VinAlcId,
 * sends it in a single service call and adds each accepted row to ListeARenvoyer. A view command
 * opens the contextual help page for this assistant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Rights;
using Lanlavik.Faults.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using DeclarationCst = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;
using Lanlavik.Windows.Input;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Resources;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.ServiceModel;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module de la Saisie
    /// </summary>
    public class SaisieDRMLibCielBordeauxModule : UIListModule<DRMLibCielBordeauxUI, SaisieDRMLibCielBordeaux.DRMLibCielBordeauxUIView>
    {
        /// <summary>
        /// Rows whose new label was put into the save dictionary are appended here on each save;
        /// this class does not clear it, so it grows across saves.
        /// </summary>
        public List<DRMLibCielBordeauxUI> ListeARenvoyer { get; } = new List<DRMLibCielBordeauxUI>();

        /// <inheritdoc/>
        public SaisieDRMLibCielBordeauxModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handlers are attached in the constructor so they are in place before
            // OnInitialized starts the first load.
            base.Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        /// <inheritdoc/>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Raises LoadExecuted, which runs Manager_LoadExecuted and fills the grid.
            base.Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Méthode appelée lors du chargement des données.
        /// </summary>
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // One row per visible VinAlc, in the order the cache service returns them.
            List<DRMLibCielBordeauxUI> Donnees = SaisieDRMLibCielBordeauxUIRules.InitialiserDRMMAJLibelleCielUI(this.DonnerListeVinALc());
            CurrentEntities.LoadFrom(Donnees);
        }

        /// <summary>
        /// Méthode appelée lors de l'enregistrement des données.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // When the module is not recordable, nothing is collected and the service is not
            // called.
            if (this.IsRecordable)
            {
                // Keyed by VinAlcId so that each VinAlc gets at most one new label per save.
                Dictionary<Guid, string> libelleDematCielVinAlcB = new Dictionary<Guid, string>();
                ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
                foreach (DRMLibCielBordeauxUI DRMLibCielBordeauxUI in this.ModifiedEntities)
                {
                    // Blank or whitespace-only labels are skipped, and for a repeated VinAlcId the
                    // first row wins. Example: rows A(id1, "X") and B(id1, "Y") give {id1: "X"},
                    // and only A goes into ListeARenvoyer.
                    if (!StringHelperGc.IsNullOrEmptyWithTrim(DRMLibCielBordeauxUI.NouveauLibelleCiel) && !libelleDematCielVinAlcB.ContainsKey(DRMLibCielBordeauxUI.VinAlcId))
                    {
                        libelleDematCielVinAlcB.Add(DRMLibCielBordeauxUI.VinAlcId, DRMLibCielBordeauxUI.NouveauLibelleCiel);
                        ListeARenvoyer.Add(DRMLibCielBordeauxUI);
                    }
                }

                // No call is made when no row qualified.
                if (!EnumerableHelper.IsNullOrEmpty(libelleDematCielVinAlcB))
                {
                    ServiceProviderHelper<IVinAlcService>.Instance.ModifierVinAlcLibelleCiel(libelleDematCielVinAlcB,
                                                                                                contexteJournal);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des vin alc dans la cache.
        /// </summary>
        private List<VinAlc> DonnerListeVinALc()
        {
            BusinessResult<IEnumerable<VinAlc>> resultat3 = base.InstanceFor<VinAlcUIService>(UIAncServiceCacheBase<VinAlcUIService, Guid, VinAlc>.DefaultDescription).DonnerListeVisible();
            // The result is checked before Value is read.
            base.CheckBusinessResult(resultat3);
            return resultat3.Value.ToList();
        }

        #region Command
        /// <summary>
        /// Retourne la propriété qui décrit la commande EnSavoirPlusCommand
        /// </summary>
        public readonly static ViewCommandProperty<SaisieDRMLibCielBordeauxModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<SaisieDRMLibCielBordeauxModule>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        public ViewCommand EnSavoirPlusCommand
        {
            get 
            {
				return base.GetValue<ViewCommand>(EnSavoirPlusCommandProperty); 
			}
        }

        private static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieDRMLibCielBordeauxModule> e)
        {
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.AssistantChangementLibelleCiel);
        }
        #endregion
    }
}
