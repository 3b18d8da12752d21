/*
 * Validates one dressing detail line before it is accepted and gathers every problem into the
 * event's business result. The check first requires a used product. It then tests the produced
 * product, the client, the packaging, the vintage, the lots, the capsule and the apposition mode
 * against the used product. It asks module services and rule classes for lookups and sub-checks,
 * and merges what they return. The order matters: the tax-label control at the end runs only on a
 * result that is still successful. The apposition mode is remembered as the next default only when
 * nothing at all was reported.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data.Presentation;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Presentation;
using Lanlavik.GC.Common.UIEntities;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Caching;
using Lanlavik.Data.Internal;

using System.Linq.Expressions;

using Lanlavik.Windows;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Commercial;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.RelationControle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Planification;
using Lanlavik.GC.Common;
using Lanlavik.Data.PropertyDescriptionNoMV;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Common.Rules;
using System.Windows;

using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.View;
using Lanlavik.Windows.Security.Rights;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.Common.UIEntities.Rights;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
	/// <summary>
	/// View on GC_HabillageDetail entity.
	/// </summary>
	public partial class HabillageDetailView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.HabillageDetail>
	{
 
    #region Validating event handlers

        /// <summary>
        /// Static handler that reads everything through e.EntityView and writes only into
        /// e.BusinessResult and, at the very end, the module's default apposition mode. Most checks
        /// attach their violation to a named property, so the screen can mark the faulty field.
        /// Checks keep running after an error, so one pass can report several problems at once.
        /// </summary>
        static void HabillageDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView> e)
        {
            // Without a used product none of the other checks can run. This single error is the
            // whole outcome, and it also stops the default apposition mode from being stored.
            if (GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtiliseId))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitUtiliseKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.PdtUtiliseInexistant, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.PdtUtiliseInexistant, "");
            }
            else
            {   
                // Contrôle non bloquant sur les anciennes familles VCI
                if (VinAlcRules.EstAncienneFamilleVCI(e.EntityView.VinAlcUtilise))
                {
                    // Only a warning, so the entry can still be saved. It is filed under the
                    // produced-product key, although the test reads the used product's wine and
                    // alcohol data.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible,
                                                               BusinessViolationLevel.Warning,
                                                               BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);
                }

                // Reached only when a used-product id is set; the product's code is passed as the
                // message argument.
                if (e.EntityView.ProduitUtilise.Inutilisable)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(
                        BusinessErrorKindsGestionCom.Produit.ProduitInutilisable,
                        BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.Produit.ProduitInutilisable,
                        e.EntityView.ProduitUtilise.Code);
                }

                // Declared here but assigned only by the tax-label lookup near the end.
                BusinessResult<DRMDematLibelleFiscal> loader;
                // Everything about the produced product, client, packaging, vintage, lots and
                // stock lives under this branch. The capsule and apposition checks further down
                // run whether or not a produced product is set.
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitHabilleId))
                {
                    BusinessResult coherenceResult;
                    // The view's own general coherence check fills a separate result, which is
                    // merged only when it holds violations, so an empty result adds nothing.
                    e.EntityView.Verifier_CoherenceGenerale(out coherenceResult);
                    if (coherenceResult.HasViolations())
                        e.BusinessResult.Merge(coherenceResult);
					// Unlike the used-product test above, the produced product is null-checked
					// here, because only its id is known to be set.
					if ( e.EntityView.ProduitHabille != null && e.EntityView.ProduitHabille.Inutilisable ) 
                    {
                        e.BusinessResult.EntitiesRef[ e.EntityView.Entity ].PropertiesRef[ ProduitHabilleKeyProperty.Name ].Violations.Add( BusinessErrorKindsGestionCom.Produit.ProduitInutilisable, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitInutilisable, e.EntityView.ProduitHabille.Code );
                    }
                    // The client is optional: with no ClientId no lookup is made and no client
                    // error can arise here.
                    if (e.EntityView.ClientId.HasValue)
                    {

                        BusinessResult br;
                        // The lookup outcome br is passed to ThrowBusinessResult first; a null
                        // client is then reported as a non-existent client on the ClientId field.
                        Client client = e.EntityView.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(e.EntityView.ClientId.Value, out br);
                        
                        e.EntityView.ThrowBusinessResult(br);
                        if (client == null)
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ClientIdProperty.Name].Violations.Add(
                                BusinessErrorKindsGestionCom.Tiers.TiersInexistant,
                                BusinessViolationLevel.Error,
                                BusinessErrorResGestionCom.Tiers.ClientInexistant);
                    }

                    // Separate from the lookup above: this reads the view's Client property and
                    // flags it when it is marked unusable, with its code as the message argument.
                    if (e.EntityView.Client != null && e.EntityView.Client.Inutilisable)
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ClientIdProperty.Name].Violations.Add(
                            BusinessErrorKindsGestionCom.Tiers.TiersInutilisable,
                            BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.Tiers.ClientInutilisable,
                            e.EntityView.Client.Code);

                    BusinessResult br2;
			        // DonnerElementCondiLoge is asked for the used packaging; a null answer is
			        // treated as the ConditionnementNonLoge error below.
			        Lanlavik.GC.GestionCom.Produits.Conditionnement cond = e.EntityView.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>(Lanlavik.GC.GestionCom.Produits.ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElementCondiLoge(e.EntityView.CondiUtiliseId, out br2);
			        e.EntityView.ThrowBusinessResult(br2);
			        if ( cond == null )
                    {

                        BusinessResult br;
			            // This second, plain lookup of the same packaging id is made only to put a
			            // readable short label into the message. If it also finds nothing, the
			            // label is an empty string.
			            Lanlavik.GC.GestionCom.Produits.Conditionnement condicache = e.EntityView.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>(Lanlavik.GC.GestionCom.Produits.ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement( e.EntityView.CondiUtiliseId, out br );
			            e.EntityView.ThrowBusinessResult( br );
				        
				        // The packaging error is filed under the used-product key, not under a
				        // packaging field.
				        e.BusinessResult.EntitiesRef[ e.EntityView.Entity ].PropertiesRef[  ProduitUtiliseKeyProperty.Name  ].Violations.Add(
                            BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge,
                            BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLoge,
                            condicache != null ? condicache.LibCourt : "" );
			        }

                    // A used product without an article family cannot be dressed. In that case the
                    // ProduitNonVinAlc error is filed under the used-product key, with the wine
                    // and alcohol code when known and an empty string otherwise.
                    if (e.EntityView.FamArtUtilise != null)
                    {
                        // A family without wine and alcohol data gives ProduitNonVinAlc on the
                        // vintage field, quoting the family code.
                        if (e.EntityView.VinAlcUtilise != null)
                        {
                            if (e.EntityView.VinAlcUtilise.Millesime)
                            {
                                // A vintage is required only when the wine and alcohol data says
                                // it is vintage-managed. A null id and Guid.Empty both count as
                                // missing.
                                if (!e.EntityView.MillesimeUtiliseId.HasValue || e.EntityView.MillesimeUtiliseId.Equals(Guid.Empty))
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MillesimeUtiliseIdProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
                            }
                        }
                        else
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MillesimeUtiliseIdProperty.Name].Violations.Add(
                                BusinessErrorKindsGestionCom.Produit.ProduitNonVinAlc,
                                BusinessViolationLevel.Error,
                                BusinessErrorResGestionCom.Produit.ProduitNonVinAlc,
                                e.EntityView.FamArtUtilise.Code);

                        // The used-lot rule depends on the product type. Bulk wine and alcohol
                        // products follow the family's bottling flags; all other types follow the
                        // product's own lot flags.
                        if (GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                        {
                            // Case-sensitive comparison, unlike the produced-product type test
                            // further down, which ignores case.
                            if (e.EntityView.ProduitUtilise.TypeProduitId != Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                            {
                                // For example, a bottled product with GestionStockLot true and no
                                // used lot gives LotObligatoire with the product code; with both
                                // flags false the empty lot is accepted.
                                if ((e.EntityView.ProduitUtilise.GestionStockLot) || (e.EntityView.ProduitUtilise.IndicationLot))
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LotUtiliseIdProperty.Name].Violations.Add(
                                         BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                                         BusinessViolationLevel.Error,
                                         BusinessErrorResGestionCom.Lot.LotObligatoire,
                                         e.EntityView.ProduitUtilise.Code);
                            }
                            else
                            {
                                // Gestion du produit Vin vrac en alcool
                                if ((e.EntityView.FamArtUtilise.StockDetailTireBouche) || (e.EntityView.FamArtUtilise.LotObligatoireTireBouche))
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LotUtiliseIdProperty.Name].Violations.Add(
                                         BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                                         BusinessViolationLevel.Error,
                                         BusinessErrorResGestionCom.Lot.LotObligatoire,
                                         e.EntityView.ProduitUtilise.Code);
                            }
                        }

                        // Produced product id is set, but its entity may not have resolved. A null
                        // entity leads to the PdtHabilleInexistant error at the end of this block.
                        if (e.EntityView.ProduitHabille != null)
                        {
                            // A produced lot becomes mandatory when the produced product manages
                            // or indicates lots, or when the dossier has an active ERP module,
                            // even if both product flags are off.
                            if (e.EntityView.ProduitHabille.GestionStockLot || e.EntityView.ProduitHabille.IndicationLot || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                            {
                                if (GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId))
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LotHabilleIdProperty.Name].Violations.Add(
                                        BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                                        BusinessViolationLevel.Error,
                                        BusinessErrorResGestionCom.Lot.LotObligatoire,
                                        e.EntityView.ProduitHabille.Code);
                            }

                            // Zero and negative quantities are both rejected.
                            if (e.EntityView.QtHabille <= 0)
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QtHabilleProperty.Name].Violations.Add(
                                    BusinessErrorKindsGestionCom.Habillage.QtPositive,
                                    BusinessViolationLevel.Error,
                                    BusinessErrorResGestionCom.Habillage.QtPositive);

                            // The apposition mode is mandatory once a produced product exists;
                            // null and empty string are treated alike.
                            if (String.IsNullOrEmpty(e.EntityView.AppositionModeId))
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[AppositionModeIdProperty.Name].Violations.Add(
                                    BusinessErrorKindsGestionCom.Habillage.AppositionModeObligatoire,
                                    BusinessViolationLevel.Error,
                                    BusinessErrorResGestionCom.Habillage.AppositionModeObligatoire);

                            // Compares the used and produced wine and alcohol data; its detailed
                            // violations are merged as they are.
                            BusinessResult controlevinalc = VinAlcRules.EstCompatible(e.EntityView.VinAlcUtilise, e.EntityView.VinAlcHabille);

                            if (controlevinalc.HasViolations())
                                e.BusinessResult.Merge(controlevinalc);
        
                            // On failure a generic VinAlcNonCompatible error is added as well, so
                            // an incompatibility shows both the detailed entries and this one on
                            // the produced-product key.
                            if (!controlevinalc.IsSuccess)
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible,
                                    Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);

                            // Different packaging ids are allowed only when both packagings are
                            // known and have equal volumes.
                            if (!GuidHelper.IsEqual(e.EntityView.CondiUtiliseId, e.EntityView.CondiHabilleId))
                            {
                                // For example, used 0.75 and produced 0.75 gives a difference of 0
                                // and no error. Used 0.75 against 1.5, or either packaging
                                // missing, gives CondiDifferent.
                                if (e.EntityView.CondiUtilise == null || e.EntityView.CondiHabille == null || (e.EntityView.CondiUtilise.Volume - e.EntityView.CondiHabille.Volume != 0))
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.CondiDifferent,
                                        Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.CondiDifferent);
                            }

                            // The vintages must match only for a vintage-managed produced item
                            // that is not a bulk wine and alcohol product. The type test ignores
                            // case; the used vintage id is compared with the produced product's
                            // vintage id.
                            if (e.EntityView.VinAlcHabille.Millesime && !String.Equals(e.EntityView.ProduitHabille.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, System.StringComparison.OrdinalIgnoreCase) && !GuidHelper.IsEqual(e.EntityView.MillesimeUtiliseId, e.EntityView.ProduitHabille.MillesimeId))
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.MillesimeDifferent, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.MillesimeDifferent);

                            // Lot compatibility needs both lot ids. Each lot is loaded through the
                            // lot service, and both lookup results are merged whatever they
                            // contain.
                            if (!GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId) && !GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
                            {
                                BusinessResult resultat;
                                // The produced lot is held in lotSource and the used lot in
                                // lotDestination, in that order, for the two LotRules calls.
                                Lot lotSource = e.EntityView.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.LotHabilleId.Value, out resultat);
                                e.BusinessResult.Merge(resultat);
                                Lot lotDestination = e.EntityView.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.LotUtiliseId.Value, out resultat);
                                e.BusinessResult.Merge(resultat);

                                Lanlavik.GC.GestionCom.Stock.HabillageDetail entity = e.EntityView.Entity;
                                // The date check runs only when the commercialisation types agree.
                                // So at most one kind of lot error is raised, and each kind is
                                // placed on both lot fields through the property expressions on
                                // the captured entity.
                                if (!LotRules.VerifierTypeCommercialisationCompatible(lotSource, lotDestination))
                                {
                                    e.BusinessResult.AddError(() => entity.LotHabilleId, BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent
                                                                      , BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent);
                                    e.BusinessResult.AddError(() => entity.LotUtiliseId, BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent
                                                                     , BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent);
                                }
                                else if (!LotRules.VerifierDateTirageCompatible(lotSource, lotDestination))
                                {
                                    e.BusinessResult.AddError(() => entity.LotHabilleId, BusinessErrorKindsGestionCom.Lot.DateTirageLotsDifferente
                                                                      , BusinessErrorResGestionCom.Lot.DateTirageLotsDifferente);
                                    e.BusinessResult.AddError(() => entity.LotUtiliseId, BusinessErrorKindsGestionCom.Lot.DateTirageLotsDifferente
                                                                     , BusinessErrorResGestionCom.Lot.DateTirageLotsDifferente);
                                }
                            }
                        }
                        else
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.PdtHabilleInexistant, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.PdtHabilleInexistant);

                        // A CRD apposition is refused when the used wine and alcohol data is
                        // flagged EstPaiementMiseBt. Other modes pass this test.
                        if (e.EntityView.VinAlcUtilise != null && e.EntityView.VinAlcUtilise.EstPaiementMiseBt && !String.IsNullOrEmpty(e.EntityView.AppositionModeId ) && e.EntityView.AppositionModeId == StockCst.AppositionModeCode.CRD )
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[AppositionModeIdProperty.Name].Violations.Add(
                                BusinessErrorKindsGestionCom.Habillage.AppositionCRDSurPaiementMiseInterdit,
                                BusinessViolationLevel.Error,
                                BusinessErrorResGestionCom.Habillage.AppositionCRDSurPaiementMiseInterdit
                                );
                        }
                        // When no available stock is returned, GetValueOrDefault passes 0 to the
                        // stock check.
                        double? stockDisponible = e.EntityView.DonnerStockDisponible;
                         // Used quantity, dressed volume, available stock, used packaging and used
                         // article go to StockRules. Any violation it returns is reported against
                         // the produced quantity field; the same name is given for both property
                         // arguments.
                         e.BusinessResult.Merge(StockRules.VerifierStockArticle(e.EntityView.QtUtilise.Value, e.EntityView.VolHabille, e.EntityView.Entity, stockDisponible.GetValueOrDefault(),
                                                                      e.EntityView.CondiUtilise, e.EntityView.ArticleUtilise,
                                                                      QtHabilleProperty.Name, QtHabilleProperty.Name)); 
                    }
                    else
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitUtiliseKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitNonVinAlc, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitNonVinAlc, e.EntityView.VinAlcUtilise != null ? e.EntityView.VinAlcUtilise.Code : "");
                }

                // Without apposition no capsule may be set. AppositionSeule also conflicts with
                // this mode and is reported on the mode field as a missing capsule.
                if (e.EntityView.AppositionModeId == StockCst.AppositionModeCode.SansApposition)
                {
                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId))
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.ApositionSansCapsule, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.ApositionSansCapsule);

                    if (e.EntityView.AppositionSeule.Value)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[AppositionModeIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Capsule.CapsuleObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Capsule.CapsuleObligatoire);
                    }
                }
                else
                {
                    // For any other mode, including a null mode, a capsule is required, and both
                    // its id and its resolved entity must be present.
                    if (GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId) || e.EntityView.Capsule == null)
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Capsule.CapsuleObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Capsule.CapsuleObligatoire);
                    else
                    {
                        if (e.EntityView.Capsule.Inutilisable)
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Capsule.CapsuleInutilisable, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Capsule.CapsuleInutilisable, e.EntityView.Capsule.Code);


                        // Neutre mode accepts only a Neutre capsule; this violation is added
                        // without a message resource.
                        if (e.EntityView.AppositionModeId == StockCst.AppositionModeCode.Neutre )
                        {
                            if (e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Neutre)
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.AppositionModeTypeCapsuleDifferent, Lanlavik.Data.BusinessViolationLevel.Error);
                        }
                        else
                        {
                            // Any non-Neutre mode accepts Bibliquot, CRD or PaiementMiseBt
                            // capsules only.
                            if( e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Bibliquot && e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.CRD && e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.PaiementMiseBt)
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.AppositionModeTypeCapsuleDifferent, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.AppositionModeTypeCapsuleDifferent);
                        }

                        // A missing or zero capsule volume skips the volume test. For example, a
                        // 0.75 capsule on 0.75 packaging passes, while a 0.5 capsule on the same
                        // packaging gives VolCapsCondiDifferent.
                        if (e.EntityView.Capsule.Volume.HasValue)
                        {
                            if (e.EntityView.Capsule.Volume.Value != 0 && e.EntityView.CondiUtilise != null)
                            {
                                if (e.EntityView.CondiUtilise.Volume != e.EntityView.Capsule.Volume.Value)
                                {
                                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.VolCapsCondiDifferent, Lanlavik.Data.BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.VolCapsCondiDifferent);
                                }
                            }
                        }
                        // The packaging-type rule for capsules is applied only to non-neutral
                        // capsules on a known used packaging.
                        if (e.EntityView.CondiUtilise != null && e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Neutre)
                            e.BusinessResult.Merge(CapsuleRules.ControlerTypeConditionnementCapsule(e.EntityView.Capsule, e.EntityView.CondiUtilise));
                    }
                }

                // Runs for every entry that has a used product, whatever has been reported so far;
                // its outcome is not read here.
                e.EntityView.VerifierDetentionEnDroitsTireBouche();

                // This lookup and the final dressing control are outside the produced-product
                // check. They run even when no produced product is set, and only need a used
                // product. They are skipped when the used product has no wine and alcohol data.
                if (e.EntityView.VinAlcUtilise != null)
                {
                // The key is the used wine and alcohol item's DematLibelleFiscal value; the lookup
                // result is merged whole, violations included.
                loader = e.EntityView.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.DRMDematLibelleFiscalUIService>(Lanlavik.GC.ComptaMat.Parametre.DRMDematLibelleFiscalUIService.DefaultDescription).DonnerElement(e.EntityView.VinAlcUtilise.DematLibelleFiscal);

                e.BusinessResult.Merge(loader);

                // The dressing control runs only when every earlier check left the accumulated
                // result successful and a tax label was found. It receives the entity being
                // updated, the stock parameters, the wine and alcohol type and quality ids, and
                // the loaded label.
                if (e.BusinessResult.IsSuccess && loader.Value != null)
                    e.BusinessResult.Merge(HabillageRules.ControlerHabillageDetail(
                        e.EntityView.UpdatingEntity, e.EntityView.ParamStock, e.EntityView.VinAlcUtilise.TypeVinAlcId,
                        e.EntityView.VinAlcUtilise.QualiteAlcId, loader.Value));
                }

            }

            // A clean validation stores this line's apposition mode on the dressing module,
            // presumably as the default for later lines. Any violation leaves the previous default
            // unchanged.
            if (!e.BusinessResult.HasViolations())
                ((e.EntityView.Module as SaisieHabillageModule)).AppositionModeParDefaut = e.EntityView.AppositionModeId;
        }

    #endregion
    }
}
