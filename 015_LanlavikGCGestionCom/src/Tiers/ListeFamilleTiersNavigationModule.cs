using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Module de liste des FamilleTiers en saisie
	/// </summary>
    public class ListeFamilleTiersNavigationModule : NavigationListeModule<FamilleTiersListe, SaisieFamilleTiers.FamilleTiersListeView>
    {
        #region Membres Privés
        private FamilleTiersListeFiltreModule _filtreModule = new FamilleTiersListeFiltreModule();
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public ListeFamilleTiersNavigationModule()
        {
            // Every filter change reloads the whole list from the service.
            this.FiltreModule.FilterChanged += FiltreModule_FilterChanged;
        }
        #endregion
        #region Evènements des sous-modules
        /// <summary>
        /// On recharge la liste. par soucis de simplicité.
        /// </summary>
        /// <param name="sender">Expediteur.</param>
        /// <param name="e">Evènements.</param>
        private void FiltreModule_FilterChanged(object sender, EventArgs e)
        {
            // Reloading calls LoadItems again, which reapplies the filter from scratch.
            this.ChargerListe();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Charger la liste des <see cref="FamilleTiersListe"/>
        /// </summary>
        /// <returns>>Liste des <see cref="FamilleTiersListe"/></returns>
        protected override IList<FamilleTiersListe> LoadItems()
        {
            BusinessResult<List<FamilleTiersListe>> res = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiersListe();
            CheckBusinessResult(res);
            // Filtering is done on the client: the service returns every family and only the
            // matches of the current filter entity are kept.
            return FamilleTiersRules.FiltrerListeFamilleTiersListe(res.Value, this.FiltreModule.FiltreEntite).ToList();
        }

        /// <summary>
        /// Mettre à jour la vue suivant une entité.
        /// </summary>
        /// <param name="entite">Entite</param>
        /// <param name="view">View</param>
        protected override void MiseAJourViewSuivantUneEntite(FamilleTiersListe entite, SaisieFamilleTiers.FamilleTiersListeView view)
        {
            // Copies into the existing view entity so bindings on it stay attached.
            CloneableManager.DeepCopy(entite, view.Entity);
        }
        #endregion
        #region Accesseurs

        /// <summary>
        /// Module de filtre
        /// </summary>
        public FamilleTiersListeFiltreModule FiltreModule
        {
            get
            {
                return _filtreModule;
            }
        }
        #endregion

        /// <summary>
        /// Static and read only once per call; it reflects the rule at the time the binding asks
        /// for it.
        /// </summary>
        public static System.Windows.Visibility VisibiliteTypeFamilleTiersListe
        {
            get
            {
                if (FamilleTiersUIRules.EstNotionTypeFamilleVisible())
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }
    }
}
