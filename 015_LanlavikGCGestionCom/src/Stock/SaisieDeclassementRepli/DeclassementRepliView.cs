/*
 * Drives the entry view for a stock movement whose TypeSortie is Declassement or Repli, taking
 * quantity from an origin detail (ProduitEntrantDetail) into a destination detail
 * (ProduitSortantDetail). The constructor hooks handlers onto static descriptors of this view and
 * of StockProduitView. Through them, origin edits reach the destination (conditioning, millesime,
 * fiscal state, detention, lot), bottles flow into Volume, Volume and Degre into VolAlcPur, and
 * several changes refresh PrixUnitaire. Validating chains date, millesime, rule, manipulation and
 * stock checks, while computed properties supply labels, bold markers and field rights.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.GestionCom.Interop;
using UIContext = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDeclassementRepli
{
    using Manipulation = Lanlavik.GC.ComptaMat.Parametre.Manipulation; // System.Windows.Input holds another
    public partial class DeclassementRepliView
    {
        /// <summary>
        /// Gate for the destination-product check in ProduitKeyProperty_Changing. It starts false
        /// and turns true when the entity instance is initialized. ProduitKeyProperty_Changed holds
        /// it false while it empties the destination detail, so a ProduitKey change raised during
        /// that reset does not run the alcohol and millesime checks.
        /// </summary>
        private bool estProduitStockVitiIdAVerifier = false;

        /// <summary>
        /// Subscriptions go through static members, so each constructed view adds its own handlers
        /// to shared events. The StockProduitView descriptors serve both the origin and the
        /// destination detail, so the handlers here read from one detail and write to the other
        /// rather than relying on the sender.
        /// </summary>
        public DeclassementRepliView()
        {
            DeclassementRepliViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DeclassementRepli, DeclassementRepliView>>(DeclassementRepliViewInstance_SetDefaultValues);

            DeclassementRepliViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DeclassementRepli, DeclassementRepliView>>(DeclassementRepliViewInstance_Validating);

            DeclassementRepliViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DeclassementRepli, DeclassementRepliView>>(DeclassementRepliViewInstance_Initialized);

            NbrBouteillesProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Int32?>>(NbrBouteillesProperty_Changing);
            NbrBouteillesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Int32?>>(NbrBouteillesProperty_Changed);

            PrixUnitaireProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Double?>>(PrixUnitaireProperty_Changing);

            DegreProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Double?>>(DegreProperty_Changing);
            DegreProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Double?>>(DegreProperty_Changed);

            VolumeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Decimal?>>(VolumeProperty_Changed);

            // ProduitKey gets a Changing handler, which adds errors to the pending change's
            // BusinessResult, and a Changed handler, which empties the destination detail once the
            // new key is in place.
            Produits.StockProduitView.ProduitKeyProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey>>(ProduitKeyProperty_Changing);
            Produits.StockProduitView.ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey>>(ProduitKeyProperty_Changed);

            Produits.StockProduitView.IdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid>>(IdProperty_Changed);

            Produits.StockProduitView.EtatFiscalIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, String>>(EtatFiscalIdProperty_Changing);

            Produits.StockProduitView.MillesimeIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid?>>(MillesimeIdProperty_Changing);
            Produits.StockProduitView.CondiIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid>>(CondiIdProperty_Changed);
            Produits.StockProduitView.MillesimeIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?>>(MillesimeIdProperty_Changed);
            Produits.StockProduitView.CuveeIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?>>(CuveeIdProperty_Changed);
            Produits.StockProduitView.EtatFiscalIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String>>(EtatFiscalIdProperty_Changed);
            Produits.StockProduitView.DetentionDroitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String>>(DetentionDroitIdProperty_Changed);
            Produits.StockProduitView.LotIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?>>(LotIdProperty_Changed);

            // The millesime lookup opened from a StockProduitView MillesimeId field gets its
            // filter parameters from MillesimeDestinationLookup_Initialize.
            MillesimeLookupModule.LookupEvents[Produits.StockProduitView.MillesimeIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<MillesimeFiltre>>(MillesimeDestinationLookup_Initialize);

            MillesimeDestinationIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Guid>>(MillesimeDestinationIdProperty_Changed);
        }

        /// <summary>
        /// Once the instance is initialized, product key changes on the details run the destination
        /// checks in ProduitKeyProperty_Changing.
        /// </summary>
        private void DeclassementRepliViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DeclassementRepli, DeclassementRepliView> e)
        {
            estProduitStockVitiIdAVerifier = true;
        }

        /// <summary>
        /// Opens an edit on the detail whose millesime is about to change, before the new value is
        /// applied; that detail may be the origin or the destination.
        /// </summary>
        private void MillesimeIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid?> e)
        {
            e.EntityView.BeginEdit();
        }

        /// <summary>
        /// Reacts to a new product key by emptying the destination detail. Quantities go back to
        /// zero, then the destination Id, conditioning, millesime, cuvée, fiscal state, stock unit,
        /// detention and lot are cleared. Each field is guarded so that an already empty one is not
        /// reassigned.
        /// </summary>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // Runs only when the module is a SaisieDeclassementRepliModule, no lookup is recorded
            // in NomLookupDeclenchee, and the destination already has an Id; with an empty
            // destination Id there is nothing to reset.
            if (ModuleDeclassementRepli != null && ModuleDeclassementRepli.NomLookupDeclenchee == SaisieDeclassementRepliModule.NomDesLookups.Aucun && !GuidHelper.IsNullOrEmpty(ProduitSortantDetail.Id))
            {
                // A null Volume compares as different from 0 under C# lifted operators, so it is
                // set to zero as well; the same holds for a null bottle count below.
                if (Volume != 0)
                {
                    Volume = Decimal.Zero;
                }
                if (NbrBouteilles != 0)
                {
                    NbrBouteilles = 0;
                }

                // Held false during the reset and set back to true at its end, so the destination
                // check in ProduitKeyProperty_Changing is skipped for changes raised by these
                // assignments.
                estProduitStockVitiIdAVerifier = false;

                // Writes to the destination detail are preceded by BeginEdit when it is not
                // already editing; the same pattern recurs in the other handlers that write to
                // ProduitSortantDetail.
                if (!ProduitSortantDetail.IsEditing)
                {
                    ProduitSortantDetail.BeginEdit();
                }

                ProduitSortantDetail.Id = Guid.Empty;
                if (ProduitSortantDetail.CondiId != Guid.Empty)
                {
                    ProduitSortantDetail.CondiId = Guid.Empty;
                }
                if (!GuidHelper.IsNullOrEmpty(ProduitSortantDetail.MillesimeId))
                {
                    ProduitSortantDetail.MillesimeId = Guid.Empty;
                }
                if (!GuidHelper.IsNullOrEmpty(ProduitSortantDetail.CuveeId))
                {
                    ProduitSortantDetail.CuveeId = Guid.Empty;
                }
                if (!String.IsNullOrEmpty(ProduitSortantDetail.EtatFiscalId))
                {
                    ProduitSortantDetail.EtatFiscalId = null;
                }
                if (!String.IsNullOrEmpty(ProduitSortantDetail.UniteStockId))
                {
                    ProduitSortantDetail.UniteStockId = null;
                }
                if (!String.IsNullOrEmpty(ProduitSortantDetail.DetentionDroitId))
                {
                    ProduitSortantDetail.DetentionDroitId = null;
                }
                if (!GuidHelper.IsNullOrEmpty(ProduitSortantDetail.LotId))
                {
                    ProduitSortantDetail.LotId = null;
                }
                if (!string.IsNullOrEmpty(ProduitSortantDetail.UniteStockId))
                {
                    ProduitSortantDetail.UniteStockId = null;
                }
                estProduitStockVitiIdAVerifier = true;
            }
        }

        /// <summary>
        /// Checks a proposed product key before it is applied. First,
        /// StockProduitRules.ControlerConditionnement gets the key and the destination detail's
        /// product and conditioning lookups, passed as method groups. Its boolean result goes to
        /// the origin's SynchroAutoCondi only when CheckBusinessResult accepts it. Then, with the
        /// gate flag set, the proposed product is resolved through its family to a VinAlc, which
        /// can adjust the destination millesime and can add AlcoolInterdit.
        /// </summary>
        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // Permet, lors de la sélection d'un conditionnement sur l'entrant de synchroniser ou non la recherche du
            // conditionnement sur le sortant
            var resultCondi = StockProduitRules.ControlerConditionnement(e.ProposedValue, ProduitSortantDetail.DonnerProduit, ProduitSortantDetail.DonnerConditionnement, e.EntityView.UpdatingEntity, false);
            if (CheckBusinessResult(resultCondi))
            {
                ProduitEntrantDetail.SynchroAutoCondi = resultCondi.Value;
            }

            if (estProduitStockVitiIdAVerifier)
            {
                if (ModuleDeclassementRepli != null)
                {
                    // A null proposed key ends the check here, after SynchroAutoCondi has already
                    // been updated.
                    if (e.ProposedValue == null) return;
                    // Affectation du produit de destination
                    Lanlavik.GC.GestionCom.Produits.Produit produitDestination = ProduitSortantDetail.DonnerProduit(e.ProposedValue);
                    if (produitDestination != null)
                    {
                        BusinessResult famillePdtSortant;
                        // FamPdtId.Value is read without a HasValue test, so the resolved product
                        // must carry a family id here; the lookup result is handed to
                        // ThrowBusinessResult before famArtSortant is used.
                        var famArtSortant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService
                                                    .DonnerElement(produitDestination.FamPdtId.Value, out famillePdtSortant);
                        ThrowBusinessResult(famillePdtSortant);

                        if (famArtSortant != null)
                        {
                            // Affectaion du vin alc de destination
                            BusinessResult vinAlcResult;
                            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcSortant = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(famArtSortant.VinAlcId, out vinAlcResult);
                            ThrowBusinessResult(vinAlcResult);

                            // The destination millesime is adjusted only when the destination
                            // VinAlc lookup is the one that triggered this change; the alcohol
                            // check below runs whatever lookup triggered it.
                            if (ModuleDeclassementRepli.NomLookupDeclenchee == SaisieDeclassementRepliModule.NomDesLookups.LookupVinAlcDeDestination)
                            {
                                ControlerMillesime(produitDestination, vinAlcSortant);
                            }

                            if (vinAlcSortant != null)
                            {
                                // EstConcerneParAlcoolPur receives the type, quality and fiscal
                                // label of the proposed product's VinAlc. A true answer places the
                                // error on ProduitEntrantDetail.ProduitKey, whichever detail
                                // raised the change.
                                if (VinAlcRules.EstConcerneParAlcoolPur(vinAlcSortant.TypeVinAlcId, vinAlcSortant.QualiteAlcId, vinAlcSortant.DematLibelleFiscal))
                                {
                                    // Alcool interdit
                                    e.BusinessResult.AddError(() => ProduitEntrantDetail.ProduitKey,
                                        GestionCom.BusinessErrorKindsGestionCom.DeclassementRepli.AlcoolInterdit,
                                        BusinessErrorResGestionCom.DeclassementRepli.AlcoolInterdit);
                                    CheckBusinessResult(famillePdtSortant);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets MillesimeDestinationId from the chosen product when its VinAlc is millésimé or the
        /// product already carries a millesime. A COMMERCIALISABLE product gives its own millesime,
        /// read with .Value, so it must have one. Otherwise, if the current destination product
        /// exists and is not COMMERCIALISABLE, the origin detail's millesime (or Guid.Empty) is
        /// used and also written to the destination detail. Example: VinAlc.Millesime false and
        /// produit.MillesimeId null change nothing.
        /// </summary>
        private void ControlerMillesime(Lanlavik.GC.GestionCom.Produits.Produit produit, Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc)
        {
            if (vinAlc.Millesime || !GuidHelper.IsNullOrEmpty(produit.MillesimeId))
            {
                if (String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                {
                    MillesimeDestinationId = produit.MillesimeId.Value;
                }
                else
                {
                    // ProduitSortant is reloaded from ProduitSortantDetail.Id through the product
                    // service, so it reflects the destination detail as currently stored, not
                    // necessarily the product passed in.
                    if (ProduitSortant != null)
                    {
                        if (!String.Equals(ProduitSortant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                        {
                            MillesimeDestinationId = ProduitEntrantDetail.MillesimeId.HasValue ? ProduitEntrantDetail.MillesimeId.Value : Guid.Empty;
                            ProduitSortantDetail.MillesimeId = MillesimeDestinationId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses the SousCRD fiscal state, compared without case, on a Declassement for a
        /// COMMERCIALISABLE product that has an article and a family. The check is skipped while
        /// either detail is in the middle of a lookup product selection. The violation is recorded
        /// on EtatFiscalId with the article's short label as message argument; under Repli, or for
        /// other product types, the value passes.
        /// </summary>
        private void EtatFiscalIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, String> e)
        {
            if (!ProduitEntrantDetail.IsSelectLookupProduit && !ProduitSortantDetail.IsSelectLookupProduit &&
                this.TypeSortie == StockCst.TypeSortieDeclaRepliEnum.Declassement &&
                e.EntityView.ArticleUtilise != null &&
                e.EntityView.ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtilise.FamPdtId) &&
                String.Equals(e.EntityView.ProduitUtilise.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(e.ProposedValue, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                // Pas de Sous-CRD sur les déclassements.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["EtatFiscalId"].Violations.Add(
                    GestionCom.BusinessErrorKindsGestionCom.DeclassementRepli.ArticleSousCRD, BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.DeclassementRepli.ArticleSousCRD, e.EntityView.ArticleUtilise.LibCourt);
            }
        }

        /// <summary>
        /// Follows a conditioning change on either detail in four steps. A detail that is selecting
        /// through a lookup takes its Id from the changed key. On a manual change Volume is derived
        /// or the bottles are zeroed. The origin conditioning is copied to the destination when
        /// neither product is COMMERCIALISABLE. Finally the unit price is refreshed.
        /// </summary>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (ProduitSortantDetail.IsSelectLookupProduit)
            {
                // The Id comes from the "Id" entry of the changed view's ProduitKey, cast to Guid;
                // if both flags are set, both details receive the same key.
                ProduitSortantDetail.Id = (Guid)e.EntityView.ProduitKey["Id"];
            }

            if (ProduitEntrantDetail.IsSelectLookupProduit)
            {
                ProduitEntrantDetail.Id = (Guid)e.EntityView.ProduitKey["Id"];
            }

            // Outside any lookup, a conditioning that the origin detail's EstCondiLoge accepts for
            // the new value triggers CalculVolume from the bottle count; any other conditioning
            // sets NbrBouteilles to 0.
            if (!ProduitEntrantDetail.IsSelectLookupProduit && !ProduitSortantDetail.IsSelectLookupProduit && ModuleDeclassementRepli.NomLookupDeclenchee == SaisieDeclassementRepliModule.NomDesLookups.Aucun)
            {
                if (ProduitEntrantDetail.EstCondiLoge(e.CurrentValue))
                {
                    CalculVolume();
                }
                else
                {
                    NbrBouteilles = 0;
                }
            }

            if (!ProduitSortantDetail.IsEditing)
            {
                ProduitSortantDetail.BeginEdit();
            }

            // Si le produit d'origine s'est un alcool ou un vracVin, dans ce cas on met à jour le conditionnement du produit de destination 
            if (ProduitEntrant != null && !String.Equals(ProduitEntrant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase) &&
                ProduitSortant != null && !String.Equals(ProduitSortant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
            {
                ProduitSortantDetail.CondiId = ProduitEntrantDetail.CondiId;
            }

            // Runs last, so the cost price is looked up with the destination conditioning just
            // copied above.
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Negative bottle counts are refused only when the origin conditioning is logé or the
        /// origin article is a BIB. Zero is accepted, and a null proposed value passes because a
        /// lifted comparison with null is false.
        /// </summary>
        private void NbrBouteillesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Int32?> e)
        {
            if (EstCondiLoge || EstBibEntrant)
            {
                if (e.ProposedValue < 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["NbrBouteilles"].Violations.Add(
                        GestionCom.BusinessErrorKindsGestionCom.DeclassementRepli.NbrBouteillesSupZero, BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.DeclassementRepli.NbrBouteillesSupZero);
                }
            }
        }

        /// <summary>
        /// Any negative price, for example -0.01, adds PrixNegatif on the property being changed;
        /// zero and null pass.
        /// </summary>
        private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Double?> e)
        {
            if (e.ProposedValue < 0d)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }

        /// <summary>
        /// Pushes the view-only destination millesime onto the destination detail. The IsEqual
        /// guard skips the write when the value did not really change. This limits back-and-forth
        /// with MillesimeIdProperty_Changed, which itself writes both MillesimeDestinationId and
        /// the detail's MillesimeId.
        /// </summary>
        private void MillesimeDestinationIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Guid> e)
        {
            if (!GuidHelper.IsEqual(e.OldValue, e.CurrentValue))
            {
                ProduitSortantDetail.MillesimeId = e.CurrentValue;
            }
        }

        /// <summary>
        /// Runs for a millesime change on either detail. An empty new value first clears
        /// MillesimeDestinationId. If the destination VinAlc is millésimé, the destination
        /// millesime comes from the origin product when that product is COMMERCIALISABLE.
        /// Otherwise, when the destination product exists and is not COMMERCIALISABLE, it comes
        /// from the origin detail and is copied to the destination detail. The price is refreshed
        /// in every case.
        /// </summary>
        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid?> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                MillesimeDestinationId = Guid.Empty;
            }

            // Si le produit d'origine est un alcool ou un vacVin (millésimé), dans ce cas on met à jour le millsime du produit de destination 
            if (ProduitSortantDetail.VinAlcUtilise != null && ProduitSortantDetail.VinAlcUtilise.Millesime)
            {
                // Here the millesime comes from the stored origin product record, not from the
                // origin detail's MillesimeId as in the other branch.
                if (ProduitEntrant != null && String.Equals(ProduitEntrant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                {
                    MillesimeDestinationId = ProduitEntrant.MillesimeId.HasValue ? ProduitEntrant.MillesimeId.Value : Guid.Empty;
                }
                else
                {
                    if (ProduitSortant != null)
                    {
                        if (!String.Equals(ProduitSortant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                        {
                            MillesimeDestinationId = ProduitEntrantDetail.MillesimeId.HasValue ? ProduitEntrantDetail.MillesimeId.Value : Guid.Empty;
                            ProduitSortantDetail.MillesimeId = MillesimeDestinationId;
                        }
                    }
                }
            }

            MAJPrixUnitaire();
        }

        /// <summary>
        /// The cuvée is one of the keys passed to RecupererPrixRevient, so a change only needs a
        /// price refresh.
        /// </summary>
        private void CuveeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid?> e)
        {
            MAJPrixUnitaire();
        }

        /// <summary>
        /// The destination always takes the origin fiscal state, whichever detail raised the
        /// change. The price is then recomputed because EtatFiscalId is part of the cost price
        /// lookup.
        /// </summary>
        private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, String> e)
        {
            if (!ProduitSortantDetail.IsEditing)
            {
                ProduitSortantDetail.BeginEdit();
            }
            ProduitSortantDetail.EtatFiscalId = ProduitEntrantDetail.EtatFiscalId;
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Copies the origin DetentionDroitId onto the destination; it is not an argument of
        /// RecupererPrixRevient, so no price refresh follows.
        /// </summary>
        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, String> e)
        {
            if (!ProduitSortantDetail.IsEditing)
            {
                ProduitSortantDetail.BeginEdit();
            }
            ProduitSortantDetail.DetentionDroitId = ProduitEntrantDetail.DetentionDroitId;
        }

        /// <summary>
        /// Decides whether the destination lot follows the origin lot. Without a destination VinAlc
        /// the lot is copied. With one, its INAO appellation is loaded when it has an id and
        /// EstProduitContexteChampagneRCA is consulted; the lot is copied only when that answer is
        /// false. When the answer is true, or the check is rejected, the destination keeps its own
        /// lot, which LotSortantRight makes editable in the true case.
        /// </summary>
        private void LotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            if (!ProduitSortantDetail.IsEditing)
            {
                ProduitSortantDetail.BeginEdit();
            }

            // Vérification si le produit est de contexte Champagne RCA, dans ce cas, on écrase le lot de l'entrant avec le lot du produit sortant
            if (VinAlcSortant != null)
            {
                INAOAppellation inaoAppellation = null;
                if (VinAlcSortant.InaoAppelationId.HasValue)
                {
                    var inaoAppelation = Module.InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(VinAlcSortant.InaoAppelationId.Value);
                    if (CheckBusinessResult(inaoAppelation))
                    {
                        inaoAppellation = inaoAppelation.Value;
                    }
                }

                // The registre flag passed here is true when PossedeModuleRegistreDeCaveActif or
                // PossedeModuleRegistreDeCaveAutonomeActif is set in the default UI context.
                var resultContexteChampagneRCA = ProduitRules.EstProduitContexteChampagneRCA(ProduitSortant, VinAlcSortant, inaoAppellation, UIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, ConditionnementSortant);
                if (CheckBusinessResult(resultContexteChampagneRCA))
                {
                    if (resultContexteChampagneRCA.Value == false)
                    {
                        ProduitSortantDetail.LotId = ProduitEntrantDetail.LotId;
                    }
                }
            }
            else
            {
                ProduitSortantDetail.LotId = ProduitEntrantDetail.LotId;
            }
        }

        /// <summary>
        /// A new bottle count recomputes Volume only when the origin has a resolved conditioning,
        /// which CalculVolume dereferences; the resulting Volume change then recomputes VolAlcPur.
        /// </summary>
        private void NbrBouteillesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Int32?> e)
        {
            if (ProduitEntrantDetail.CondiUtilise != null)
            {
                CalculVolume();
            }
        }

        /// <summary>
        /// VolAlcPur is Volume × Degre / 100 whenever a degree is set, with no strong-alcohol test:
        /// Volume 250 at Degre 40 gives 250 × 40 / 100 = 100. A null Volume makes the lifted
        /// product null, so VolAlcPur becomes null; clearing the degree also clears VolAlcPur.
        /// </summary>
        private void DegreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Double?> e)
        {
            Int32 CENT = 100;
            if (e.CurrentValue.HasValue)
            {
                VolAlcPur = ((Volume * System.Convert.ToDecimal(Degre.Value)) / (Decimal)CENT);
            }
            else
            {
                VolAlcPur = null;
            }
        }

        /// <summary>
        /// Accepts degrees from 0 to 100 inclusive: 100.5 or -1 add DegreNonValide, while null
        /// passes because both lifted comparisons are false.
        /// </summary>
        private void DegreProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeclassementRepli, DeclassementRepliView, Double?> e)
        {
            if ((e.ProposedValue < 0.00D) || (e.ProposedValue > 100.00D))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.DegreNonValide,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCommon.ErreursCommunes.DegreNonValide);
            }
        }

        /// <summary>
        /// Unlike the degree handler, this one keeps VolAlcPur only for a strong-alcohol origin
        /// with a degree: Volume 70 at Degre 45 gives 70 × 45 / 100 = 31.5. Any other case,
        /// including a missing degree, sets VolAlcPur to null.
        /// </summary>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeclassementRepli, DeclassementRepliView, Decimal?> e)
        {
            Int32 CENT = 100;

            if (ProduitEstAlcFort)
            {
                if (Degre.HasValue)
                {
                    VolAlcPur = ((Volume * System.Convert.ToDecimal(Degre.Value)) / (Decimal)CENT);
                    return;
                }
            }
            VolAlcPur = null;
        }

        /// <summary>
        /// Converts the bottle count into a volume with StockRules.ConvQtStockVersVolume, using the
        /// origin stock unit, the conditioning's volume and code, and the packaging's parcel
        /// quantity and code. NbrBouteilles must hold a value and CondiUtilise must be set, since
        /// both are dereferenced. The out error is passed to CheckBusinessResult only after Volume
        /// has been assigned.
        /// </summary>
        private void CalculVolume()
        {
            BusinessResult error;

            // Without a packaging on the origin product, 0 and null are passed as parcel quantity
            // and code.
            Volume = StockRules.ConvQtStockVersVolume(NbrBouteilles.Value, ProduitEntrantDetail.UniteStockId, ProduitEntrantDetail.CondiUtilise.Volume, ProduitEntrantDetail.CondiUtilise.Code,
                (EmballageProduitEntrant != null ? EmballageProduitEntrant.QtColis : 0D),
                (EmballageProduitEntrant != null ? EmballageProduitEntrant.Code : null), out error);

            CheckBusinessResult(error);
        }

        /// <summary>
        /// Handles a product Id change on either detail. When no lookup is recorded, it resets
        /// bottles, Volume, price and degree, then pre-fills Degre for an origin under the
        /// pure-alcohol rule and derives VolAlcPur. The price refresh at the end runs even while a
        /// lookup is recorded.
        /// </summary>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            Int32 CENT = 100;
            if (ModuleDeclassementRepli.NomLookupDeclenchee == SaisieDeclassementRepliModule.NomDesLookups.Aucun)
            {
                // Quantities and price are reset before the degree is derived, so the VolAlcPur
                // computed further down starts from a zero Volume.
                NbrBouteilles = 0;
                Volume = Decimal.Zero;
                PrixUnitaire = 0d;
                Degre = null;
                VolAlcPur = null;

                // vinalc is read once from VinAlcEntrant, which itself performs three service
                // lookups; a VinAlc without TypeVinAlcId is skipped.
                var vinalc = VinAlcEntrant;
                if (vinalc != null && vinalc.TypeVinAlcId != null)
                {
                    // Si produit d'origine est un alcool pur ou assimilé (niveau 3 ou supérieur), le degré à considérer est automatiquement 95.8, avec exception des alcools pur extraits
                    //      d'un vin millésimé. Dans ce cas, le degré d'alcool est celui du vin millésimé.
                    if (VinAlcRules.EstConcerneParAlcoolPur(vinalc.TypeVinAlcId, vinalc.QualiteAlcId, vinalc.DematLibelleFiscal))
                    {
                        // Si produit d'origine représente un alcool (vinAlc), dans ce cas, on met à jour le degré du produt de destination
                        if (ProduitEntrant != null && String.Equals(ProduitEntrant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                        {
                            // Si la produit d'origine, le vinAlc est millésimé, alors on prend le degré du millésimé
                            if (vinalc.Millesime)
                            {
                                // Recherche du vinAlcMillésimé en fonction du vinAlcId et du millésimeId de l'entrant
                                if (!GuidHelper.IsNullOrEmpty(ProduitEntrant.MillesimeId))
                                {
                                    // This VinAlcMillesime only carries VinAlcId and MillesimeId
                                    // into EntityKey.Create and is then replaced by the record the
                                    // service returns; that record's Degre becomes the degree when
                                    // one is found.
                                    var vinAlcMillésimé = new VinAlcMillesime();
                                    vinAlcMillésimé.VinAlcId = vinalc.Id;
                                    vinAlcMillésimé.MillesimeId = ProduitEntrant.MillesimeId.Value;

                                    BusinessResult vinAlcMillesimeResult;
                                    vinAlcMillésimé = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcMillesimeUIService.DonnerElement(EntityKey.Create(vinAlcMillésimé), out vinAlcMillesimeResult);
                                    ThrowBusinessResult(vinAlcMillesimeResult);

                                    if (vinAlcMillésimé != null)
                                    {
                                        Degre = vinAlcMillésimé.Degre;
                                    }
                                }
                            }
                            else
                            {
                                // vinAlc non millésimé, récupération du degré depuis le vinAlc
                                if (vinalc.DegreNonMillesime != 0)
                                {
                                    // A DegreNonMillesime of 0 is treated as unset and leaves
                                    // Degre null.
                                    Degre = vinalc.DegreNonMillesime;
                                }
                            }
                        }
                        else
                        {
                            // produit d'origine est un vinAlc non vrac, récupération du degré depuis le produit
                            if (ProduitEntrant.Degre != null && ProduitEntrant.Degre != 0)
                            {
                                // Likewise, a null or zero degree on the origin product leaves
                                // Degre null.
                                Degre = ProduitEntrant.Degre.Value;
                            }
                        }

                        // Because Volume was just set to zero, this yields 0 for any degree, e.g.
                        // 0 × 40 / 100 = 0; a degree left null also leaves VolAlcPur null, as
                        // reset above.
                        if (this.Degre != null)
                        {
                            this.VolAlcPur = (this.Volume * System.Convert.ToDecimal(this.Degre.Value) / CENT);
                        }
                    }
                }
            }
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Checks the entered date against the periods of the view's company and its depot, the
        /// only entry in listeDepotId; nothing happens without a date. A date outside an open
        /// campaign adds DateSaisieHorsCampagne on Dt. While the result still reports success, the
        /// date is then tested against the DRM in progress. If it falls outside and
        /// drmToutDepotsEnCours is true, the user is asked: any answer but Yes adds
        /// DateSaisieHorsDRM as an error, Yes as a warning. Otherwise nothing is added.
        /// </summary>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<DeclassementRepli, DeclassementRepliView> e)
        {
            if (this.Dt.HasValue)
            {
                var listeDepotId = new List<Guid>();
                listeDepotId.Add(this.DepotId);
                var estDansCampagneOuverteResult = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, listeDepotId, this.Dt.Value);
                e.BusinessResult.Merge(estDansCampagneOuverteResult);
                // Both the merged service result and its Value matter: the error is added only
                // when the call succeeded and answered false.
                if (e.BusinessResult.IsSuccess && estDansCampagneOuverteResult.Value == false)
                {
                    var entite = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => entite.Dt,
                                              Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
                                              Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }
                // IsSuccess reflects everything merged into e.BusinessResult so far, including
                // violations from before this method, so any error stops the DRM query.
                if (e.BusinessResult.IsSuccess)
                {
                    var estDansDrmEnCoursResult = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, listeDepotId,
                                                            (DateTime)this.Dt,
                                                            out bool drmToutDepotsEnCours,
                                                            out DateTime moisAnneeDrmEnCours);
                    e.BusinessResult.Merge(estDansDrmEnCoursResult);

                    if (e.BusinessResult.IsSuccess && estDansDrmEnCoursResult.Value == false)
                    {
                        const MessageBoxButton BTN_YES_NO = MessageBoxButton.YesNo;
                        var entite = e.EntityView.Entity;
                        if (drmToutDepotsEnCours)
                        {
                            // The question text receives the DRM month formatted as two-digit
                            // month, slash, four-digit year in the current culture, and the
                            // entered date in short form.
                            if (DialogBox.ShowMessage(
                                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
                                         moisAnneeDrmEnCours.ToString("MM/yyyy", CultureInfo.CurrentCulture),
                                         this.Dt.Value.ToShortDateString()),
                                    BTN_YES_NO) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError(() => entite.Dt,
                                    Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                    Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning(() => entite.Dt,
                                    Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                    Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the whole form in a fixed order: date and DRM checks, millesime error
        /// relocation, entity rules, and origin and destination compatibility when both Ids are
        /// set. Only while the result is still a success do the manipulation warning and stock
        /// check follow. The handler hangs on a static descriptor, so it returns at once for events
        /// raised for another view.
        /// </summary>
        private void DeclassementRepliViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DeclassementRepli, DeclassementRepliView> e)
        {
            if (e.EntityView != this)
                return;
            ControlerDateSaisieCampagneEtDrm(e);

            Boolean gestionEmplacementEntrant = false;
            Boolean estAlcoolFort = false;
            String libVinAlcEntrant = String.Empty;
            String libVinAlcSortant = String.Empty;
            // Runs before the rule checks and merges the destination detail's own violations into
            // this result, possibly moving a millesime violation onto MillesimeDestinationId.
            DetecterErreurMillesime(e);

            // The flags and labels stay false and empty when a detail has no Id; ProduitUtilise
            // and ArticleUtilise are dereferenced as soon as the Id is set.
            if (!GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id))
            {
                // Le produit entrant est-il géré en emplacement ?
                gestionEmplacementEntrant = ProduitEntrantDetail.ProduitUtilise.GestionEmplacement;
                libVinAlcEntrant = ProduitEntrantDetail.ArticleUtilise.LibCourt;
            }

            if (!GuidHelper.IsNullOrEmpty(ProduitSortantDetail.Id))
            {
                // Le produit sortant est-il géré en emplacement ?
                estAlcoolFort = ProduitSortantDetail.ProduitUtilise.GestionEmplacement;
                libVinAlcSortant = ProduitSortantDetail.ArticleUtilise.LibCourt;

            }

            // Vérifier les valeurs de la view
            DeclassementRepliRules.ControlerEntite(e.EntityView.UpdatingEntity,
                libVinAlcEntrant,
                libVinAlcSortant,
                gestionEmplacementEntrant,
                estAlcoolFort,
                this.EstCondiLoge,
                this.EstBibEntrant,
                this.ProduitEstAlcFort,
                e.BusinessResult);

            // The compatibility check needs both sides. The origin product is reloaded through
            // ProduitListeUIService only to learn whether it is PRODUIT_DERIVE, and a rejected
            // lookup leaves estProduitDerive false.
            if (!GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id) && !GuidHelper.IsNullOrEmpty(ProduitSortantDetail.Id))
            {
                BusinessResult result;
                var produitEntrant = Module.InstanceFor<ProduitListeUIService>(ProduitListeUIService.DefaultDescription).DonnerElementParEntityKey(e.EntityView.UpdatingEntity.ProduitEntrantDetail.Id, out result);

                Boolean estProduitDerive = false;
                if (CheckBusinessResult(result) && produitEntrant != null)
                {
                    // This comparison is ordinal and case-sensitive, whereas the other
                    // TypeProduitId comparisons in this class ignore case.
                    estProduitDerive = String.Equals(produitEntrant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal);
                }

                e.BusinessResult.Merge(DeclassementRepliRules.ControlerCompatibiliteDesArticles(e.EntityView.UpdatingEntity, ProduitEntrantDetail.ArticleUtilise.LibCourt, ProduitSortantDetail.ArticleUtilise.LibCourt,
                                    this.VinAlcEntrant, this.VinAlcSortant,
                                    this.MillesimeProduitEntrant, this.MillesimeProduitSortant,
                                    this.TypeSortie,
                                    (UIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif),
                                    estProduitDerive));
            }

            // IsSuccess here covers every violation gathered so far, so any earlier error skips
            // both the manipulation warning and the stock verification.
            if (e.BusinessResult.IsSuccess)
            {
                // Avertissement si le code manip est = 1 (Rectification de l'alcoomètre)
                var listeManipulationResult = new BusinessResult<List<Manipulation>>();
                // listeManipulationResult stays an empty result unless the origin has an article
                // and a family. In that case, manipulations are loaded for the family's VinAlc and
                // the origin millesime, or Guid.Empty when it has none.
                if (this.ArticleEntrant != null)
                {
                    var FamArtEntrant = this.FamArtEntrant;
                    if (FamArtEntrant != null)
                    {
                        listeManipulationResult = ServiceProviderHelper<IManipulationService>.Instance.ChargerManipulationListeVinAlc(FamArtEntrant.VinAlcId, ProduitEntrantDetail.MillesimeId ?? Guid.Empty);
                    }
                }

                // The stock check is nested in this test, so it runs only when CheckBusinessResult
                // accepts the manipulation result.
                if (CheckBusinessResult(listeManipulationResult))
                {
                    if (listeManipulationResult.Value != null)
                    {
                        if (listeManipulationResult.Value.Exists(manip => String.Equals(manip.Id, "1", StringComparison.OrdinalIgnoreCase)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.AvertissementCodeManip1"));
                        }
                    }

                    var produitEntrantDetail = e.EntityView.ProduitEntrantDetail;
                    // A null available stock becomes 0 through GetValueOrDefault.
                    // VerifierStockArticle receives it with the entered bottles and Volume, both
                    // read with .Value, together with the property names NbrBouteilles and Volume.
                    double stockDisponible = produitEntrantDetail.DonnerStockDisponible().GetValueOrDefault();

                    // Vérifier le stock en cas de déclassement
                    if (this.ArticleEntrant != null && this.ConditionnementEntrant != null)
                    {
                        e.BusinessResult.Merge(StockRules.VerifierStockArticle(this.NbrBouteilles.Value, this.Volume.Value, e.EntityView.Entity, stockDisponible, this.ConditionnementEntrant,
                                                                                        this.ArticleEntrant, "NbrBouteilles",
                                                                                        "Volume"));
                    }
                }
            }
        }

        /// <summary>
        /// Moves a mandatory-millesime violation from the destination detail onto the view's
        /// MillesimeDestinationId. The detail's current result is merged first. If it contains
        /// MillesimeObligatoire, that kind is cleared from the merged result. When
        /// MillesimeDestinationId is empty, the detail's MillesimeId violations are cleared and the
        /// error is re-added on MillesimeDestinationId; when a destination millesime is set, the
        /// violation is simply dropped.
        /// </summary>
        private void DetecterErreurMillesime(EntityInstancePropertyValidatingEventArgs<DeclassementRepli, DeclassementRepliView> e)
        {
            // Supprimer l'erreur sur le millésime sortant, dans le cas où la destination est vide
            BusinessResult busResult = e.EntityView.ProduitSortantDetail.GetCurrentBusinessResult();
            e.BusinessResult.Merge(busResult);
            if (busResult != null)
            {
                if (busResult.HasViolations(Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire))
                {
                    // Supprimer l'erreur non bloquante sur le millésime
                    e.BusinessResult.Clear(Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire);

                    if (GuidHelper.IsNullOrEmpty(e.EntityView.MillesimeDestinationId))
                    {
                        StockProduitView.MillesimeIdProperty.ClearViolations(ProduitSortantDetail);
                        e.BusinessResult.AddError(() => e.EntityView.MillesimeDestinationId,
                                            ComptaMat.BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire,
                                            ComptaMat.BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a new entity. Company and depot come from the application's entry depot only when
        /// that result is accepted, is not null and carries an EntrFiscId. The date is the working
        /// date. TypeSortie is Repli when PossedeModuleGRCActif or
        /// PossedeModuleRegistreDeCaveAutonomeActif is set, and Declassement otherwise. A fresh
        /// Guid becomes the Id.
        /// </summary>
        private void DeclassementRepliViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DeclassementRepli, DeclassementRepliView> e)
        {
            // Depot et Société par defaut
            var depotSocieteSortie = Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(depotSocieteSortie) && depotSocieteSortie.Value != null && !GuidHelper.IsNullOrEmpty(depotSocieteSortie.Value.EntrFiscId))
            {
                e.NewEntity.SocieteId = depotSocieteSortie.Value.SocieteId;
                e.NewEntity.DepotId = depotSocieteSortie.Value.DepotId;
            }

            // Date Travail par defaut
            e.NewEntity.Dt = UIContext.DefaultContext.DateTravail;

            if (UIContext.DefaultContext.PossedeModuleGRCActif || UIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                e.NewEntity.TypeSortie = StockCst.TypeSortieDeclaRepliEnum.Repli;
            }
            else
            {
                e.NewEntity.TypeSortie = StockCst.TypeSortieDeclaRepliEnum.Declassement;
            }
            e.NewEntity.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Adds millesime ids to the lookup's ListeId only when EstVracVinAlc is true on the
        /// destination detail and both the origin and destination VinAlc are millésimé. It adds the
        /// origin millesime when set, then the default millesime when the service returns one; in
        /// every other case ListeId is left untouched.
        /// </summary>
        private void MillesimeDestinationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<MillesimeFiltre> e)
        {
            if (ProduitSortantDetail.EstVracVinAlc)
            {
                if (this.VinAlcEntrant != null && this.VinAlcEntrant.Millesime && this.VinAlcSortant != null && this.VinAlcSortant.Millesime)
                {
                    //Millesimé entrant : celui de la lookup millesime
                    if (this.MillesimeProduitEntrant != null)
                    {
                        e.Params.ListeId.Add(this.MillesimeProduitEntrant.Id);
                    }

                    var millesimeParDefaut = Module.InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription).DonnerMillesimeParDefaut();
                    if (CheckBusinessResult(millesimeParDefaut))
                    {
                        if (millesimeParDefaut.Value != null)
                            e.Params.ListeId.Add(millesimeParDefaut.Value.Id);
                    }
                }
            }
        }

        #region Properties

        /// <summary>
        /// Chooses the label resource by TypeSortie: Repli gives VinAlcReplie and every other value
        /// gives VinAlcDeclasse; DependOn names TypeSortie as the source of this value.
        /// </summary>
        [DependOn("TypeSortie")]
        public string VinAlcTypeSortie
        {
            get
            {
                var typeSortie = String.Empty;
                if (TypeSortie != StockCst.TypeSortieDeclaRepliEnum.Repli)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.VinAlcDeclasse");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.VinAlcReplie");
                }
            }
        }

        /// <summary>
        /// The bold markers return the string bold or an empty string; this one marks the millesime
        /// when the origin product is PRODUIT_VIN_ALCOOL_VRAC with a millésimé VinAlc.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public string MettreMillesimeEnGras => EstProduitVracEtMillesime ? "bold" : string.Empty;

        /// <summary>
        /// Marks the lot when the origin product has GestionStockLot set.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public string MettreLotEnGras => EstLotGere ? "bold" : string.Empty;

        /// <summary>
        /// Listed under both the conditioning and the product Id, since EstCondiLoge reads the
        /// conditioning and EstBibEntrant the article; bold when either is true, the same cases in
        /// which NbrBouteillesRight enables the field.
        /// </summary>
        [DependOn("ProduitEntrantDetail.CondiId")]
        [DependOn("ProduitEntrantDetail.Id")]
        public string MettreNbrBouteillesEnGras
        {
            get
            {
                if (!this.EstCondiLoge && !this.EstBibEntrant)
                {
                    return String.Empty;
                }

                return "bold";
            }
        }

        /// <summary>
        /// Bold for a strong-alcohol origin, the case in which VolumeProperty_Changed keeps
        /// VolAlcPur.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public string MettreDegreVolAlcPurEnGras => ProduitEstAlcFort ? "bold" : string.Empty;

        /// <summary>
        /// Empty before an origin is chosen, the article's short label when it resolves, and the
        /// VinAlcInconnu resource when the Id is set but no article is attached; LibVinAlcSortant
        /// applies the same three cases to the destination.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public string LibVinAlcDeclasseRepli
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id))
                {
                    return String.Empty;
                }

                if (ProduitEntrantDetail.ArticleUtilise != null)
                {
                    return ProduitEntrantDetail.ArticleUtilise.LibCourt;
                }
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.VinAlcInconnu");
            }
        }

        [DependOn("ProduitSortantDetail.Id")]
        public string LibVinAlcSortant
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitSortantDetail.Id))
                {
                    return String.Empty;
                }
                
                if (ProduitSortantDetail.ArticleUtilise != null)
                {
                    return ProduitSortantDetail.ArticleUtilise.LibCourt;
                }
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.VinAlcInconnu");
            }
        }

        /// <summary>
        /// Has only two outcomes: Disabled when the destination VinAlc is millésimé, Collapsed
        /// otherwise; this property never returns Enabled.
        /// </summary>
        [DependOn("ProduitSortantDetail.Id")]
        public Rights.RightType MillesimeSortantRight
        {
            get
            {
                Rights.RightType rightType = Lanlavik.Rights.RightType.Collapsed;

                if (ProduitSortantDetail.VinAlcUtilise != null && ProduitSortantDetail.VinAlcUtilise.Millesime)
                {
                    rightType = Lanlavik.Rights.RightType.Disabled;
                }

                return rightType;
            }
        }

        /// <summary>
        /// CuveeSortantRight and CuveeRight forward the cuvée right computed by each detail.
        /// </summary>
        [DependOn("ProduitSortantDetail.Id")]
        public Rights.RightType CuveeSortantRight
        {
            get
            {
                return ProduitSortantDetail.CuveeRightType;
            }
        }

        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType CuveeRight
        {
            get
            {
                return ProduitEntrantDetail.CuveeRightType;
            }
        }

        /// <summary>
        /// Applies the same Champagne RCA test as LotIdProperty_Changed: Enabled when
        /// EstProduitContexteChampagneRCA answers true. It is Disabled when that answer is false,
        /// when the check is rejected, or when there is no destination VinAlc. The destination lot
        /// is thus editable in the case where the handler stops copying the origin lot.
        /// </summary>
        [DependOn("ProduitSortantDetail.Id")]
        public Rights.RightType LotSortantRight
        {
            get
            {
                if (VinAlcSortant != null)
                {
                    INAOAppellation inaoAppellation = null;
                    if (VinAlcSortant.InaoAppelationId.HasValue)
                    {
                        var inaoAppelation = Module.InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(VinAlcSortant.InaoAppelationId.Value);
                        if (CheckBusinessResult(inaoAppelation))
                        {
                            inaoAppellation = inaoAppelation.Value;
                        }
                    }

                    var resultContexteChampagneRCA = ProduitRules.EstProduitContexteChampagneRCA(ProduitSortant, VinAlcSortant, inaoAppellation, UIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, ConditionnementSortant);
                    if (CheckBusinessResult(resultContexteChampagneRCA))
                    {
                        if (resultContexteChampagneRCA.Value == false)
                        {
                            return Rights.RightType.Disabled;
                        }
                        else
                        {
                            return Rights.RightType.Enabled;
                        }
                    }
                }

                return Rights.RightType.Disabled;
            }
        }

        /// <summary>
        /// ConditionnementRight and EtatFiscalRight forward the origin detail's own rights.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType ConditionnementRight
        {
            get
            {
                return ProduitEntrantDetail.CondiRightType;
            }
        }

        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType EtatFiscalRight
        {
            get
            {
                return ProduitEntrantDetail.EtatFiscRightType;
            }
        }

        /// <summary>
        /// Collapsed exactly when the origin fiscal state right is Collapsed, and Visible for
        /// Enabled or Disabled.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public Visibility EtatFiscalVisibility
        {
            get
            {
                if (ProduitEntrantDetail.EtatFiscRightType == Lanlavik.Rights.RightType.Collapsed)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Decided in two stages. Without an EntrepotFiscal, or with a StatutDeclarant other than
        /// Recolteur or NegoRecoltant, the result is Collapsed. Otherwise it is Enabled only for a
        /// logé origin conditioning whose VinAlc exists with UniquementAcquittes false, and
        /// Disabled otherwise. Example: a Recolteur with a logé conditioning but
        /// UniquementAcquittes true gives Disabled; any other status gives Collapsed whatever the
        /// conditioning.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public Rights.RightType DetentionDroitRight
        {
            get
            {
                Lanlavik.GC.ComptaMat.Parametre.EntrFisc entreFiscal = EntrepotFiscal;
                Rights.RightType result = Lanlavik.Rights.RightType.Collapsed;
                if (entreFiscal != null)
                {
                    result = (entreFiscal.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recolteur || entreFiscal.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegoRecoltant) ?
                            Lanlavik.Rights.RightType.Enabled : Lanlavik.Rights.RightType.Collapsed;
                }
                if (result != Lanlavik.Rights.RightType.Collapsed)
                {
                    result = (EstCondiLoge && VinAlcEntrant != null && VinAlcEntrant.UniquementAcquittes == false) ? Lanlavik.Rights.RightType.Enabled : Lanlavik.Rights.RightType.Disabled;
                }
                return result;
            }
        }

        /// <summary>
        /// Visible whenever DetentionDroitRight is Enabled or Disabled; it shares that right's
        /// DependOn list because it is computed from it.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public Visibility DetentionDroitVisibility
        {
            get
            {
                if (DetentionDroitRight == Lanlavik.Rights.RightType.Collapsed)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The destination VinAlc field opens only after an origin product Id is set.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType VinAlcDeDestinationRight
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id))
                {
                    return Rights.RightType.Enabled;
                }
                return Rights.RightType.Disabled;
            }
        }

        /// <summary>
        /// Bottles can be typed for a logé conditioning or a BIB article, the same two cases in
        /// which NbrBouteillesProperty_Changing refuses negative counts.
        /// </summary>
        [DependOn("ProduitEntrantDetail.CondiId")]
        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType NbrBouteillesRight
        {
            get
            {
                if (EstCondiLoge || EstBibEntrant)
                {
                    return Rights.RightType.Enabled;
                }
                return Rights.RightType.Disabled;
            }
        }

        /// <summary>
        /// Volume is locked for a logé conditioning, where CalculVolume derives it from the bottle
        /// count; a BIB that is not logé leaves both bottles and Volume open.
        /// </summary>
        [DependOn("ProduitEntrantDetail.CondiId")]
        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType VolumeRight
        {
            get
            {
                if (EstCondiLoge)
                {
                    return Rights.RightType.Disabled;
                }
                return Rights.RightType.Enabled;
            }
        }

        /// <summary>
        /// Static and independent of the entry: maps the visibility of VinsEtAlcoolsDeclaratifs
        /// from VisibiliteComptaMatUIService to a right type.
        /// </summary>
        public static Rights.RightType AlcoolFortRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.VinsEtAlcoolsDeclaratifs).Visible);
            }
        }

        /// <summary>
        /// Degre is editable only for a strong-alcohol origin whose conditioning exists and is not
        /// logé; with no conditioning it stays Disabled.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public Rights.RightType DegreRightType
        {
            get
            {
                if (ProduitEstAlcFort && ConditionnementEntrant != null && !ConditionnementEntrant.Loge)
                {
                    return Rights.RightType.Enabled;
                }
                return Rights.RightType.Disabled;
            }
        }

        #region Referenced properties
        /// <summary>
        /// The referenced properties below run a fresh service lookup on every read and pass each
        /// lookup result to ThrowBusinessResult before returning; most return null when their key
        /// is null or empty. Reads chain: VinAlcEntrant reads FamArtEntrant, which reads
        /// ProduitEntrant, so one read performs three lookups.
        /// </summary>
        public Cuvee CuveeEntrant
        {
            get
            {
                if (ProduitEntrantDetail.CuveeId != null && !GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.CuveeId))
                {
                    BusinessResult result;
                    Cuvee cuveeEntrant = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).CuveeUIService.DonnerElement(ProduitEntrantDetail.CuveeId ?? Guid.Empty, out result);
                    ThrowBusinessResult(result);
                    return cuveeEntrant;
                }
                return null;
            }
        }

        /// <summary>
        /// Resolves the origin product's family from FamPdtId; null when the product is missing or
        /// has no family id.
        /// </summary>
        public FamArt FamArtEntrant
        {
            get
            {
                var produitEntrant = ProduitEntrant;
                if (produitEntrant != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(produitEntrant.FamPdtId))
                    {
                        BusinessResult result;
                        FamArt famArtEntrant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(produitEntrant.FamPdtId.Value, out result);
                        ThrowBusinessResult(result);
                        return famArtEntrant;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// ArticleEntrant and ProduitEntrant both use ProduitEntrantDetail.Id as key, through the
        /// article service and the product service respectively.
        /// </summary>
        public Lanlavik.GC.GestionCom.Produits.Article ArticleEntrant
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id))
                {
                    BusinessResult result;
                    Produits.Article article = Module.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(ProduitEntrantDetail.Id, out result);
                    ThrowBusinessResult(result);
                    return article;
                }
                return null;
            }
        }

        public Lanlavik.GC.GestionCom.Produits.Produit ProduitEntrant
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.Id))
                {
                    BusinessResult result;
                    Produits.Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitEntrantDetail.Id, out result);
                    ThrowBusinessResult(result);
                    return produit;
                }
                return null;
            }
        }

        public VinAlc VinAlcEntrant
        {
            get
            {
                var famArtEntrant = FamArtEntrant;
                if (famArtEntrant != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(famArtEntrant.VinAlcId))
                    {
                        BusinessResult result;
                        VinAlc vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(famArtEntrant.VinAlcId, out result);
                        ThrowBusinessResult(result);
                        return vinAlc;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Used by the Champagne RCA test in LotIdProperty_Changed and LotSortantRight.
        /// </summary>
        private Conditionnement ConditionnementSortant
        {
            get
            {
                if (ProduitSortantDetail != null && !GuidHelper.IsNullOrEmpty(ProduitSortantDetail.CondiId))
                {
                    BusinessResult result;
                    Produits.Conditionnement conditionnementSortant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(ProduitSortantDetail.CondiId, out result);
                    ThrowBusinessResult(result);
                    return conditionnementSortant;
                }
                return null;
            }
        }

        /// <summary>
        /// Feeds EstCondiLoge, DegreRightType and the stock verification during validation.
        /// </summary>
        private Conditionnement ConditionnementEntrant
        {
            get
            {
                if (ProduitEntrantDetail != null && !GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.CondiId))
                {
                    BusinessResult result;
                    Produits.Conditionnement conditionnementEntrant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(ProduitEntrantDetail.CondiId, out result);
                    ThrowBusinessResult(result);
                    return conditionnementEntrant;
                }
                return null;
            }
        }

        /// <summary>
        /// Packaging of the origin product, read through ProduitUtilise.EmballageId; CalculVolume
        /// takes its QtColis and Code.
        /// </summary>
        public Lanlavik.GC.GestionCom.Produits.Emballage EmballageProduitEntrant
        {
            get
            {
                if (ProduitEntrantDetail.ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(ProduitEntrantDetail.ProduitUtilise.EmballageId))
                {
                    BusinessResult result;
                    var emballageEntrant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(ProduitEntrantDetail.ProduitUtilise.EmballageId.Value, out result);
                    ThrowBusinessResult(result);
                    return emballageEntrant;
                }
                return null;
            }
        }

        /// <summary>
        /// Origin and destination millesime records, null when the detail's MillesimeId is null or
        /// empty; the pair is passed to ControlerCompatibiliteDesArticles.
        /// </summary>
        public Millesime MillesimeProduitEntrant
        {
            get
            {
                Millesime millesimeProduitEntrant = null;
                if (!GuidHelper.IsNullOrEmpty(this.ProduitEntrantDetail.MillesimeId))
                {
                    BusinessResult result;
                    millesimeProduitEntrant = Module.InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription).DonnerElement(ProduitEntrantDetail.MillesimeId.Value, out result);
                    ThrowBusinessResult(result);
                }
                return millesimeProduitEntrant;
            }
        }

        public Millesime MillesimeProduitSortant
        {
            get
            {
                Millesime milProduitSortant = null;
                if (!GuidHelper.IsNullOrEmpty(this.ProduitSortantDetail.MillesimeId))
                {
                    BusinessResult result;
                    milProduitSortant = Module.InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription).DonnerElement(ProduitSortantDetail.MillesimeId.Value, out result);
                    ThrowBusinessResult(result);
                }
                return milProduitSortant;
            }
        }

        public Cuvee CuveeSortant
        {
            get
            {
                if (ProduitSortantDetail.CuveeId != null && !GuidHelper.IsNullOrEmpty(ProduitSortantDetail.CuveeId))
                {
                    BusinessResult result;
                    Cuvee cuveeSortant = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).CuveeUIService.DonnerElement(ProduitSortantDetail.CuveeId ?? Guid.Empty, out result);
                    ThrowBusinessResult(result);
                    return cuveeSortant;
                }
                return null;
            }
        }

        public Lanlavik.GC.GestionCom.Produits.Produit ProduitSortant
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitSortantDetail.Id))
                {
                    BusinessResult result;
                    Produits.Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitSortantDetail.Id, out result);
                    ThrowBusinessResult(result);
                    return produit;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Mirrors FamArtEntrant and VinAlcEntrant for the destination product; MAJPrixUnitaire
        /// passes ProduitSortant, FamArtSortant and VinAlcSortant together, and each of them
        /// reloads the product.
        /// </summary>
        public FamArt FamArtSortant
        {
            get
            {
                var produitSortant = ProduitSortant;
                if (produitSortant != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(produitSortant.FamPdtId))
                    {
                        BusinessResult result;
                        FamArt famArtSortant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(produitSortant.FamPdtId.Value, out result);
                        ThrowBusinessResult(result);
                        return famArtSortant;
                    }
                }
                return null;
            }
        }

        public VinAlc VinAlcSortant
        {
            get
            {
                var famArtSortant = FamArtSortant;
                if (famArtSortant != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(FamArtSortant.VinAlcId))
                    {
                        BusinessResult result;
                        VinAlc vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(famArtSortant.VinAlcId, out result);
                        ThrowBusinessResult(result);
                        return vinAlc;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Needs a DepotSociete with an EntrFiscId; DetentionDroitRight reads its StatutDeclarant.
        /// </summary>
        private EntrFisc EntrepotFiscal
        {
            get
            {
                if (DepotSociete != null && !GuidHelper.IsNullOrEmpty(DepotSociete.EntrFiscId))
                {
                    BusinessResult result;
                    EntrFisc entrFisc = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(DepotSociete.EntrFiscId.Value, out result);
                    ThrowBusinessResult(result);
                    return entrFisc;
                }
                return null;
            }
        }

        /// <summary>
        /// Looked up by SocieteId and DepotId on each read, with no test for empty ids beforehand.
        /// </summary>
        public DepotSociete DepotSociete
        {
            get
            {
                BusinessResult result;
                var singleResult = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out result);
                ThrowBusinessResult(result);
                return singleResult;
            }
        }

        #endregion

        /// <summary>
        /// False when no origin article resolves, otherwise the article's Bib flag.
        /// </summary>
        public Boolean EstBibEntrant
        {
            get
            {
                var article = ArticleEntrant;
                if (article == null)
                {
                    return false;
                }
                return article.Bib;
            }
        }

        private Boolean EstProduitVracEtMillesime
        {
            get
            {
                var produitEntrant = ProduitEntrant;
                if (produitEntrant != null && String.Equals(produitEntrant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    var vinAlc = VinAlcEntrant;
                    if (vinAlc != null && vinAlc.Millesime)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True only when the destination product is PRODUIT_VIN_ALCOOL_VRAC, compared without
        /// case.
        /// </summary>
        [DependOn("ProduitSortantDetail.Id")]
        public Boolean EstVracVinAlc
        {
            get
            {
                var produitSortant = ProduitSortant;
                if (produitSortant != null)
                {
                    if (String.Equals(produitSortant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True only when the origin conditioning resolves and has Loge set. It is evaluated on the
        /// stored CondiId, whereas CondiIdProperty_Changed asks the detail's EstCondiLoge with the
        /// new value.
        /// </summary>
        private Boolean EstCondiLoge
        {
            get
            {
                var conditionnementEntrant = ConditionnementEntrant;
                if (conditionnementEntrant != null && conditionnementEntrant.Loge)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// False without an origin product, otherwise its GestionStockLot flag.
        /// </summary>
        private Boolean EstLotGere
        {
            get
            {
                var produitEntrant = this.ProduitEntrant;
                if (ProduitEntrant == null)
                {
                    return false;
                }
                return produitEntrant.GestionStockLot;
            }
        }

        /// <summary>
        /// Strong alcohol means an origin VinAlc with a TypeVinAlcId that EstConcerneParAlcoolPur
        /// accepts for its type, quality and fiscal label; it drives VolAlcPur, Degre editing and
        /// the bold degree marker.
        /// </summary>
        [DependOn("ProduitEntrantDetail.Id")]
        public Boolean ProduitEstAlcFort
        {
            get
            {
                var vinAlcEntrant = this.VinAlcEntrant;
                if (vinAlcEntrant != null)
                {
                    if (vinAlcEntrant.TypeVinAlcId != null)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(vinAlcEntrant.TypeVinAlcId, vinAlcEntrant.QualiteAlcId, vinAlcEntrant.DematLibelleFiscal))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Overwrites PrixUnitaire with the cost price from PrixRevientUIService whenever a
        /// destination product exists. The lookup uses the product, depot, company, destination
        /// conditioning, cuvée and fiscal state. For the millesime it passes the view's
        /// MillesimeDestinationId rather than the destination detail's own millesime. With no
        /// destination product the price is left as it is.
        /// </summary>
        private void MAJPrixUnitaire()
        {
            if (ProduitSortant != null && ProduitSortantDetail != null)
            {
                PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(ProduitSortant.Id, ProduitSortant.TypeProduitId, DepotId
                    , SocieteId, ProduitSortantDetail.CondiId, MillesimeDestinationId, ProduitSortantDetail.CuveeId
                    , ProduitSortantDetail.EtatFiscalId, ProduitSortant, FamArtSortant, VinAlcSortant);
            }
        }

        /// <summary>
        /// Null when the owning module is not a SaisieDeclassementRepliModule, because of the as
        /// cast.
        /// </summary>
        private SaisieDeclassementRepliModule ModuleDeclassementRepli
        {
            get { return Module as SaisieDeclassementRepliModule; }
        }

        #endregion

        /// <summary>
        /// Declared as a view value with Guid.Empty as default, unlike the entity-backed
        /// descriptors. The destination millesime is therefore held by the view and reaches the
        /// destination detail through ProduitSortantDetail.MillesimeId, which
        /// MillesimeDestinationIdProperty_Changed keeps in step.
        /// </summary>
        public static readonly ViewValueProperty<DeclassementRepli, DeclassementRepliView, Guid> MillesimeDestinationIdProperty = new ViewValueProperty<DeclassementRepli, DeclassementRepliView, Guid>(
                        "MillesimeDestinationId",
                        Guid.Empty,
                        ViewPropertyOptions.Updatable);
    }
}
