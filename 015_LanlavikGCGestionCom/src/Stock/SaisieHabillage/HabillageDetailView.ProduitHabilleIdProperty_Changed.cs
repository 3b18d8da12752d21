/*
 * Handles a change of the dressed product id on a habillage detail line, and acts only while the
 * view is editing. When a product is set, it aligns the stock unit and the packaging with that
 * product. When the module is not loading, the parent is a HabillageView and EstDepuisMiseBt is
 * false, it also aligns the used product, lot, packaging, vintage, cuvee and location. When the
 * product is cleared, it resets the linked ids instead. In both cases it then recomputes the used
 * quantity and refreshes the product key. If a consumption nomenclature view exists, it is told
 * about the change when its line holds a different product.
 */
using System;
using System.Reflection;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Dialogs;
using Lanlavik.Windows.ViewModels;
using Lanlavik.Windows.ViewModels.Services;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.ViewModels.Rules;
using Lanlavik.GC.Common.ViewModels.Controls;
using Lanlavik.GC.ComptaMat.Resources;
using Lanlavik.GC.GestionCom.Locations;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.DataProviders;
using Lanlavik.GC.GestionCom.Tarifs;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    using ProduitService = Lanlavik.GC.GestionCom.Produits.ProduitUIService;
    /// <summary>
    /// Détail d'un habillage
    /// </summary>
    public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
    {
        #region Propriétés

        #region Propriétés modifiables de manière IHM

        #region Produit
        
        /// <summary>
        /// Gestion de changement de la valeur de la propriété
        /// </summary>
        /// <param name="sender">L'objet qui declenchera l'evenement</param>
        /// <param name="e">Contient l'EntityView et l'ancienne Valeur</param>
        private static void ProduitHabilleIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid> e)
        {
            //Le IsEditing forcé dans la property changed permet de faire tourner cette méthode, même si on est pas en saisie
            //En effet, cela est indispensable, sinon lors du FinAjout de l'EV parent du DQE, les valeurs de détail n'ont pas le lot et l'unité de stock renseignés comme dans le produit consommé
            //Par exemple, on ferme un ordre de fabrication avec un dqe qui a un produit avec unité de stock Quantité, Milliard ou Centaine. Le ToUnidata de l'UI est bon, mais pas dans le modèle métier, du fait de la cascade sur le modèle
            if (e.EntityView.IsEditing)
            {
                // A set product drives all the alignment below; the else branch further down
                // handles a cleared product by resetting the linked ids.
                if (e.EntityView.ProduitHabille != null)
                {
                    // Products of type COMMERCIALISABLE keep their own stock unit, and every other
                    // type is forced to the Quantite unit. Ids are compared ignoring case, so two
                    // ids that differ only in case count as equal.
                    if (string.Equals(e.EntityView.ProduitHabille.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                    {
                        // The stock unit is assigned only when the two ids differ, so a unit that
                        // already matches is not written again.
                        if (!string.Equals(e.EntityView.ProduitHabille.UniteStockId, e.EntityView.UniteStockHabilleId, StringComparison.OrdinalIgnoreCase))
                        {
                            e.EntityView.UniteStockHabilleId = e.EntityView.ProduitHabille.UniteStockId;
                        }
                    }
                    else if (string.IsNullOrEmpty(e.EntityView.UniteStockHabilleId) || !string.Equals(e.EntityView.UniteStockHabilleId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                    {
                        // Reached for a product that is not COMMERCIALISABLE when its unit is
                        // empty or is anything other than Quantite.
                        e.EntityView.UniteStockHabilleId = StockCst.UniteStockCode.Quantite;
                    }

                    // When the product was not picked through the lookup, the dressed packaging
                    // follows the product's default packaging, or Guid.Empty when the product has
                    // none.
                    if (e.EntityView.IsSelectLookupProduitHabille == false)
                    {
                        if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitHabille.CondiProduitId))
                        {
                            // The cast runs only after the null-or-empty check, so it never sees a
                            // null value.
                            e.EntityView.CondiHabilleId = (Guid)e.EntityView.ProduitHabille.CondiProduitId;
                        }
                        else
                        {
                            e.EntityView.CondiHabilleId = System.Guid.Empty;
                        }
                    }

                    // This block is skipped while the module is loading, when the parent is not a
                    // HabillageView, or when EstDepuisMiseBt is set.
                    if (!(e.EntityView.Module as SaisieHabillageModule).EnChargement && e.EntityView.ParentView != null && e.EntityView.ParentView is HabillageView && !(e.EntityView.Module as SaisieHabillageModule).EstDepuisMiseBt)
                    {
                        // With MiseSaisieTireBouche on the parent, the used product is taken from
                        // the product whose code equals the dressed article family's code.
                        // Otherwise the used product falls back to the dressed product when the
                        // two VinAlc values are not compatible.
                        if ((e.EntityView.ParentView as HabillageView).MiseSaisieTireBouche)
                        {
                            if (e.EntityView.FamArtHabillee != null)
                            {
                                // The product service is reached through the module acting as an
                                // IObjectProvider, using the default ProduitDataProvider
                                // description.
                                ProduitService svcProduit = (e.EntityView.Module as IObjectProvider).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService;
                                Produit produitArtHabille = svcProduit.DonnerElementParCode(e.EntityView.FamArtHabillee.Code);
                                // The family product is accepted only if it exists, is of type
                                // PRODUIT_VIN_ALCOOL_VRAC and is not already the used product.
                                // This type test uses ordinal ==, unlike the case-insensitive
                                // comparisons elsewhere in the method.
                                if (produitArtHabille != null && produitArtHabille.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC
                                    && !GuidHelper.IsEqual(e.EntityView.ProduitUtiliseId, produitArtHabille.Id))
                                {
                                    e.EntityView.ProduitUtiliseId = produitArtHabille.Id;
                                }
                            }
                        }
                        else if (!GuidHelper.IsEqual(e.EntityView.ProduitUtiliseId, e.EntityView.ProduitHabilleId)
                            && Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstCompatible(e.EntityView.VinAlcHabille, e.EntityView.VinAlcUtilise).IsSuccess == false)
                        {
                            // Example: dressed product A and used product B, whose VinAlc values
                            // are reported incompatible, give ProduitUtiliseId = A. If the values
                            // are compatible, B is kept.
                            e.EntityView.ProduitUtiliseId = e.EntityView.ProduitHabilleId;
                        }

                        // Both branches apply the same rule to products that manage or indicate
                        // lots: copy the used lot when one is set, otherwise clear a dressed lot
                        // that is set. A product with neither flag leaves the lot untouched.
                        if (e.EntityView.IsSelectLookupProduitHabille == false || GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId))
                        {
                            if (e.EntityView.ProduitHabille.GestionStockLot || e.EntityView.ProduitHabille.IndicationLot)
                            {
                                if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                                {
                                    e.EntityView.LotHabilleId = e.EntityView.LotUtiliseId;
                                }
                                else if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId))
                                {
                                    e.EntityView.LotHabilleId = null;
                                }
                            }
                        }
                        else if (e.EntityView.ProduitHabille.GestionStockLot || e.EntityView.ProduitHabille.IndicationLot)
                        {
                            if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                            {
                                e.EntityView.LotHabilleId = e.EntityView.LotUtiliseId;
                            }
                            else if (!GuidHelper.IsNullOrEmpty((e.EntityView.LotHabilleId)))
                            {
                                e.EntityView.LotHabilleId = null;
                            }
                        }

                        // A dressed product that is not PRODUIT_VIN_ALCOOL_VRAC pushes its
                        // packaging, vintage and cuvee to the used side. A PRODUIT_VIN_ALCOOL_VRAC
                        // dressed product instead takes its packaging, vintage and cuvee from the
                        // used side.
                        if (!(e.EntityView.Module as SaisieHabillageModule).EstDepuisMiseBt)
                        {
                            if (!string.Equals(e.EntityView.ProduitHabille.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                            {
                                // The used packaging is overwritten only when none is loaded or
                                // the used product is PRODUIT_VIN_ALCOOL_VRAC. A packaging already
                                // chosen for any other used product therefore stays.
                                if ((e.EntityView.CondiUtilise == null)
                                    || (e.EntityView.ProduitUtilise != null
                                    && e.EntityView.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC))
                                {
                                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitHabille.CondiProduitId))
                                    {
                                        e.EntityView.CondiUtiliseId = (Guid)e.EntityView.ProduitHabille.CondiProduitId;
                                    }
                                    else
                                    {
                                        e.EntityView.CondiUtiliseId = System.Guid.Empty;
                                    }
                                }

                                // Gestion du millesime (VTT 150787, GC-11152)
                                if (e.EntityView.ProduitUtilise == null || (e.EntityView.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && GuidHelper.IsNullOrEmpty(e.EntityView.MillesimeUtiliseId)))
                                {
                                    // A product without vintage clears the used vintage.
                                    if (!GuidHelper.IsEqual(e.EntityView.ProduitHabille.MillesimeId, e.EntityView.MillesimeUtiliseId))
                                    { 
                                        // Applies when there is no used product, or when a
                                        // PRODUIT_VIN_ALCOOL_VRAC used product has no vintage yet.
                                        // The value is written only when the ids differ.
                                        e.EntityView.MillesimeUtiliseId = e.EntityView.ProduitHabille.MillesimeId;
                                    }
                                }

                                // The cuvee condition mirrors the vintage one. Here a used product
                                // that is not PRODUIT_VIN_ALCOOL_VRAC and has no cuvee qualifies,
                                // and the ids must also differ.
                                if ((e.EntityView.ProduitUtilise == null || (e.EntityView.ProduitUtilise.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && GuidHelper.IsNullOrEmpty(e.EntityView.CuveeUtiliseId))) && !GuidHelper.IsEqual(e.EntityView.ProduitHabille.CuveeId, e.EntityView.CuveeUtiliseId))
                                {
                                    // As for the vintage, a product without cuvee clears the used
                                    // cuvee.
                                    e.EntityView.CuveeUtiliseId = e.EntityView.ProduitHabille.CuveeId;
                                }

                            }
                            else
                            {
                                // Packaging is copied from the used side only when a used product
                                // exists and its packaging id is set; otherwise the dressed
                                // packaging set above stays.
                                if (e.EntityView.ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(e.EntityView.CondiUtiliseId))
                                {
                                    e.EntityView.CondiHabilleId = e.EntityView.CondiUtiliseId;
                                }

                                if (e.EntityView.ProduitUtilise != null && e.EntityView.ProduitHabille != null
                                    && !GuidHelper.IsNullOrEmpty(e.EntityView.MillesimeUtiliseId))
                                {
                                    // The vintage is written onto the ProduitHabille object
                                    // itself, not onto an id held by this line. The same applies
                                    // to the cuvee just below.
                                    e.EntityView.ProduitHabille.MillesimeId = e.EntityView.MillesimeUtiliseId;
                                }

                                if (e.EntityView.ProduitUtilise != null && e.EntityView.ProduitHabille != null
                                    && !GuidHelper.IsNullOrEmpty(e.EntityView.CuveeUtiliseId))
                                {
                                    e.EntityView.ProduitHabille.CuveeId = e.EntityView.CuveeUtiliseId;
                                }
                            }
                        }

                        // L'emplacement doit être initialise si le produit n'est pas gere en emplacement
                        if (!e.EntityView.ProduitHabille.GestionEmplacement && !GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementHabilleId))
                        {
                            // The location is cleared for a product not managed by location. Right
                            // after, the default location is applied when the product and the
                            // parent's depot both manage locations, the current location is
                            // missing or belongs to another depot, and a default exists.
                            e.EntityView.EmplacementHabilleId = null;
                        }

                        // Met l'emplacement par defaut si le produit est gere en emplacement mais pas l'emplacement
                        if (e.EntityView.ProduitHabille.GestionEmplacement && (e.EntityView.ParentView as HabillageView).Depot != null && (e.EntityView.ParentView as HabillageView).Depot.GestionEmplacement
                            && (e.EntityView.EmplacementHabille == null || !GuidHelper.IsEqual(e.EntityView.EmplacementHabille.DepotId, (e.EntityView.ParentView as HabillageView).DepotId))
                            && e.EntityView.EmplacementParDefaut != null)
                        {
                            // Obligé de passer par le EmplacementView car on a la liste de emplacement en source dans la grille

                            e.EntityView.EmplacementHabilleId = e.EntityView.EmplacementParDefaut.EmplacementId;
                        }
                    }
                }
                else
                {
                    //On réinitialise les id des entités liées en fonction du produit

                    if (!GuidHelper.IsEqual(e.EntityView.CondiHabilleId, System.Guid.Empty))
                    {
                        // With no product, each linked id is reset only when it holds a value, so
                        // empty values are not written again.
                        e.EntityView.CondiHabilleId = System.Guid.Empty;
                    }

                    // The used packaging is cleared only if no used product remains, since it may
                    // still belong to that used product.
                    if (GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtiliseId)
                        && !GuidHelper.IsNullOrEmpty(e.EntityView.CondiUtiliseId))
                    {
                        e.EntityView.CondiUtiliseId = System.Guid.Empty;
                    }

                    // The dressed lot and location are set to null rather than Guid.Empty.
                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId))
                    {
                        e.EntityView.LotHabilleId = null;
                    }

                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementHabilleId))
                    {
                        e.EntityView.EmplacementHabilleId = null;
                    }

                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.ClientId))
                    {
                        // The client id is also dropped when the product is cleared.
                        e.EntityView.ClientId = null;
                    }
                }
                
                //Gestion des taux d'unitées
                e.EntityView.RecalculerQtUtilisee();
                // RecalculerQtUtilisee and this key refresh run for both a set and a cleared
                // product. RenseignerProduitHabilleKey receives this same view as its argument.
                e.EntityView.RenseignerProduitHabilleKey(e.EntityView);
                
                //Notification changement donnee nomenclature de consommation
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {
                    // The nomenclature line is looked up by this detail's Id. It is notified only
                    // when its product differs from the new ProduitHabilleId, with ProduitModifie
                    // and null for the three middle values.
                    NomencConsoLigneView nomencConsoLigneView = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                    if (nomencConsoLigneView != null
                        && !GuidHelper.IsEqual(e.EntityView.ProduitHabilleId, nomencConsoLigneView.ProduitId))
                    {
                        (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.ProduitModifie
                            , null, null, null, e.EntityView.ProduitHabilleId);
                    }
                }
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
