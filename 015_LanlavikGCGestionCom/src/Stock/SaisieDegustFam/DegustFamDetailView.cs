/*
 * Drives one detail row of a tasting or family outflow entry, keeping its quantities, fiscal
 * fields and cell access in step with the product chosen on the embedded StockProduitView. The
 * constructor hooks handlers onto the shared property descriptors, so a change cascades. A product
 * or packaging change resets the capsule, the location and the default lot. Volume and bottle
 * count recompute each other. Volume and strength give the pure-alcohol volume. Capsule, outflow
 * type, duty holding and third-party CRD changes recompute PaiementDroit and the product's
 * EtatFiscalId. Lookup filters and defaults come from the parent DegustFamView header (depot,
 * company, date). The read-only properties reload their data from UI services on every access and
 * throw on business errors.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieDegustFam
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Inventaire.Lookup;
    using Lanlavik.GC.Cuverie.Inventaire.Views;
    using Lanlavik.GC.Cuverie.Inventaire.Views.Internal;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.Produits.UIRules;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.GC.GestionCom.Stock.UIRules;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Rights;

    public partial class DegustFamDetailView : EntityViewBase<DegustFamDetail>
    {
        /// <summary>
        /// Every handler wired here reads ParentView as DegustFamView, so this row view is expected
        /// to live under that parent; with another parent the casts yield null and the handlers
        /// fail.
        /// </summary>
        public DegustFamDetailView()
            : base()
        {
            // SetDefaultValues fills a new row from the header, and Validating runs the row checks
            // when an added or edited row is committed.
            DegustFamDetailViewInstance.SetDefaultValues += this.DegustFamDetailViewInstance_SetDefaultValues;
            DegustFamDetailViewInstance.Validating += this.DegustFamDetailViewInstance_Validating;
            // A Changing handler can still reject the proposed product key through
            // e.BusinessResult before it is applied, unlike the Changed handlers below, which
            // react after the value is set.
            StockProduitView.ProduitKeyProperty.Changing += this.ProduitKeyProperty_Changing;
            NbBouteillesProperty.Changing += this.NbBouteillesProperty_Changing;
            VolumeProperty.Changing += this.VolumeProperty_Changing;
            PaiementDroitProperty.Changed += this.PaiementDroitProperty_Changed;

            // These Changed handlers form the recalculation cascade: outflow type, duty holding,
            // capsule and third-party CRD feed PaiementDroit, while product, packaging, strength,
            // volume and bottle count feed each other.
            TypeSortieProperty.Changed += this.TypeSortieProperty_Changed;
            StockProduitView.IdProperty.Changed += this.IdProperty_Changed;
            StockProduitView.CondiIdProperty.Changed += this.CondiIdProperty_Changed;
            StockProduitView.DetentionDroitIdProperty.Changed += this.DetentionDroitIdProperty_Changed;
            StockProduitView.DegreProperty.Changed += this.DegreProperty_Changed;
            VolumeProperty.Changed += this.VolumeProperty_Changed;
            NbBouteillesProperty.Changed += this.NbBouteillesProperty_Changed;
            CapsuleIdProperty.Changed += this.CapsuleIdProperty_Changed;

            // Both lookups share the name DegustFamDetailView_Initialize; the overload is chosen
            // by filter type, CapsuleListeFilter for capsules and EmplacementFiltre for locations.
            CapsuleLookupModule.LookupEvents[(InputPropertyDescriptor)CapsuleIdProperty].Initialize += this.DegustFamDetailView_Initialize;
            EmplacementLookupModule.LookupEvents[(InputPropertyDescriptor)EmpltIdProperty].Initialize += this.DegustFamDetailView_Initialize;
            // The lot lookup on the embedded product gets its filter from the product detail and
            // the header through FiltreLookupLotProduit.
            LotInteropLookupModule.LookupEvents[(InputPropertyDescriptor)StockProduitView.LotIdProperty].Initialize += this.FiltreLookupLotProduit;

            // Modification de la précision des volumes pour l'affichage
            VolumeProperty.FixedDecimal = true;
            // Clearing the capsule when third-party CRD is ticked is the mirror of
            // CapsuleIdProperty_Changed, which unticks third-party CRD when a capsule is set.
            EstCRDTiersProperty.Changed += this.EstCRDTiersProperty_Changed;
            // The contents list lookup of the embedded product is narrowed by date, company or
            // depot, VinAlc and vintage.
            ListeContenusLookupModule.LookupEvents[(InputPropertyDescriptor)Lanlavik.GC.GestionCom.Produits.StockProduitView.ListeContenuIdProperty].Initialize += this.FiltreLookupContenus_Initialize;
        }

        #region gestionnaires d'événements

        /// <summary>
        /// Rejects a proposed product key by adding errors to e.BusinessResult. The sparkling base
        /// wine check looks up the product, then its article family, then the family's VinAlc. The
        /// packaging control that follows runs for every proposed key, including null.
        /// </summary>
        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // This check runs only with the standalone cellar register module. It refuses a base
            // wine meant for sparkling wine. A product without a family is not checked.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif && (e.ProposedValue != null))
            {
                // The proposed key is resolved to a product through the embedded product view
                // before its family can be read.
                var produit = ProduitDetail.DonnerProduit(e.ProposedValue);
                if ((produit != null) && (produit.FamPdtId != null))
                {
                    //Le VinAlc n'est plus renseigné sur le produit en paramétrage (il l'est sur l'article) donc il faut aller le chercher via la famille de l'article
                    var famArt = ((IObjectProvider)Module).InstanceFor<FamArtUIService>((IObjectDescription<FamArtUIService>)FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value);
                    // Merging the family lookup result means a failed lookup already marks the
                    // change as failed, and each later step checks IsSuccess before going on.
                    e.BusinessResult.Merge(famArt);
                    if (e.BusinessResult.IsSuccess && (famArt.Value != null))
                    {
                        // The VinAlc is fetched by the id held on the article family, and its own
                        // business result is merged the same way.
                        var vinAlc = ((IObjectProvider)Module).InstanceFor<VinAlcUIService>((IObjectDescription<VinAlcUIService>)VinAlcUIService.DefaultDescription).DonnerElementParId(famArt.Value.VinAlcId, out var vaBusinessResult);
                        e.BusinessResult.Merge(vaBusinessResult);

                        if (e.BusinessResult.IsSuccess && (vinAlc != null))
                        {
                            if (VinAlcRules.EstVinDeBasePourEfferscent(vinAlc.TypeVinAlcId.Value))
                            {
                                // The error is attached to the Produit member of the entity being
                                // updated, so it shows against the product field.
                                e.BusinessResult.AddError<Produit>(() => e.EntityView.UpdatingEntity.Produit, BusinessErrorKindsGestionCom.DegustFam.VinDeBasePourEffervescentInterdit, BusinessErrorResGestionCom.DegustFam.VinDeBasePourEffervescentInterdit);
                            }
                        }
                    }
                }
            }

            // The packaging control receives the proposed key together with lookup delegates for
            // product and packaging, and it runs on the entity as it is being updated.
            var result = StockProduitRules.ControlerConditionnement(e.ProposedValue,
                                                                    clef => ProduitDetail.DonnerProduit(clef),
                                                                    clef => ProduitDetail.DonnerConditionnement(clef),
                                                                    e.EntityView.UpdatingEntity,
                                                                    false);
            // Only a successful control updates SynchroAutoCondi with the rule's returned value;
            // on failure the flag keeps its previous value.
            if (CheckBusinessResult(result))
            {
                ProduitDetail.SynchroAutoCondi = result.Value;
            }
        }

        /// <summary>
        /// Third-party CRD and a capsule exclude each other. Setting CapsuleId to null fires
        /// CapsuleIdProperty_Changed, which already recomputes PaiementDroit once. The call at the
        /// end recomputes it again with the new EstCRDTiers value.
        /// </summary>
        private void EstCRDTiersProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, bool?> e)
        {
            if (EstCRDTiers.GetValueOrDefault() && !CapsuleId.IsNullOrEmpty())
            {
                CapsuleId = null;
            }

            this.ModifierPaiementDroit();
        }

        /// <summary>
        /// Limits the contents lookup to containers of the group kinds, including available and VPD
        /// groups. Bottle lot and barrel stack container kinds are switched off, and empty contents
        /// and contents with descendants are excluded. The reference date is the header date, or
        /// the current time when the header has none.
        /// </summary>
        private void FiltreLookupContenus_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.Date = (ParentView as DegustFamView).Dt ?? System.DateTime.Now;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.Sans;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;

            e.Params.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.Sans;
            e.Params.ContenuFiltre.TypeRemplissageVide = false;
            e.Params.ContenuFiltre.ContenusAyantUneDescendance = false;

            // Company and depot write to the same Entreprises list, so when both are set the depot
            // wins. For example, with SocieteId A and DepotId B the list ends as [B].
            if (!(ParentView as DegustFamView).SocieteId.IsNullOrEmpty())
            {
                e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Clear();
                e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Add((ParentView as DegustFamView).SocieteId);
            }

            if (!(ParentView as DegustFamView).DepotId.IsNullOrEmpty())
            {
                e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Clear();
                e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Add((ParentView as DegustFamView).DepotId);
            }

            // The filter only narrows by VinAlc and vintage when the product detail has them;
            // otherwise those lists are left as the lookup provided them.
            if (!this.ProduitDetail.VinAlc.Id.IsNullOrEmpty())
            {
                e.Params.ContenuFiltre.FamPdts.Clear();
                e.Params.ContenuFiltre.FamPdts.Add(this.ProduitDetail.VinAlc.Id);
            }

            if (!this.ProduitDetail.MillesimeId.IsNullOrEmpty())
            {
                e.Params.ContenuFiltre.Millesimes.Clear();
                e.Params.ContenuFiltre.Millesimes.Add(this.ProduitDetail.MillesimeId.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Sets the product's fiscal state from the duty holding code, skipping changes made while
        /// a product is being picked from the lookup. Duty-paid (Acquitte) with a VinAlc that uses
        /// CRD capsules gives SousCRD. Every other case, including suspended, gives Aucun.
        /// PaiementDroit is then recomputed.
        /// </summary>
        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            if (!e.EntityView.IsSelectLookupProduit)
            {
                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase)
                    && (VinAlcUtilise != null) && !VinAlcUtilise.EstSansCapsuleCRD)
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
                else
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }

                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }

                this.ModifierPaiementDroit();
            }
        }

        /// <summary>
        /// On an added row, the outflow type is stored on the parent as TypeSortieVPD.
        /// DegustFamDetailViewInstance_SetDefaultValues passes that value to the next new row, so
        /// rows added in a row inherit the last validated type.
        /// </summary>
        private void DegustFamDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DegustFamDetail, DegustFamDetailView> e)
        {
            if (e.EntityView.IsAdding)
            {
                (ParentView as DegustFamView).TypeSortieVPD = e.EntityView.UpdatingEntity.TypeSortie;
            }

            var depotGestionEmplacement = (ParentView as DegustFamView).DepotGestionEmplacement;
            bool produitGestionEmplacement;
            // GestionEmplacement is nullable, so only an explicit true means the product is
            // managed by location; null or false count as not managed.
            if ((ProduitUtilise != null) && (ProduitUtilise.GestionEmplacement == true))
            {
                produitGestionEmplacement = true;
            }
            else
            {
                produitGestionEmplacement = false;
            }

            bool vinAlcSansCRD = (VinAlcUtilise != null) && VinAlcUtilise.EstSansCapsuleCRD;
            // The rule check writes its violations straight into e.BusinessResult, using the
            // strong-alcohol, bulk and no-CRD flags worked out from the current product.
            DegustFamRules.ControlerDegustFamDetail(e.EntityView.UpdatingEntity,
                                                    this.ProduitEstAlcFort,
                                                    depotGestionEmplacement,
                                                    produitGestionEmplacement,
                                                    this.EstVrac,
                                                    vinAlcSansCRD,
                                                    e.BusinessResult);

            // The stock and capsule checks run only when the basic row rules passed, so they never
            // report on an already invalid row.
            if (e.BusinessResult.IsSuccess)
            {
                // Contrôle de stock
                var stockDisponible = e.EntityView.ProduitDetail.DonnerStockDisponible(e.EntityView.EmpltId);

                // A missing bottle count is treated as zero bottles for the stock check, as for
                // bulk rows where RecalculNbBouteilles leaves it null.
                double nbBouteilles = 0;
                if (NbBouteilles != null)
                {
                    nbBouteilles = NbBouteilles.Value;
                }

                // ArticleUtilise is null when the module does not implement
                // ISaisieDegustFamModule, and in that case the stock check is skipped altogether.
                if ((CondiUtilise != null) && (ArticleUtilise != null))
                {
                    e.BusinessResult.Merge(StockRules.VerifierStockArticle(nbBouteilles,
                                                                           this.Volume.Value,
                                                                           e.EntityView.Entity,
                                                                           stockDisponible.GetValueOrDefault(),
                                                                           CondiUtilise,
                                                                           ArticleUtilise,
                                                                           "NbBouteilles",
                                                                           "Volume"));
                }

                // Contrôle correspondance type de capsule - type de conditionnement
                if (e.EntityView.CapsuleId != null)
                {
                    var capsule = ((IObjectProvider)Module).InstanceFor<CapsuleUIService>((IObjectDescription<CapsuleUIService>)CapsuleUIService.DefaultDescription).DonnerElement(e.EntityView.CapsuleId.Value);
                    e.BusinessResult.Merge(capsule);
                    // A capsule whose type is AucuneCapsule, or a row without packaging, skips the
                    // check that the capsule type matches the packaging.
                    if (capsule.IsSuccess && (capsule.Value != null) && (e.EntityView.CondiUtilise != null) &&
                        (capsule.Value.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.AucuneCapsule))
                    {
                        // Validation par les règles pour pouvoir afficher un message d'erreur en cas de non respect de la règle
                        e.BusinessResult.Merge(CapsuleRules.ControlerTypeConditionnementCapsule(capsule.Value, e.EntityView.CondiUtilise));
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new row through DegustFamRules with the header id, the outflow type
        /// remembered from the last added row, and the header depot's default location. If the
        /// parent is not a DegustFamView, or the location lookup fails, the new entity is left as
        /// created.
        /// </summary>
        private void DegustFamDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegustFamDetail, DegustFamDetailView> e)
        {
            var view = ParentView as DegustFamView;
            if (view != null)
            {
                var emplDepotDefaut = this.stockProvider.EmplacementDepotDefautUIService.DonnerElement(view.DepotId);

                if (CheckBusinessResult(emplDepotDefaut))
                {
                    DegustFamRules.InitialiserDegustFamDetail(e.NewEntity, view.Id, view.TypeSortieVPD, emplDepotDefaut.Value);
                }
            }
        }

        /// <summary>
        /// Sets the capsule lookup filter from the product's fiscal state. SousCRD lists by
        /// packaging type, and Neutre lists capsules without CRD. Any other state lists by
        /// packaging type with passes. Capacity, the BIB flag and allowed colours are then added,
        /// the same inputs ListeCapsule uses.
        /// </summary>
        private void DegustFamDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            if (Module != null)
            {
                // On met à jour le type voulu en fonction de l'état fiscal du produit
                if (string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.ListeParTypeConditionnement;
                }
                else if (string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                {
                    e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.CapsulePasDeCRD;
                }
                else // paiement au sortir du chai par défaut
                {
                    e.Params.TypeCapsule = e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.ListeParTypeConditionnementAvecPasse;
                }

                if (this.CondiUtilise != null)
                {
                    e.Params.Centilisation = this.CondiUtilise.Volume;
                    e.Params.EstBib = this.CondiUtilise.EstBib;
                }

                if (this.VinAlcUtilise != null)
                {
                    // A colour list is only computed when both the VinAlc type and quality are
                    // known; otherwise ListeCouleurCapsule keeps its incoming value.
                    if ((this.VinAlcUtilise.TypeVinAlcId.HasValue) && (!string.IsNullOrEmpty(this.VinAlcUtilise.QualiteAlcId)))
                    {
                        e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(this.VinAlcUtilise.TypeVinAlcId.Value, this.VinAlcUtilise.QualiteAlcId);
                    }
                }
            }
        }

        /// <summary>
        /// Restricts the location lookup to the header depot when one is chosen; with no depot the
        /// filter's DepotId is left unchanged.
        /// </summary>
        private void DegustFamDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            if (!(ParentView as DegustFamView).DepotId.IsNullOrEmpty())
            {
                e.Params.DepotId = (ParentView as DegustFamView).DepotId;
            }
        }

        /// <summary>
        /// Passes the whole current product identity (product, stock unit, lot, vintage, cuvée,
        /// packaging, fiscal state and duty holding) plus the header depot, company and date to the
        /// lot lookup. Dt.Value requires the header date to be set.
        /// </summary>
        private void FiltreLookupLotProduit(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.ProduitId = ProduitDetail.Id;
            e.Params.DepotId = (ParentView as DegustFamView).DepotId;

            e.Params.UniteStockId = ProduitDetail.UniteStockId;

            e.Params.SocieteId = (ParentView as DegustFamView).SocieteId;
            e.Params.DateCreation = (ParentView as DegustFamView).Dt.Value;

            e.Params.LotId = ProduitDetail.LotId;
            e.Params.EmplacementId = EmpltId;
            e.Params.MillesimeId = ProduitDetail.MillesimeId;
            e.Params.CuveeId = ProduitDetail.CuveeId;
            e.Params.CondiId = ProduitDetail.CondiId;

            // On renvoi l'état fiscal et le droit associé
            e.Params.EtatFiscalId = ProduitDetail.EtatFiscalId;
            e.Params.DetentionDroitId = ProduitDetail.DetentionDroitId;
        }

        /// <summary>
        /// A null proposed volume passes, because the lifted comparison null &lt; 0 is false; only
        /// a value such as -5 adds the error against the Volume property.
        /// </summary>
        private void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DegustFamDetail, DegustFamDetailView, decimal?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }
        }

        /// <summary>
        /// As with volume, a null count is allowed and only a negative count such as -1 is reported
        /// against the NbBouteilles property.
        /// </summary>
        private void NbBouteillesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DegustFamDetail, DegustFamDetailView, int?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }
        }

        /// <summary>
        /// The outflow type only drives duty payment in the French application context; elsewhere
        /// changing it leaves PaiementDroit untouched.
        /// </summary>
        private void TypeSortieProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, StockCst.DegustFamTypeSortie> e)
        {
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                this.ModifierPaiementDroit();
            }
        }

        /// <summary>
        /// Lorsque l'on affecte un nouveau produit à l'objet detail cave
        /// </summary>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // The capsule is reset first because the allowed capsule list depends on the new
            // product's packaging and VinAlc. The bottle count is then derived from the volume,
            // and the volume is re-derived from that count. After that come the default location
            // and, for qualifying products, the default lot.
            ReinitialiserCapsule();
            this.RecalculNbBouteilles();
            this.RecalculVolume();
            GestionEmplacement();
            this.ActualiserLotUtiliseParDefaut();
        }

        /// <summary>
        /// The default location of the header depot is fetched on every product change, and a
        /// business error here throws instead of being reported.
        /// </summary>
        private void GestionEmplacement()
        {
            BusinessResult bizResult;
            var emplDepotDefaut = stockProvider.EmplacementDepotDefautUIService.DonnerElement((ParentView as DegustFamView).DepotId, out bizResult);
            ThrowBusinessResult(bizResult);

            // Sélection automatique d'un emplacement d'entrée par défaut du dépôt
            if ((ProduitUtilise != null) && (ProduitUtilise.GestionEmplacement == true) && (emplDepotDefaut != null))
            {
                EmpltId = emplDepotDefaut.EmplacementId;
            }
            else
            {
                EmpltId = null;
            }
        }

        private void ReinitialiserCapsule()
        {
            // The capsule is kept only while it still appears in the capsule list filtered for the
            // current packaging and VinAlc, and the VinAlc is not limited to duty-paid goods.
            // ListeCapsule queries the capsule service on each access.
            if ((this.ListeCapsule == null) || this.CapsuleId.IsNullOrEmpty() || !this.ListeCapsule.Exists(capsule => capsule.Id.IsEqual(CapsuleId))
                || ((VinAlcUtilise != null) && VinAlcUtilise.UniquementAcquittes))
            {
                this.CapsuleId = null;
            }
        }

        /// <summary>
        /// When duty is marked paid on a row that has a capsule, the product's fiscal state becomes
        /// SousCRD for CRD-using VinAlc and Aucun otherwise. ProduitDetail is put into edit mode
        /// first so the fiscal state can be written.
        /// </summary>
        private void PaiementDroitProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, bool?> e)
        {
            // Si modif du droit saisie par l'utilisateur
            if (!CapsuleId.IsNullOrEmpty() && (PaiementDroit == true))
            {
                if (ProduitDetail.IsEditing == false)
                {
                    ProduitDetail.BeginEdit();
                }

                if ((VinAlcUtilise != null) && !VinAlcUtilise.EstSansCapsuleCRD)
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
                else
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
            }
        }

        /// <summary>
        /// Bulk packaging (Loge false) clears duty payment and the capsule, since bulk rows carry
        /// no capsule. The default lot is refreshed only for user edits, and both quantities are
        /// then recomputed from the volume.
        /// </summary>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Si conditionnement vrac, on efface la capsule
            if ((CondiUtilise != null) && (CondiUtilise.Loge == false))
            {
                PaiementDroit = false;
                CapsuleId = null;
            }

            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ValueChangedByUser)
            {
                this.ActualiserLotUtiliseParDefaut();
            }

            this.RecalculNbBouteilles();
            this.RecalculVolume();
        }

        /// <summary>
        /// For products subject to pure-alcohol accounting, pure alcohol equals volume times
        /// strength divided by 100. For example, 200 at 40 degrees gives 80. Other products, or a
        /// missing strength, leave VolAlcPur null. The bottle count is then derived from the new
        /// volume.
        /// </summary>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, decimal?> e)
        {
            const int Pourcent = 100;

            if ((VinAlcUtilise != null) && VinAlcUtilise.TypeVinAlcId.HasValue && VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal))
            {
                if ((ProduitDetail.Degre != null))
                {
                    VolAlcPur = (Volume * Convert.ToDecimal(ProduitDetail.Degre.Value)) / Pourcent;
                }
                else
                {
                    VolAlcPur = null;
                }
            }
            else
            {
                VolAlcPur = null;
            }

            this.RecalculNbBouteilles();
        }

        /// <summary>
        /// Recomputes pure alcohol with the same formula as the volume handler but without the
        /// pure-alcohol product check. A null Volume gives null through lifted decimal arithmetic.
        /// </summary>
        private void DegreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, double?> e)
        {
            const int Pourcent = 100;

            double? degre = e.CurrentValue;
            if (degre != null)
            {
                decimal? decVolAlcPur = (Volume * Convert.ToDecimal(ProduitDetail.Degre.Value)) / Pourcent;
                VolAlcPur = decVolAlcPur;
            }
            else
            {
                VolAlcPur = null;
            }
        }

        /// <summary>
        /// A bottle count change recomputes the volume; together with VolumeProperty_Changed this
        /// keeps the two quantities tied through the packaging.
        /// </summary>
        private void NbBouteillesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, int?> e)
        {
            this.RecalculVolume();
        }

        /// <summary>
        /// EstProduitLoge is also true when no packaging is chosen, so the packaging check is still
        /// needed. The count is converted using the stock unit, the packaging volume and code, and
        /// the packaging's case quantity (0 and null without packaging). NbBouteilles.Value
        /// requires a count, and conversion violations are thrown.
        /// </summary>
        private void RecalculVolume()
        {
            if (EstProduitLoge && ProduitDetail.CondiUtilise != null)
            {
                Volume = StockRules.ConvQtStockVersVolume(NbBouteilles.Value,
                                                          ProduitDetail.UniteStockId,
                                                          (decimal)ProduitDetail.CondiUtilise.Volume,
                                                          ProduitDetail.CondiUtilise.Code,
                                                          EmballageProduit != null ? EmballageProduit.QtColis : 0,
                                                          EmballageProduit != null ? EmballageProduit.Code : null,
                                                          out var bizResult);
                if (bizResult.HasViolations())
                {
                    ThrowBusinessResult(bizResult);
                }
            }
        }

        private void RecalculNbBouteilles()
        {
            // Bulk rows and rows without packaging carry no bottle count, so it is set to null.
            if (!EstVrac && (CondiUtilise != null))
            {
                // The converted quantity is cast to int, which drops any fraction. A result of 2.9
                // becomes 2. Conversion errors are only reported through CheckBusinessResult, not
                // thrown.
                NbBouteilles = (int)StockRules.ConvVolumeVersQtStock(Volume.Value,
                                                                     ProduitDetail.UniteStockId,
                                                                     (decimal)ProduitDetail.CondiUtilise.Volume,
                                                                     ProduitDetail.CondiUtilise.Code,
                                                                     EmballageProduit != null ? EmballageProduit.QtColis : 0,
                                                                     EmballageProduit != null ? EmballageProduit.Code : null,
                                                                     out var bizResult);
                CheckBusinessResult(bizResult);
            }
            else
            {
                NbBouteilles = null;
            }
        }

        /// <summary>
        /// Sets a default commercial lot on the product detail, but only for products in the
        /// champagne RCA context. That check needs a VinAlc with an INAO appellation and a chosen
        /// packaging, or the method returns without change.
        /// </summary>
        private void ActualiserLotUtiliseParDefaut()
        {
            if ((VinAlcUtilise == null) || !VinAlcUtilise.InaoAppelationId.HasValue || (CondiUtilise == null))
            {
                return;
            }

            var inao = ((IObjectProvider)Module).InstanceFor<INAOAppellationUIService>((IObjectDescription<INAOAppellationUIService>)INAOAppellationUIService.DefaultDescription).DonnerElement(VinAlcUtilise.InaoAppelationId.Value);
            CheckBusinessResult(inao);

            // The cellar register context counts as active when either the standalone or the
            // standard cellar register module is present.
            var estProduitChampagneRca = ProduitRules.EstProduitContexteChampagneRCA(ProduitUtilise, VinAlcUtilise, inao.Value, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, CondiUtilise);
            if (CheckBusinessResult(estProduitChampagneRca) && estProduitChampagneRca.Value)
            {
                var Lot = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(false, ProduitDetail.Id, ProduitDetail.CondiId, Module);
                // The lot is written only when the rule found one and it differs from the current
                // lot, which avoids a needless edit and change notification.
                if (CheckBusinessResult(Lot) && (Lot.Value != null) && !object.Equals(ProduitDetail.LotId, Lot.Value.Id))
                {
                    if (ProduitDetail.IsEditing == false)
                    {
                        ProduitDetail.BeginEdit();
                    }

                    ProduitDetail.LotId = Lot.Value.Id;
                }
            }
        }

        /// <summary>
        /// Recomputes duty payment, then sets the product's fiscal state for a non-empty capsule.
        /// With duty paid it is SousCRD, or Aucun for VinAlc without CRD. Otherwise an
        /// AucuneCapsule-type capsule gives Neutre, and any other capsule or a failed lookup gives
        /// SousCRD.
        /// </summary>
        private void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegustFamDetail, DegustFamDetailView, Guid?> e)
        {
            this.ModifierPaiementDroit();

            if (!CapsuleId.IsNullOrEmpty())
            {
                if (ProduitDetail.IsEditing == false)
                {
                    ProduitDetail.BeginEdit();
                }

                if (PaiementDroit == true)
                {
                    if ((VinAlcUtilise != null) && !VinAlcUtilise.EstSansCapsuleCRD)
                    {
                        ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                    else
                    {
                        ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    }
                }
                else
                {
                    // Capsule neutre -> on change l'état fiscal du produit
                    var capsule = ((IObjectProvider)Module).InstanceFor<CapsuleUIService>((IObjectDescription<CapsuleUIService>)CapsuleUIService.DefaultDescription).DonnerElement(e.CurrentValue.Value);

                    if (CheckBusinessResult(capsule) && (capsule.Value != null) && (capsule.Value.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.AucuneCapsule))
                    {
                        ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Neutre;
                    }
                    else
                    {
                        ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                }
            }

            // Si le "CRD tiers" est coché et que l'on met une capsule on le décoche
            if (!CapsuleId.IsNullOrEmpty())
            {
                // Unticking third-party CRD fires EstCRDTiersProperty_Changed, which recomputes
                // PaiementDroit again with the flag now false.
                if (EstCRDTiers == true)
                {
                    EstCRDTiers = false;
                }
            }
        }

        /// <summary>
        /// Modifie le paiement des droits
        /// </summary>
        private void ModifierPaiementDroit()
        {
            // The rule decides duty payment from the outflow type, the product's duty holding
            // (suspended when there is no product detail), the header's fiscal warehouse, the
            // resolved capsule and the third-party CRD flag.
            PaiementDroit = DegustFamRules.EstDetailAvecPaiementDroit(TypeSortie,
                                                                      ProduitDetail != null ? ProduitDetail.DetentionDroitId : ParametreCst.DetentionDroitCode.Suspendu,
                                                                      (ParentView as DegustFamView).EntrepotFiscalUtilise,
                                                                      CapsuleUtilise,
                                                                      EstCRDTiers == true);
        }
        #endregion gestionnaires d'événements

        #region utilisation objet
        /// <summary>
        /// Each provider property resolves its instance from Module on every access; no instance is
        /// kept by this view.
        /// </summary>
        private ProduitDataProvider produitProvider
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<ProduitDataProvider>((IObjectDescription<ProduitDataProvider>)ProduitDataProvider.DefaultDescription);
            }
        }

        private ParametreComptaMatDataProvider parametreComptaMatProvider
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<ParametreComptaMatDataProvider>((IObjectDescription<ParametreComptaMatDataProvider>)ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        private InteropDataProvider interopProvider
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<InteropDataProvider>((IObjectDescription<InteropDataProvider>)InteropDataProvider.DefaultDescription);
            }
        }

        private StockDataProvider stockProvider
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<StockDataProvider>((IObjectDescription<StockDataProvider>)StockDataProvider.DefaultDescription);
            }
        }

        // service utilisé par la logique d'affichage conditionnelle / lecture seule
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>((IObjectDescription<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>)Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Null when the module does not implement ISaisieDegustFamModule, which makes
        /// ArticleUtilise return null.
        /// </summary>
        private ISaisieDegustFamModule ModuleDegustFamDetail
        {
            get { return Module as ISaisieDegustFamModule; }
        }

        private Produit ProduitUtilise
        {
            get
            {
                BusinessResult bizResult;
                // The product is reloaded from the service on every access and business errors are
                // thrown, so callers that read it several times query it several times.
                var value = produitProvider.ProduitUIService.DonnerElement(ProduitDetail.Id, out bizResult);
                ThrowBusinessResult(bizResult);
                return value;
            }
        }

        private Article ArticleUtilise
        {
            get
            {
                if (ModuleDegustFamDetail != null)
                {
                    BusinessResult bizResult;
                    var value = interopProvider.ArticleUIService.DonnerElement(ProduitDetail.Id, out bizResult);
                    ThrowBusinessResult(bizResult);
                    return value;
                }

                return null;
            }
        }

        private FamArt FamArtUtilise
        {
            get
            {
                // The product is fetched up to three times here, and VinAlcUtilise repeats this
                // whole product, family and VinAlc chain on each read.
                if (ProduitUtilise != null && ProduitUtilise.FamPdtId != null)
                {
                    BusinessResult bizResult;
                    var value = produitProvider.FamArtUIService.DonnerElement(ProduitUtilise.FamPdtId.Value, out bizResult);
                    ThrowBusinessResult(bizResult);
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// VinAlc : Accès aux données du VinAlc lié au produit
        /// </summary>
        public VinAlc VinAlcUtilise
        {
            get
            {
                if (FamArtUtilise != null)
                {
                    BusinessResult bizResult;
                    // The VinAlc is reached through the article family's VinAlcId, not through the
                    // product itself.
                    var value = this.parametreComptaMatProvider.VinAlcUIService.DonnerElement(FamArtUtilise.VinAlcId, out bizResult);
                    ThrowBusinessResult(bizResult);
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Le conditionnement sélectionné sur le produit
        /// </summary>
        public Conditionnement CondiUtilise
        {
            get
            {
                // No packaging is returned when the product detail is missing or its CondiId is
                // empty, which the quantity and right properties treat as neither bulk nor
                // packaged.
                if ((ProduitDetail != null) && !ProduitDetail.CondiId.IsNullOrEmpty())
                {
                    BusinessResult condiBizResult;
                    var value = this.produitProvider.ConditionnementUIService.DonnerElement(ProduitDetail.CondiId, out condiBizResult);
                    ThrowBusinessResult(condiBizResult);

                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// La capsule/bouchon sélectionnée (lien d'association)
        /// </summary>
        public Capsule CapsuleUtilise
        {
            get
            {
                // The capsule is resolved only for a non-empty CapsuleId; lookup errors are
                // thrown.
                if (!CapsuleId.IsNullOrEmpty())
                {
                    BusinessResult caspsBizResult;
                    var value = this.produitProvider.CapsuleUIService.DonnerElement(CapsuleId.Value, out caspsBizResult);
                    ThrowBusinessResult(caspsBizResult);

                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Booléen indiquant si le produit est un article commercialisable
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public bool EstProduitCom
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    if (string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Defined as not bulk, so it is also true while no packaging is chosen.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public bool EstProduitLoge
        {
            get
            {
                return !EstVrac;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public bool EstVracVinAlc
        {
            get
            {
                // True only for products whose type code equals the bulk wine or alcohol type,
                // compared without regard to case.
                if (ProduitUtilise != null)
                {
                    if (string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        [DependOn("ProduitDetail.CondiId")]
        public bool EstVrac
        {
            // Only packaging explicitly marked not packaged (Loge false) counts as bulk; no
            // packaging gives false.
            get
            {
                if ((CondiUtilise != null) && (CondiUtilise.Loge == false))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Booléen indiquant si le produit est un produit TypeVinAlcId Spiritueux
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public bool ProduitEstAlcFort
        {
            // True only for VinAlc with a known type that is subject to pure-alcohol accounting;
            // this flag goes to the row rules during validation.
            get
            {
                if (VinAlcUtilise != null)
                {
                    if (VinAlcUtilise.TypeVinAlcId.HasValue)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// DepotSociete peremet de recupérer l'entreprise fiscal lié à l'entreprise (dépot) sélectionné en entête
        /// </summary>
        private DepotSociete DepotSociete
        {
            get
            {
                BusinessResult baseBizResult;
                // The depot-company link is keyed by the header company and depot together.
                var value = this.stockProvider.DepotSocieteUIService.DonnerElementParEntityKey((ParentView as DegustFamView).SocieteId, (ParentView as DegustFamView).DepotId, out baseBizResult);
                ThrowBusinessResult(baseBizResult);
                return value;
            }
        }

        /// <summary>
        /// EntrFisc permet de récupĺerer les paramètres comptables de l'entreprise fiscale ne fonction du DepotSocicté (Récupération des Régimes fiscaux et Code Région Oléicole nécessaire
        /// propriété liée à la paramétrage des SIGAS du bordereau
        /// </summary>
        private EntrFisc EntrFisc
        {
            get
            {
                // No fiscal entity is returned if the depot-company link has none.
                if (this.DepotSociete != null && !this.DepotSociete.EntrFiscId.IsNullOrEmpty())
                {
                    BusinessResult entrFiscBizResult;
                    var value = this.parametreComptaMatProvider.EntrFiscUIService.DonnerElement(this.DepotSociete.EntrFiscId.Value, out entrFiscBizResult);
                    ThrowBusinessResult(entrFiscBizResult);
                    return value;
                }

                return null;
            }
        }

        private ParamRegion ParamRegion
        {
            // EntrFisc is evaluated several times here, and each evaluation reloads DepotSociete
            // twice before fetching the fiscal entity.
            get
            {
                if (EntrFisc != null && !string.IsNullOrEmpty(EntrFisc.ParamRegionId))
                {
                    return parametreComptaMatProvider.ParamRegionUIService.DonnerElementParEntrFisc(EntrFisc.ParamRegionId, EntrFisc.Id);
                }

                return null;
            }
        }

        public List<Capsule> ListeCapsule
        {
            get
            {
                // Without packaging the capsule list is filtered with capacity 0 and not BIB, and
                // without VinAlc type and quality the colour filter stays null.
                decimal centilisation = 0;

                bool estBib = false;

                List<string> listeCouleurCapsule = null;
                if (CondiUtilise != null)
                {
                    centilisation = CondiUtilise.Volume;
                    estBib = CondiUtilise.EstBib;
                }

                if (this.VinAlcUtilise != null)
                {
                    if ((this.VinAlcUtilise.TypeVinAlcId.HasValue) && (!string.IsNullOrEmpty(this.VinAlcUtilise.QualiteAlcId)))
                    {
                        listeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(this.VinAlcUtilise.TypeVinAlcId.Value, this.VinAlcUtilise.QualiteAlcId);
                    }
                }

                BusinessResult bizResult;
                var value = this.produitProvider.CapsuleUIService.DonnerListeFiltreeSuivantListeCapsule(centilisation, listeCouleurCapsule, estBib, out bizResult).ToList();
                ThrowBusinessResult(bizResult);

                return value;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public string DesignationCourte
        {
            get
            {
                // An empty string, not null, is shown when no product is chosen.
                if (ProduitUtilise != null)
                {
                    return ProduitUtilise.LibCourt;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Retourne le accès à la cellule capsule
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public RightType CapsuleRightType
        {
            get
            {
                // The capsule cell is editable only for packaged goods with a known VinAlc that
                // uses CRD capsules and is not restricted to duty-paid goods; in every other case
                // it is read-only.
                if (!ProduitDetail.CondiId.IsNullOrEmpty() && CondiUtilise != null && CondiUtilise.Loge && (VinAlcUtilise != null) && !VinAlcUtilise.EstSansCapsuleCRD
                    && !VinAlcUtilise.UniquementAcquittes)
                {
                    return RightTypeHelper.ReadOnlyToRightType(readOnly: false);
                }

                return RightTypeHelper.ReadOnlyToRightType(readOnly: true);
            }
        }

        /// <summary>
        /// Retourne le accès à la cellule détention
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.DetentionDroitCellRightType")]
        public RightType CelluleDetentionRightType
        {
            get
            {
                // The duty holding cell is hidden without product detail or VinAlc. It is
                // read-only when no fiscal entity or region is found, or the VinAlc is duty-paid
                // only. Otherwise the stricter of the product's own cell right and the fiscal
                // entity's column rule applies, evaluated over the full VinAlc list.
                if (ProduitDetail != null)
                {
                    if (VinAlcUtilise != null)
                    {
                        if ((EntrFisc != null) && (ParamRegion != null) && !VinAlcUtilise.UniquementAcquittes)
                        {
                            BusinessResult bizResult;
                            var listeVinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out bizResult).ToList();
                            ThrowBusinessResult(bizResult);
                            return RightTypeHelper.GetMoreRestritive(ProduitDetail.DetentionDroitCellRightType,
                                                                     RightTypeHelper.ReadOnlyToRightType(!EntrFiscRules.AfficherColonneDetention(EntrFisc, VinAlcRules.EstPaiementMiseBt(listeVinAlc))));
                        }

                        return RightType.ReadOnly;
                    }

                    return RightType.Hidden;
                }

                return RightType.Hidden;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType AlcoolFortCellRightType
        {
            get
            {
                // Writeable only for bulk pure-alcohol products; packaged, unknown or other
                // products stay read-only.
                if (VinAlcUtilise != null)
                {
                    if (VinAlcUtilise.TypeVinAlcId.HasValue)
                    {
                        // Strength can be entered only for bulk pure-alcohol products.
                        // Without packaging the cell stays read-only.
                        if (VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal) && (ProduitDetail.CondiUtilise != null) && !ProduitDetail.CondiUtilise.Loge)
                        {
                            return RightType.Writeable;
                        }
                    }
                }

                return RightType.ReadOnly;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType AlcoolFortLectureSeuleRightType
        {
            get
            {
                // The read-only strength display appears only for pure-alcohol products and is
                // hidden for all others.
                if (VinAlcUtilise != null)
                {
                    if (VinAlcUtilise.TypeVinAlcId.HasValue)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal))
                        {
                            return RightType.ReadOnly;
                        }
                    }
                }

                return RightType.Hidden;
            }
        }

        [DependOn("ProduitDetail.CondiId")]
        public RightType NbBouteillesRightType
        {
            get
            {
                // The count and volume cells are complementary. Packaged rows edit the count and
                // show the volume read-only. Bulk rows do the reverse, and rows without packaging
                // have both read-only.
                if ((CondiUtilise != null) && CondiUtilise.Loge)
                {
                    return RightType.Writeable;
                }

                return RightType.ReadOnly;
            }
        }

        [DependOn("ProduitDetail.CondiId")]
        public RightType VolumeRightType
        {
            get
            {
                if ((CondiUtilise != null) && !CondiUtilise.Loge)
                {
                    return RightType.Writeable;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Emballage : Accès aux données de l'emballage lié au produit
        /// </summary>
        public Emballage EmballageProduit
        {
            get
            {
                // The packaging is read from the product detail's own product, not from
                // ProduitUtilise, and only when that product names a packaging id.
                if ((ProduitDetail.ProduitUtilise != null) && !ProduitDetail.ProduitUtilise.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult baseBizResult;
                    var value = produitProvider.EmballageUIService.DonnerElement(ProduitDetail.ProduitUtilise.EmballageId.Value, out baseBizResult);
                    ThrowBusinessResult(baseBizResult);
                    return value;
                }

                return null;
            }
        }

        [DependOn("CapsuleId")]
        [DependOn("TypeSortie")]
        [DependOn("ProduitDetail.Id")]
        public RightType PaiementDroitCellRightType
        {
            // House consumption always locks the duty cell. It is writeable only when the header's
            // fiscal warehouse uses ArticleDefautDeDgstn for either ordinary or personal capsule
            // payment and no capsule resolves. In every other case it is read-only.
            get
            {
                if (this.TypeSortie == StockCst.DegustFamTypeSortie.ConsommationMaison)
                {
                    return RightType.ReadOnly;
                }

                if ((ParentView as DegustFamView).EntrepotFiscalUtilise != null)
                {
                    if (((ParentView as DegustFamView).EntrepotFiscalUtilise.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.ArticleDefautDeDgstn)
                        || ((ParentView as DegustFamView).EntrepotFiscalUtilise.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.ArticleDefautDeDgstn))
                    {
                        if (!CapsuleId.IsNullOrEmpty() && (CapsuleUtilise != null))
                        {
                            return RightType.ReadOnly;
                        }

                        return RightType.Writeable;
                    }
                }

                return RightType.ReadOnly;
            }
        }
        #endregion
    }
}
