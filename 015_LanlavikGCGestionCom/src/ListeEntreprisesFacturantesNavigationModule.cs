/*
 * Keeps a navigation list of billing companies. LoadItems fetches them from the service and, on
 * success, clears and refills the shared UI cache before returning them. The list is sorted by
 * dossier code by default. AllerSurEntrepriseFacturante moves the current item to a given company,
 * loading the list first when it is empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom
{
    ///<summary>	
    ///ModuleNavigation de ListeEntreprisesFacturantesView
    ///</summary>
    public class ListeEntreprisesFacturantesNavigationModule : NavigationListeModule<EntrepriseFacturante, EntrepriseFacturanteView>
    {
        #region Méthodes abstraites

        ///<summary>
        /// Chargement de la liste
        ///</summary>
        protected override IList<EntrepriseFacturante> LoadItems()
        {
            // The wait status is switched on before the service call and switched off in finally,
            // so it clears even if the call throws.
            Wait.EnableWaitStatus();

            try
            {
                BusinessResult<List<EntrepriseFacturante>> lResultat =
                    Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.GestionCom.Tiers.ISaisieEntrepriseFacturanteService>.Instance.ChargerListeEntreprisesFacturantes();
                                    
                // The cache is invalidated and then refilled only when the result passes
                // CheckBusinessResult; on failure the previous cache stays as it was.
                if (CheckBusinessResult(lResultat))
                {
                    //invalider le cache
                    this.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.InvaliderListe();

                    //recharge le cache pour les ServicesCache
                    this.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.AjouterListeAuCache(lResultat.Value);
                }

                // Value is returned whether or not the check passed.
                return lResultat.Value;
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        ///<summary>
        /// Mise a jour de la view d'une entité de la liste donnée
        ///</summary>
        protected override void MiseAJourViewSuivantUneEntite(EntrepriseFacturante entite, EntrepriseFacturanteView view)
        {
            // Copies the entity's data into the view's existing Entity instead of replacing it,
            // then raises change notifications so bindings refresh.
            CloneableManager.DeepCopy(entite, view.Entity);
            EntrepriseFacturanteView.EntrepriseFacturanteViewInstance.RaisePropertiesChanged(view);
        }
        #endregion Méthodes abstraites

        #region Méthodes protected
        protected override void DefinirTrieParDefautSurChargement()
        {
            // The sort uses a property path into Dossier, so rows are ordered by their dossier's
            // code.
            CurrentItems.SortDescriptions.Add(new SortDescription("Dossier.Code", ListSortDirection.Ascending));
        }
        #endregion Méthodes protected

        #region Méthodes internes        

        internal bool AllerSurEntrepriseFacturante(System.Guid idEntreprise)
        {
            // The list is loaded only when it is empty; an already loaded list is searched as it
            // stands.
            if (!this.CurrentItems.Any())
            {
                ChargerListe();
            }

            // Linear scan in which the first view whose Id matches wins.
            foreach (EntrepriseFacturanteView entrepriseFacturanteView in this.CurrentItems)
            {
                if (entrepriseFacturanteView.Entity.Id.IsEqual(idEntreprise))
                {
                    // Returns MoveCurrentTo's own result; when no view matches, the method returns
                    // false below.
                    return this.CurrentItems.MoveCurrentTo(entrepriseFacturanteView);
                }
            }

            return false;
        }

        #endregion Méthodes internes
    }
}
