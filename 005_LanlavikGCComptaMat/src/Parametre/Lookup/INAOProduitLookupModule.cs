/*
 * Supplies the products for a lookup filtered by a denomination id, then narrows them by a
 * case-insensitive "Contient" substring on Libelle. Products come either fresh from the service
 * for production communes or from a static per-denomination cache that all instances share for the
 * life of the process. Entities that are displayed or currently selected are pushed into the
 * parameter data provider's product UI service, and KeyToEntity resolves keys through that same
 * service. ClearFilters resets the communes flag and the text filter along with the base filters.
 */
namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.Query.Internal;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Managers;
    using Lanlavik.Rights;
    using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Module de lookup de INAOProduit.
    /// </summary>
    public class INAOProduitLookupModule : UICustomLookupModule<INAOProduitLookupModule, INAOProduit, INAOProduitView, int, INAOProduitListeFilter, INAOProduitListeFilterView>
    {
        /// <summary>Liste déjà chargée pour les produits</summary>
        private static IList<INAODenomination> listeDenominations { get; set; }

        /// <summary>
        /// Creates the shared cache once per type, so LoadEntities can add to it without null
        /// checks; nothing here removes entries, so a denomination keeps its first product list.
        /// </summary>
        static INAOProduitLookupModule()
        {
            listeDenominations = new List<INAODenomination>();
        }

        public static RightType CommunesProductionRightType
        {
            // ReadOnly only when the production communes concept is visible, otherwise None.
            get { return (VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.CommunesProduction)) ? RightType.ReadOnly : RightType.None; }
        }

        protected override IEnumerable<INAOProduit> LoadEntities()
        {
            BusinessResult result;
            IList<INAOProduit> entities = null;
            IList<INAOProduit> entitiesFiltrees = null;

            // Récupération des produits pour le filtre de la denomination
            if (Params.Entity.InaoDenominationId != null)
            {
                // A null, zero or negative id leaves entities null, so the method returns an empty
                // list.
                if (Params.Entity.InaoDenominationId > 0)
                {
                    // Si la lookup est réservée aux communes de production, les produits sont récupérés indépendamment
                    if (Params.Entity.CommunesProduction)
                    {
                        // The communes path skips the cache, so every load asks the service again
                        // with the current commune list.
                        entities = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeProduitsSuivantDenominationCommunesProduction((int)Params.Entity.InaoDenominationId, Params.Entity.ListeCommunesProduction, out result);
                        if (result.HasViolations())
                        {
                            AffichageErreurs.Afficher(result);
                            entities = null;
                        }
                        else
                        {
                            // Appends a product carrying only the denomination id; it has no
                            // Libelle, so any non-empty "Contient" filter drops it.
                            entities.Add(new INAOProduit() { InaoDenominationId = (int)Params.Entity.InaoDenominationId });
                        }
                    }
                    else
                    {
                        // Récupération de la liste des produits en cache
                        INAODenomination denomination = null;
                        try
                        {
                            // Where already keeps matching ids; Find then yields the first match
                            // or null.
                            denomination = listeDenominations.Where(deno => deno.Id == Params.Entity.InaoDenominationId).ToList().Find(deno => deno.Id == Params.Entity.InaoDenominationId);
                        }
                        catch (InvalidOperationException)
                        {
                            denomination = null;
                        }

                        if (denomination != null)
                        {
                            // The cached list already holds the id-only product appended on the
                            // first load, so it is not added again.
                            entities = denomination.Produits;
                        }
                        else
                        {
                            entities = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeProduitsSuivantDenomination((int)Params.Entity.InaoDenominationId, out result);
                            if (result.HasViolations())
                            {
                                AffichageErreurs.Afficher(result);
                                entities = null;
                            }
                            else
                            {
                                // Same id-only product as the communes path, added before caching
                                // so cached and fresh loads return the same items.
                                entities.Add(new INAOProduit() { InaoDenominationId = (int)Params.Entity.InaoDenominationId });

                                denomination = new INAODenomination();
                                denomination.Id = (int)Params.Entity.InaoDenominationId;
                                denomination.Produits.AddRange(entities);
                                listeDenominations.Add(denomination);
                            }
                        }
                    }
                }
            }

            // Filtre suivant le champ "Contient"
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && entities != null && entities.Count > 0)
            {
                // Both sides are upper-cased, so "bla" matches a Libelle of "Blanc sec".
                entitiesFiltrees = entities.Where(pdt => !string.IsNullOrEmpty(pdt.Libelle) && pdt.Libelle.ToUpper().Contains(Params.Entity.Contient.ToUpper())).ToList();
            }

            // With "Contient" set but no entities loaded, entitiesFiltrees stays null and the null
            // or empty entities decide the result.
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && entitiesFiltrees != null)
            {
                return entitiesFiltrees;
            }
            else
            {
                if (entities == null)
                {
                    return new List<INAOProduit>();
                }
                return entities;
            }
        }

        private ParametreComptaMatDataProvider dataProviderParamatre
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }


        protected override INAOProduit KeyToEntity(int key)
        {
            // mis à jour du service de cache
            if (Items.CurrentItem != null)
            {
                // Registers the current entity before the lookup, so DonnerElement can find it in
                // the service.
                dataProviderParamatre.INAOProduitUIService.AjouterElement(Items.CurrentItem.Entity);
            }
            BusinessResult result;
            INAOProduit entity = dataProviderParamatre.INAOProduitUIService.DonnerElement(key, out result);

            // A failing result is thrown instead of returning a null entity.
            ThrowBusinessResult(result);

            return entity;
        }

        protected override string ViewToText(INAOProduitView view)
        {
            // Every entity shown as text is also registered, which feeds the same service that
            // KeyToEntity reads.
            dataProviderParamatre.INAOProduitUIService.AjouterElement(view.Entity);
            return view.Entity.Libelle;
        }

        public override void ClearFilters()
        {
            base.ClearFilters();
            Params.CommunesProduction = false;
            Params.Contient = null;
        }
    }
}
