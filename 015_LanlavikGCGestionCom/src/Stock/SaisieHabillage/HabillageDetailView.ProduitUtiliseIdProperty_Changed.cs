/*
 * While a habillage detail row is being edited, a change to the used product id re-derives the
 * row's dependent fields. When ProduitUtilise, FamArtUtilise and VinAlcUtilise are all loaded,
 * vintage, cuvee, nomenclature, conditioning, lot, stock unit and location are cleared or copied
 * from the product and from the parent HabillageView's depot. The conditioning is then looked up
 * to decide whether apposition-only stays on. If any of the three is missing, those ids are reset
 * instead. Both paths end by recomputing quantity, key, price, detention right and degree, in that
 * order.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    using System;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Data;
    using SaisieHabillageModule = Lanlavik.GC.GestionCom.Stock.SaisieHabillageModule;

    public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
    {
        /// <summary>
        /// The handler is static, so the edited row comes from e.EntityView and the new id from
        /// e.CurrentValue.
        /// </summary>
        private static void ProduitUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, System.Guid> e)
        {
            // Outside edit mode nothing is touched, so rows that are not being edited keep their
            // stored values.
            if (e.EntityView.IsEditing)
            {
                BusinessResult businessResult;
                bool bConditionnementNotFound;

                // All three related objects are needed because the rules below read flags from
                // each one; if any is null, the else branch resets the ids.
                if (e.EntityView.ProduitUtilise != null && e.EntityView.FamArtUtilise != null && e.EntityView.VinAlcUtilise != null)
                {
                    // When the product came from the lookup selection, this block is skipped and
                    // the existing vintage, cuvee, nomenclature and conditioning are kept.
                    if (!e.EntityView.IsSelectLookupProduitUtilisee)
                    {
                        if (e.EntityView.VinAlcUtilise.Millesime == false && !GuidHelper.IsNullOrEmpty(e.EntityView.MillesimeUtiliseId))
                        {
                            e.EntityView.MillesimeUtiliseId = null;
                        }

                        if (e.EntityView.FamArtUtilise.StockDetailCuvee == false && !GuidHelper.IsNullOrEmpty(e.EntityView.CuveeUtiliseId))
                        {
                            e.EntityView.CuveeUtiliseId = null;
                        }

                        // In this block the nomenclature is cleared whatever the product type.
                        if (!GuidHelper.IsNullOrEmpty(e.EntityView.NomencUtiliseId))
                        {
                            e.EntityView.NomencUtiliseId = null;
                        }

                        // Only COMMERCIALISABLE products copy conditioning, vintage and cuvee from
                        // the product; other types keep their current values.
                        if (e.EntityView.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE)
                        {
                            // If the product has no CondiProduitId, CondiUtiliseId keeps its
                            // previous value.
                            if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtilise.CondiProduitId))
                            {
                                e.EntityView.CondiUtiliseId = e.EntityView.ProduitUtilise.CondiProduitId.Value;
                            }

                            // Each copy is guarded by an equality check, so a setter runs only
                            // when the value actually differs.
                            if (e.EntityView.VinAlcUtilise.Millesime == true && !GuidHelper.IsEqual(e.EntityView.MillesimeUtiliseId, e.EntityView.ProduitUtilise.MillesimeId))
                            {
                                e.EntityView.MillesimeUtiliseId = e.EntityView.ProduitUtilise.MillesimeId;
                            }

                            if (e.EntityView.FamArtUtilise.StockDetailCuvee == true && !GuidHelper.IsEqual(e.EntityView.CuveeUtiliseId, e.EntityView.ProduitUtilise.CuveeId))
                            {
                                e.EntityView.CuveeUtiliseId = e.EntityView.ProduitUtilise.CuveeId;
                            }
                        }
                    }

                    //// stock lot uniquement sur les produits commercialisables
                    if (e.EntityView.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE)
                    {
                        // A lot is taken when the product manages or indicates lots, and either
                        // the product did not come from the lookup or no lot is set yet. For
                        // example, a lookup selection that already has a lot fails this test and
                        // reaches the branch that clears it.
                        if ((!e.EntityView.IsSelectLookupProduitUtilisee || GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                            && (e.EntityView.ProduitUtilise.GestionStockLot || e.EntityView.ProduitUtilise.IndicationLot))
                        {
                            // If ArticleUtilise has a lot, that lot is used; otherwise any
                            // existing lot is cleared.
                            if (e.EntityView.ArticleUtilise != null && !GuidHelper.IsNullOrEmpty(e.EntityView.ArticleUtilise.LotId))
                            {
                                e.EntityView.LotUtiliseId = new Nullable<Guid>(e.EntityView.ArticleUtilise.LotId);
                            }
                            else if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                            {
                                e.EntityView.LotUtiliseId = null;
                            }
                        }
                        else if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                        {
                            e.EntityView.LotUtiliseId = null;
                        }
                    }

                    if (e.EntityView.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE)
                    {
                        if (!e.EntityView.ProduitUtilise.UniteStockId.Equals(e.EntityView.UniteStockUtiliseId))
                        {
                            e.EntityView.UniteStockUtiliseId = e.EntityView.ProduitUtilise.UniteStockId;
                        }
                    }
                    else
                    {
                        // Non-commercialisable products are always counted in the Quantite unit;
                        // the empty check comes first so that Equals is never called on a null
                        // string.
                        if (string.IsNullOrEmpty(e.EntityView.UniteStockUtiliseId) || !e.EntityView.UniteStockUtiliseId.Equals(StockCst.UniteStockCode.Quantite))
                        {
                            e.EntityView.UniteStockUtiliseId = StockCst.UniteStockCode.Quantite;
                        }
                    }

                    // Destruction emplacement si gestion desactivée
                    if (e.EntityView.ProduitUtilise.GestionEmplacement == false && !GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementUtiliseId))
                    {
                        e.EntityView.EmplacementUtiliseId = null;
                    }

                    // Proposition de l'emplacement défaut si il existe et si l'emplacement est géré
                    if (e.EntityView.ProduitUtilise.GestionEmplacement == true && (e.EntityView.ParentView as HabillageView).Depot != null && (e.EntityView.ParentView as HabillageView).Depot.GestionEmplacement == true)
                    {
                        // The current location is replaced when there is none or it belongs to
                        // another depot; if there is no EmplacementParDefaut, the current one
                        // stays.
                        if (e.EntityView.EmplacementUtilise == null || !GuidHelper.IsEqual(e.EntityView.EmplacementUtilise.DepotId, (e.EntityView.ParentView as HabillageView).DepotId))
                        {
                            if (e.EntityView.EmplacementParDefaut != null)
                            {
                                e.EntityView.EmplacementUtiliseId = new Nullable<Guid>(e.EntityView.EmplacementParDefaut.EmplacementId);
                            }
                        }
                    }

                    // A null result from DonnerElementCondiLoge for CondiUtiliseId marks the
                    // conditioning as not found. The result is computed before ThrowBusinessResult
                    // so that the outcome is reported first.
                    bConditionnementNotFound = ((IObjectProvider)e.EntityView.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElementCondiLoge(e.EntityView.CondiUtiliseId, out businessResult) == null;

                    e.EntityView.ThrowBusinessResult(businessResult);

                    if (e.EntityView.AppositionSeule.Value)
                    {
                        // Apposition-only is switched off for tire-bouchon entry, for a missing
                        // conditioning or for a product without a CRD capsule.
                        if ((e.EntityView.ParentView as HabillageView).MiseSaisieTireBouche || bConditionnementNotFound || e.EntityView.VinAlcUtilise.EstSansCapsuleCRD)
                        {
                            e.EntityView.AppositionSeule = false;
                        }
                    }

                    // Without a CRD capsule the apposition mode is forced to SansApposition,
                    // regardless of the checks above.
                    if (e.EntityView.VinAlcUtilise.EstSansCapsuleCRD)
                    {
                        e.EntityView.AppositionModeId = StockCst.AppositionModeCode.SansApposition;
                    }
                }
                else
                {
                    // Without a complete product, the conditioning goes back to Guid.Empty and the
                    // other ids to null, each assigned only when it is not already empty.
                    if (!GuidHelper.IsEqual(e.EntityView.CondiUtiliseId, Guid.Empty))
                    {
                        e.EntityView.CondiUtiliseId = Guid.Empty;
                    }

                    if (!GuidHelper.IsEqual(e.EntityView.MillesimeUtiliseId, Guid.Empty))
                    {
                        e.EntityView.MillesimeUtiliseId = null;
                    }

                    if (!GuidHelper.IsEqual(e.EntityView.CuveeUtiliseId, Guid.Empty))
                    {
                        e.EntityView.CuveeUtiliseId = null;
                    }

                    if (!GuidHelper.IsEqual(e.EntityView.NomencUtiliseId, Guid.Empty))
                    {
                        e.EntityView.NomencUtiliseId = null;
                    }

                    if (!GuidHelper.IsEqual(e.EntityView.LotUtiliseId, Guid.Empty))
                    {
                        e.EntityView.LotUtiliseId = null;
                    }

                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementUtiliseId))
                    {
                        e.EntityView.EmplacementUtiliseId = null;
                    }
                }

                // These steps run on both paths, after every id has been settled, so the quantity,
                // key and price see the final values.
                e.EntityView.RecalculerQtUtilisee();
                e.EntityView.RenseignerProduitUtiliseKey(e.EntityView);

                // AppositionSeule is read again here because it may have been turned off above;
                // the synchronisation runs only if it is still on.
                if (e.EntityView.AppositionSeule.Value)
                {
                    e.EntityView.AppositionSeuleSynchronisation();
                }

                e.EntityView.MAJPrixUnitaire();
                // The detention right is derived from the new id in e.CurrentValue and the
                // SaisieHabillageModule, not from the ProduitUtilise object.
                e.EntityView.PdtUtiliseDetentionDroitId = DeterminerPdtUtiliseDroitDetentionId(e.CurrentValue, e.EntityView.Module as SaisieHabillageModule);

                // Mise à jour du degré
                if (e.EntityView.DegreVisibilite == Visibility.Visible)
                {
                    // The degree uses the product's own MillesimeId rather than
                    // MillesimeUtiliseId, and Degre is assigned only when the value changes.
                    var bigNum = e.EntityView.RecupererDegre(e.EntityView.ProduitUtilise, e.EntityView.VinAlcUtilise, e.EntityView.ProduitUtilise.MillesimeId);
                    if (e.EntityView.Degre != bigNum)
                    {
                        e.EntityView.Degre = bigNum;
                    }
                }
            }
        }
    }
}
