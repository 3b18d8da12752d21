/*
 * Backs one editable line of a miscellaneous stock movement: it declares the line's bindable
 * properties, reacts to edits on the line and on its nested StockProduitView, feeds filters to the
 * lookups and decides each cell's right. Edits flow through Changing/Changed handlers that clear
 * the opposite quantity, recompute Volume and the entry unit price, force detention and fiscal
 * state codes, and re-decide duty payment through DeterminerPaiementDesDroits. Derived context
 * such as the current product, its article family, VinAlc, capsule, depot-company link and fiscal
 * warehouse is fetched from data providers on every read and never cached. Validation merges the
 * MvtDiversRules line check, a nomenclature warning and stock threshold warnings into one
 * BusinessResult.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtDivers
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Lookup;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Common.Tiers.Lookup;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.Rules;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.GestionCom.Derives;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Rights;

    #endregion

    /// <summary>
    /// Vue métier de l'entité <see cref="DiversDetail"/>
    /// </summary>
    public class DiversDetailView : EntityViewBase<DiversDetail>
    {
        #region Description des propriétés

        /// <summary>
        /// Propriété ExecuteValidate
        /// </summary>
        public static readonly ViewValueProperty<DiversDetail, DiversDetailView, bool> ExecuteValidateProperty;

        /// <summary>
        /// Instance de la vue
        /// </summary>
        public static readonly EntityInstanceProperty<DiversDetail, DiversDetailView> DiversDetailViewInstance;

        /// <summary>
        /// Propriété Id
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid> IdProperty;

        /// <summary>
        /// Propriété DepotId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid> DepotIdProperty;

        /// <summary>
        /// Propriété SocieteId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid> SocieteIdProperty;

        /// <summary>
        /// Propriété EmplacementId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid?> EmplacementIdProperty;

        /// <summary>
        /// Propriété MvtDiversId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid> MvtDiversIdProperty;

        /// <summary>
        /// Propriété EstMvterComptaMat
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, bool?> EstMvterComptaMatProperty;

        /// <summary>
        /// Propriété EstPaiementDroit
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, bool?> EstPaiementDroitProperty;

        /// <summary>
        /// Propriété QteEntree
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, double?> QteEntreeProperty;

        /// <summary>
        /// Propriété QteSortie
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, double?> QteSortieProperty;

        /// <summary>
        /// Propriété Commentaire
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, string> CommentaireProperty;

        /// <summary>
        /// Propriété DesignationCourte
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, string> DesignationCourteProperty;

        /// <summary>
        /// Propriété Volume
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, decimal?> VolumeProperty;

        /// <summary>
        /// Propriété MvtComptaMatNatureId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, string> MvtComptaMatNatureIdProperty;

        /// <summary>
        /// Propriété ProduitDetail
        /// </summary>
        public static readonly EntityReferenceProperty<DiversDetail, DiversDetailView, StockProduit, StockProduitView> ProduitDetailProperty;

        /// <summary>
        /// Propriété PrixUnitaireEntree
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, double?> PrixUnitaireEntreeProperty;

        /// <summary>
        /// Propriété CapsuleId
        /// </summary>
        public static readonly EntityValueProperty<DiversDetail, DiversDetailView, Guid?> CapsuleIdProperty;

        /// <summary>
        /// Initialise la description des propriétés de la vue
        /// </summary>
        static DiversDetailView()
        {
            // Descriptors are built once per type. The string given to each one matches the member
            // name that later code also uses in PropertiesRef lookups ("QteSortie",
            // "ProduitDetail"), so a renamed entity member needs its string changed here too.
            // ExecuteValidate is the only view-level descriptor (ViewValueProperty) and is created
            // with true as its second argument.
            ExecuteValidateProperty = new ViewValueProperty<DiversDetail, DiversDetailView, bool>("ExecuteValidate", true, ViewPropertyOptions.None);
            // The instance descriptor carries the SetDefaultValues and Validating events that the
            // constructor subscribes to for whole-line behaviour.
            DiversDetailViewInstance = new EntityInstanceProperty<DiversDetail, DiversDetailView>();
            IdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid>("Id");
            DepotIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid>("DepotId");
            SocieteIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid>("SocieteId");
            EmplacementIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid?>("EmplacementId");
            MvtDiversIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid>("MvtDiversId");
            EstMvterComptaMatProperty = new EntityValueProperty<DiversDetail, DiversDetailView, bool?>("EstMvterComptaMat");
            EstPaiementDroitProperty = new EntityValueProperty<DiversDetail, DiversDetailView, bool?>("EstPaiementDroit");
            QteEntreeProperty = new EntityValueProperty<DiversDetail, DiversDetailView, double?>("QteEntree");
            QteSortieProperty = new EntityValueProperty<DiversDetail, DiversDetailView, double?>("QteSortie");
            CommentaireProperty = new EntityValueProperty<DiversDetail, DiversDetailView, string>("Commentaire");
            DesignationCourteProperty = new EntityValueProperty<DiversDetail, DiversDetailView, string>("DesignationCourte");
            VolumeProperty = new EntityValueProperty<DiversDetail, DiversDetailView, decimal?>("Volume");
            MvtComptaMatNatureIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, string>("MvtComptaMatNatureId");
            ProduitDetailProperty = new EntityReferenceProperty<DiversDetail, DiversDetailView, StockProduit, StockProduitView>("ProduitDetail");
            PrixUnitaireEntreeProperty = new EntityValueProperty<DiversDetail, DiversDetailView, double?>("PrixUnitaireEntree");
            CapsuleIdProperty = new EntityValueProperty<DiversDetail, DiversDetailView, Guid?>("CapsuleId");

            // Both quantity fields share the size limit CommonCst.TailleDonnees.VOLUMES, since
            // either one may carry the line's quantity.
            QteEntreeProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            QteSortieProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
        }

        #endregion Description des propriétés

        #region Constructeur

        /// <summary>
        /// Initializes a new instance of the <see cref="DiversDetailView"/> class.
        /// </summary>
        public DiversDetailView()
        {
            // Entry and exit quantities are watched as a pair: each Changing handler clears the
            // other field's violations and each Changed handler nulls the other field when a
            // nonzero value is entered, so after any nonzero edit only that quantity remains on
            // the line.
            QteEntreeProperty.Changing += QteEntreeProperty_Changing;
            QteEntreeProperty.Changed += QteEntreeProperty_Changed;
            QteSortieProperty.Changing += QteSortieProperty_Changing;
            QteSortieProperty.Changed += QteSortieProperty_Changed;
            DepotIdProperty.Changed += DepotIdProperty_Changed;
            SocieteIdProperty.Changed += SocieteIdProperty_Changed;
            PrixUnitaireEntreeProperty.Changing += PrixUnitaireEntreeProperty_Changing;
            EstMvterComptaMatProperty.Changed += this.EstMvterComptaMatProperty_Changed;
            // These handlers listen on the nested product view's descriptors, so a change of
            // product key, id, packaging, vintage, cuvee, fiscal state, detention or stock unit
            // made on ProduitDetail also reaches this line and refreshes what depends on it.
            StockProduitView.ProduitKeyProperty.Changing += this.ProduitKeyProperty_Changing;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;
            StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            StockProduitView.MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
            StockProduitView.CuveeIdProperty.Changed += CuveeIdProperty_Changed;
            StockProduitView.EtatFiscalIdProperty.Changed += EtatFiscalIdProperty_Changed;
            StockProduitView.DetentionDroitIdProperty.Changed += DetentionDroitIdProperty_Changed;
            StockProduitView.UniteStockIdProperty.Changed += UniteStockIdProperty_Changed;
            // Capsule and nature changes drive the fiscal state and the detention forcing
            // described on their handlers.
            CapsuleIdProperty.Changed += CapsuleIdProperty_Changed;
            MvtComptaMatNatureIdProperty.Changed += MvtComptaMatNatureIdProperty_Changed;
            MvtComptaMatNatureIdProperty.Changing += MvtComptaMatNatureIdProperty_Changing;

            // SetDefaultValues seeds each new line before any product is chosen; Validating runs
            // the whole-line checks.
            DiversDetailViewInstance.SetDefaultValues += this.DiversDetailViewInstance_SetDefaultValues;
            DiversDetailViewInstance.Validating += this.DiversDetailViewInstance_Validating;

            // initialisé l'endroit des filtres
            EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += this.FiltreEmplacement;
            // Each lookup gets an Initialize handler that copies the line's current company,
            // depot, location or product context into the lookup filter before the list opens, so
            // the choices offered depend on what was already entered on the line.
            DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += this.FiltreDepot;
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += this.FiltreLot;
            Lanlavik.GC.GestionCom.Tiers.Lookup.EntrepriseFacturanteLookupModule.LookupEvents[SocieteIdProperty].Initialize += this.FiltreSociete;
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += this.FiltreProduit;
            CapsuleLookupModule.LookupEvents[CapsuleIdProperty].Initialize += this.DiversDetailView_CapsuleInitialize;
        }

        #endregion Constructeur

        #region Information vinAlc

        /// <summary>
        /// Narrows the capsule lookup only when both a product and a VinAlc are resolved: the
        /// allowed colours come from CapsuleRules for the VinAlc type and quality, and the
        /// packaging volume and bag-in-box flag are passed as filter values. Without a product or
        /// VinAlc the filter is left as the lookup built it.
        /// </summary>
        private void DiversDetailView_CapsuleInitialize(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            if (this.ProduitCourant != null && this.VinAlcCourant != null)
            {
                // The colour list is skipped when the VinAlc has no type id, because the rule
                // takes a concrete type value.
                if (this.VinAlcCourant.TypeVinAlcId.HasValue)
                {
                    e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(
                        this.VinAlcCourant.TypeVinAlcId.Value,
                        this.VinAlcCourant.QualiteAlcId);
                }

                // Packaging data is optional: with no CondiUtilise only the colour filter is
                // applied.
                if (this.ProduitDetail.CondiUtilise != null)
                {
                    e.Params.Centilisation = this.ProduitDetail.CondiUtilise.Volume;
                    e.Params.EstBib = this.ProduitDetail.CondiUtilise.EstBib;
                }
            }
        }

        #endregion Information vinAlc

        #region Comportement

        /// <summary>
        /// Runs before the product key on the nested view changes. ControlerConditionnement
        /// receives the proposed key together with the current product and packaging; when its
        /// result passes CheckBusinessResult, the returned value becomes SynchroAutoCondi on
        /// ProduitDetail. On a failing result SynchroAutoCondi keeps its previous value.
        /// </summary>
        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            var controlConditionnement = StockProduitRules.ControlerConditionnement(e.ProposedValue, this.ProduitDetail.DonnerProduit, this.ProduitDetail.DonnerConditionnement, e.EntityView.UpdatingEntity, false);
            if (this.CheckBusinessResult(controlConditionnement))
            {
                this.ProduitDetail.SynchroAutoCondi = controlConditionnement.Value;
            }
        }

        /// <summary>
        /// Checks a proposed nature only when both a VinAlc and a fiscal warehouse are resolved.
        /// The VinAlc acquitted-only flag, the declarant status and the DRM dematerialisation
        /// settings of the warehouse parameters are passed to
        /// MvtDiversRules.ControlerSiMvtComptaMatNatureAchatPossible, whose result goes to
        /// CheckBusinessResult.
        /// </summary>
        private void MvtComptaMatNatureIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DiversDetail, DiversDetailView, string> e)
        {
            if (this.VinAlcCourant != null && this.EntrFiscUtilise != null)
            {
                this.CheckBusinessResult(
                    MvtDiversRules.ControlerSiMvtComptaMatNatureAchatPossible(
                        e.ProposedValue,
                        this.VinAlcCourant.UniquementAcquittes,
                        e.EntityView.UpdatingEntity,
                        this.EntrFiscUtilise.StatutDeclarant,
                        this.ParamEntrFiscUtilise.EstDematDRM,
                        this.ParamEntrFiscUtilise.PortailDematDRM));
            }
        }

        #region Comportement détention

        /// <summary>
        /// Récupère la détention droit initiale
        /// </summary>
        public string DetentionDroitIdInitial
        {
            // Written by MvtComptaMatNatureIdProperty_Changed and by
            // ForcerDetentionDroitSiJustificationAchatEtStatutRecoltant just before they force
            // Acquitte, and written back to ProduitDetail when the nature leaves purchase
            // justification.
            get;
            set;
        }

        /// <summary>
        /// Récupère la valeur initiale du mouvement compta matière
        /// </summary>
        public bool EstMvterComptaMatInitial
        {
            // Saved alongside DetentionDroitIdInitial; only MvtComptaMatNatureIdProperty_Changed
            // writes it, and it starts as false.
            get;
            set;
        }

        /// <summary>
        /// Pairs forcing with restoring for harvesting declarants. Switching to purchase
        /// justification outside the EasyDRM 3 portal saves detention and comptamat flag, then
        /// forces Acquitte and true; switching away from it writes the saved pair back. Example:
        /// detention Suspendu, flag false, nature set to justification → Suspendu and false saved,
        /// line becomes Acquitte/true; nature changed again → Suspendu and false return. If no
        /// forcing ran, the restore writes whatever the saved properties currently hold.
        /// </summary>
        private void MvtComptaMatNatureIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, string> e)
        {
            // Dans le cadre d'une utilisation des modules viticoles ou cuverie
            if (EntrFiscUtilise != null && EntrFiscUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
            {
                // Dans le cas d'une justification achat ACQ Achat = OUI
                if (string.Equals(e.CurrentValue, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivJustificationAchat), StringComparison.Ordinal))
                {
                    // Dans le cadre d'une utilisation d'EasyDRM > 3 ou un autre logiciel
                    if (!(ParamEntrFiscUtilise.EstDematDRM && ParamEntrFiscUtilise.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DEMAT_DRM_EASYDRM_3))
                    {
                        // Force la détention ACQ avec mvt comptamat = OUI
                        DetentionDroitIdInitial = this.ProduitDetail.DetentionDroitId;
                        // .Value requires EstMvterComptaMat to hold a value at this point.
                        this.EstMvterComptaMatInitial = this.EstMvterComptaMat.Value;

                        // ProduitDetail is put into edit mode before it is written, unless it
                        // already is, so the detention change joins the edit in progress.
                        if (!this.ProduitDetail.IsEditing)
                        {
                            this.ProduitDetail.BeginEdit();
                        }

                        this.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                        this.EstMvterComptaMat = true;

                        // Returning here keeps the restore block below from running in the same
                        // change.
                        return;
                    }
                }

                // Dans le cadre d'une utilisation des modules viticoles ou cuverie
                // Dans le cas où l'ancienne valeur de la justification achat était ACQ Achat = OUI
                if (string.Equals(e.OldValue, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivJustificationAchat), StringComparison.Ordinal))
                {
                    // Remettre l'ancienne valeur de la détention et MvtComptaMat si on a déjà fait l'action ci-dessus
                    if (!this.ProduitDetail.IsEditing)
                    {
                        this.ProduitDetail.BeginEdit();
                    }

                    // Restores both saved values; this runs whenever the previous nature was
                    // purchase justification, whatever the new nature is.
                    this.ProduitDetail.DetentionDroitId = DetentionDroitIdInitial;
                    this.EstMvterComptaMat = EstMvterComptaMatInitial;
                }
            }
        }

        /// <summary>
        /// Keeps the fiscal state in line with the chosen capsule for duty-suspended products: a
        /// capsule that CapsuleRules.EstCapsuleCRD accepts forces SousCRD, any other capsule forces
        /// Neutre. Nothing happens for other detention codes or when the id loads no capsule, such
        /// as a cleared CapsuleId. Each branch writes only when the code differs, so choosing an
        /// equivalent capsule leaves ProduitDetail untouched and out of edit mode.
        /// </summary>
        void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, Guid?> e)
        {
            // Pour les produits suspendus de droit, cela bloque le changement entre capsule CRD (produit DM et CAPS) et capsule NEUTRE (ProduitSup et ProduitHist)
            if (string.Equals(this.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                && this.CapsuleCourant != null)
            {
                if (CapsuleRules.EstCapsuleCRD(this.CapsuleCourant.TypeDeCapsule))
                {
                    if (!string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!this.ProduitDetail.IsEditing)
                        {
                            this.ProduitDetail.BeginEdit();
                        }

                        // Writing EtatFiscalId on the nested view reaches
                        // EtatFiscalIdProperty_Changed, which refreshes the entry price and the
                        // duty payment.
                        this.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                }
                else
                {
                    if (!string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!this.ProduitDetail.IsEditing)
                        {
                            this.ProduitDetail.BeginEdit();
                        }

                        this.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Neutre;
                    }
                }
            }
        }

        /// <summary>
        /// Gère les validations liées au changement de la propriété EstMvterComptaMat
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Evènement.</param>
        private void EstMvterComptaMatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, bool?> e)
        {
            // Every duty rule in DeterminerPaiementDesDroits starts from EstMvterComptaMat ==
            // true, so any change of the flag can change the outcome.
            this.DeterminerPaiementDesDroits();
        }

        /// <summary>
        /// A new depot resets the location: when the depot has exactly one location it is picked,
        /// otherwise EmplacementId becomes Guid.Empty so the user has to choose. Example: depot
        /// with location A only → A; depot with A and B, or none → Guid.Empty.
        /// </summary>
        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, Guid> e)
        {
            // Initialisation de l'emplacement par défaut s'il n'y en a qu'un seul pour le dépot
            BusinessResult businessListEmplacement;
            var listEmplacements = ServiceProviderHelper<IEmplacementService>.Instance.ChargerLstEmplacementsParDepot(this.DepotId, out businessListEmplacement);
            if (businessListEmplacement.IsSuccess)
            {
                if (listEmplacements.Count == 1)
                {
                    // The list was loaded for this depot, so the single entry found by DepotId is
                    // the one selected.
                    this.EmplacementId = listEmplacements.Find(lstEmplt => GuidHelper.IsEqual(lstEmplt.DepotId, this.DepotId)).Id;
                }
                else
                {
                    this.EmplacementId = Guid.Empty;
                }
            }
            else
            {
                // On a failed load the location is not touched and the result is passed to
                // ThrowBusinessResult.
                this.ThrowBusinessResult(businessListEmplacement);
            }

            // Both follow the depot: an Acquitte detention may revert to Suspendu for the new
            // fiscal warehouse, and the cost price is looked up per depot and company.
            this.MajDetentionDroit();
            this.MAJPrixUnitaireEntree();
        }

        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, Guid> e)
        {
            // The company is half of the depot-company key that leads to the fiscal warehouse, so
            // changing it re-runs the detention check.
            this.MajDetentionDroit();
        }

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // A new packaging changes the quantity-to-volume conversion and the cost price. Since
            // a nonzero edit of one quantity nulls the other, the sum is normally the one filled
            // in: QteEntree 3, QteSortie null → 3 + 0 → RecalculVolume(3).
            double qte = this.QteEntree.HasValue ? this.QteEntree.Value : 0;
            double qteS = this.QteSortie.HasValue ? this.QteSortie.Value : 0;
            this.RecalculVolume(qte + qteS);

            this.MAJPrixUnitaireEntree();
        }

        private void UniteStockIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            // Same volume recomputation for a stock unit change, without a price refresh since the
            // unit is not passed to the cost price lookup.
            double qte = this.QteEntree.HasValue ? this.QteEntree.Value : 0;
            double qteS = this.QteSortie.HasValue ? this.QteSortie.Value : 0;
            this.RecalculVolume(qte + qteS);
        }

        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            // Derives the fiscal state from detention except while the product lookup is filling
            // the line (IsSelectLookupProduit). Acquitte with a VinAlc that uses CRD capsules
            // gives SousCRD; every other case, including Acquitte with no VinAlc, gives Aucun, and
            // the Suspendu test below also ends on Aucun.
            if (!e.EntityView.IsSelectLookupProduit)
            {
                // Automatisation de l'étatFiscal en fonction de la détention
                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal)
                    && this.VinAlcCourant != null && !this.VinAlcCourant.EstSansCapsuleCRD)
                {
                    this.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
                else
                {
                    this.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }

                // Automatisation de l'étatFiscal en fonction de la détention
                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal))
                {
                    this.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
            }
        }

        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            // The vintage is one of the keys of the cost price lookup, so the price is refreshed.
            this.MAJPrixUnitaireEntree();
        }

        private void CuveeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            // The cuvee is one of the keys of the cost price lookup, so the price is refreshed.
            this.MAJPrixUnitaireEntree();
        }

        private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            // The fiscal state feeds both the cost price lookup and the SousCRD test in
            // DeterminerPaiementDesDroits, so both are refreshed in that order.
            this.MAJPrixUnitaireEntree();

            // Gère les validations liées au changement dans EtatFiscalIdProperty
            this.DeterminerPaiementDesDroits();
        }

        /// <summary>
        /// Obtient le ParamRegion utilisé
        /// </summary>
        private Lanlavik.GC.ComptaMat.Parametre.ParamRegion ParamRegion
        {
            // Resolved on each read from the fiscal warehouse's region id and id. It is null
            // without a fiscal warehouse, which stops DeterminerPaiementDesDroits early and makes
            // MajDetentionDroit revert Acquitte to Suspendu.
            get
            {
                if (this.EntrFiscUtilise != null)
                {
                    return ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(this.EntrFiscUtilise.ParamRegionId, this.EntrFiscUtilise.Id);
                }

                return null;
            }
        }

        /// <summary>
        /// Détermine dans quel cas nous avons à faire à du paiement de droits
        /// </summary>
        public void DeterminerPaiementDesDroits()
        {
            // Without regional parameters nothing is decided and the stored EstPaiementDroit keeps
            // its value.
            if (this.ParamRegion == null)
            {
                return;
            }

            // This local shadows the property of the same name; this.EstPaiementDroit is the
            // stored value. It stays null unless a rule below decides, and each later rule
            // overrides earlier ones.
            bool? EstPaiementDroit = null;

            // sortie année suivante = non + détention suspendu + FRA
            if (this.QteSortie != null &&
                this.EstMvterComptaMat == true &&
                !MathHelper.IsDoubleNullOrEmpty(this.QteSortie.Value))
            {
                // Le calcul de paiement s'effectue pour les régions ou produits/contenants sous contrôle Douanier ("Sous_CRD")
                bool estConcerneAlcoolPaiementMiseBt = string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                                && (EntrFiscUtilise != null)
                                && ((EntrFiscUtilise.CapsBanalUtilisee && (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Banale, EntrFiscUtilise) == ParametreCst.ModePaieCapsEnum.MiseABouteille))
                                    || (EntrFiscUtilise.CapsPersoUtilisee && (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Perso, EntrFiscUtilise) == ParametreCst.ModePaieCapsEnum.MiseABouteille)));

                // estConcerneAlcoolPaiementMiseBt holds only for a SousCRD product in a fiscal
                // warehouse whose banal or personalised capsules, when used, are paid at bottling.
                // The circulation mode stays null when there is no parent view or its
                // TypeTitreMvtsId is empty; EnumHelper.Parse fills it otherwise.
                ParametreCst.ModeCirculation? modeCirculationUtilise = null;

                if (this.ParentView != null && !string.IsNullOrEmpty((this.ParentView as DiversView).TypeTitreMvtsId))
                {
                    EnumHelper.Parse<ParametreCst.ModeCirculation?>((this.ParentView as DiversView).TypeTitreMvtsId, ref modeCirculationUtilise);
                }

                // Exit rules, applied in order so the last match wins: paid when concerned, when
                // no mode is set, or for DegustationPro; not paid for DegustationGratuite unless
                // concerned; not paid for Despaillage. Example: Despaillage with a concerned
                // product → true, then false → false.
                if (estConcerneAlcoolPaiementMiseBt
                    || modeCirculationUtilise == null
                    || modeCirculationUtilise == ParametreCst.ModeCirculation.DegustationPro)
                {
                    EstPaiementDroit = true;
                }

                if (modeCirculationUtilise == ParametreCst.ModeCirculation.DegustationGratuite && !estConcerneAlcoolPaiementMiseBt)
                {
                    EstPaiementDroit = false;
                }

                if (modeCirculationUtilise == ParametreCst.ModeCirculation.Despaillage)
                {
                    EstPaiementDroit = false;
                }
            }

            // entrée = non + sortie = 0 + loge
            if (this.EstMvterComptaMat == true
                && MathHelper.IsDoubleNullOrEmpty(this.QteEntree)
                && !string.Equals(this.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // Applied after the exit rules and overriding them: a comptamat line with no entry
                // quantity whose detention is not Acquitte is not paid. Example: QteSortie 5, no
                // mode, Suspendu detention → true from the exit rules, then false here.
                EstPaiementDroit = false;
            }

            // if value different
            if (EstPaiementDroit != null && EstPaiementDroit != this.EstPaiementDroit)
            {
                // Written only for a decided result that differs from the stored one, so an
                // undecided result leaves the flag as it is and an equal one causes no write.
                this.EstPaiementDroit = (bool)EstPaiementDroit;
            }
        }

        private void QteSortieProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DiversDetail, DiversDetailView, double?> e)
        {
            // Before an exit edit, violations recorded on QteEntree for this line are cleared,
            // since a nonzero exit will null the entry quantity.
            QteEntreeProperty.ClearViolations(this);
        }

        private void QteSortieProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, double?> e)
        {
            // A nonzero exit nulls QteEntree and converts the exit into Volume; null and 0 skip
            // both steps. Duty payment is re-decided whatever the value. Example: QteEntree 4,
            // user types QteSortie 10 → QteEntree null, RecalculVolume(10).
            if (e.CurrentValue != 0 && e.CurrentValue != null)
            {
                e.EntityView.QteEntree = null;
                this.RecalculVolume(this.QteSortie.Value);
            }

            // determiner si on a à faire du paiement des droits
            this.DeterminerPaiementDesDroits();
        }

        private void QteEntreeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DiversDetail, DiversDetailView, double?> e)
        {
            // Mirror of the exit side: violations on QteSortie are cleared before an entry edit.
            QteSortieProperty.ClearViolations(this);
        }

        private void QteEntreeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, double?> e)
        {
            // A nonzero entry nulls QteSortie and converts the entry into Volume; duty payment is
            // re-decided in every case, including a cleared entry.
            if (e.CurrentValue != 0 && e.CurrentValue != null)
            {
                e.EntityView.QteSortie = null;
                this.RecalculVolume(this.QteEntree.Value);
            }

            // determiner si on a à faire du paiement des droits
            this.DeterminerPaiementDesDroits();
        }

        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Runs when the nested product id changes and resets everything the product governs:
            // short label, nature, location, default detention, volume, cost price and, for
            // oenological products, the nature again. The location and detention are settled
            // before the volume and price, and the oenological nature is applied last so it is the
            // value left on the line.
            if (this.ProduitCourant != null)
            {
                this.DesignationCourte = this.ProduitCourant.LibCourt;
            }
            else
            {
                // An empty label when the id loads no product.
                this.DesignationCourte = string.Empty;
            }

            // Argument ayant valeur non null <=> evol stck
            if (this.ProduitDetail != null && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id))
            {
                // A product that is not wine/alcohol keeps no comptamat nature.
                if (!this.ProduitDetail.EstVinAlcool)
                {
                    this.MvtComptaMatNatureId = null;
                }

                // The location is cleared when the product does not manage locations or cannot be
                // loaded; an already empty id is not rewritten.
                if (this.ProduitCourant == null || (this.ProduitCourant != null && !this.ProduitCourant.GestionEmplacement))
                {
                    // Positionnement de l'emplacement à null
                    if (!GuidHelper.IsNullOrEmpty(this.EmplacementId))
                    {
                        this.EmplacementId = null;
                    }
                }

                // Affectation d'un DetentionDroitId par défaut
                if (this.EntrFiscUtilise == null && string.IsNullOrEmpty(this.ProduitDetail.DetentionDroitId))
                {
                    // Without a fiscal warehouse, a line with no detention defaults to Suspendu;
                    // an existing code is kept.
                    this.ProduitDetail.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                }

                if (this.EntrFiscUtilise != null)
                {
                    // With a fiscal warehouse the purchase-justification rule may force Acquitte
                    // instead.
                    this.ForcerDetentionDroitSiJustificationAchatEtStatutRecoltant();
                }
            }

            // Volume uses whichever quantity is filled; both empty gives RecalculVolume(0).
            double qte = this.QteEntree.HasValue ? this.QteEntree.Value : 0;
            double qteS = this.QteSortie.HasValue ? this.QteSortie.Value : 0;
            this.RecalculVolume(qte + qteS);

            this.MAJPrixUnitaireEntree();

            if (this.ProduitCourant != null)
            {
                if (object.Equals(ProduitCourant.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
                {
                    // Oenological products get the non-purchase exit nature, overriding any nature
                    // set above.
                    this.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieNonAchat);
                }
            }
        }

        /// <summary>
        /// On a product change, applies the same forcing as MvtComptaMatNatureIdProperty_Changed
        /// for a harvesting declarant already on purchase justification outside the EasyDRM 3
        /// portal: the old detention is saved and Acquitte is forced. Unlike that handler,
        /// EstMvterComptaMat is neither saved nor forced, and the nature is emptied when the
        /// product's VinAlc is not acquitted-only. Callers must ensure EntrFiscUtilise is not null,
        /// as IdProperty_Changed does.
        /// </summary>
        private void ForcerDetentionDroitSiJustificationAchatEtStatutRecoltant()
        {
            // Dans le cadre d'une utilisation des modules viticoles ou cuverie
            // Dans le cas d'une justification achat ACQ Achat = OUI
            if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivJustificationAchat), StringComparison.Ordinal) && object.Equals(this.EntrFiscUtilise.StatutDeclarant, ParametreCst.StatutDeclarantEnum.Recoltant))
            {
                // Dans le cadre d'une utilisation d'EasyDRM > 3 ou un autre logiciel
                if (!(this.ParamEntrFiscUtilise.EstDematDRM && this.ParamEntrFiscUtilise.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DEMAT_DRM_EASYDRM_3))
                {
                    // Si la nature du produit n'est pas ACQ Achat OUI on enlève la justification achat pour les idboxes
                    if (this.VinAlcCourant != null && !this.VinAlcCourant.UniquementAcquittes)
                    {
                        // The nature is emptied before the detention is saved and forced, so the
                        // Acquitte written below is the detention left on the line.
                        this.MvtComptaMatNatureId = string.Empty;
                    }

                    // Force la détention ACQ
                    DetentionDroitIdInitial = this.ProduitDetail.DetentionDroitId;
                    this.ProduitDetail.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Acquitte;
                }
            }
        }

        /// <summary>
        /// Met à jour le Prix Unitaire Entrant
        /// </summary>
        private void MAJPrixUnitaireEntree()
        {
            // Controle que les variables sont bien initialisées
            if (this.ProduitCourant != null && this.ProduitDetail != null)
            {
                // Every key the cost price depends on is passed, plus the loaded product, family
                // and VinAlc; FamArtCourant and VinAlcCourant each trigger their own service reads
                // here. Nothing is written when no product is loaded.
                this.PrixUnitaireEntree = PrixRevientUIService.RecupererPrixRevient(this.ProduitCourant.Id, this.ProduitCourant.TypeProduitId, this.DepotId, this.SocieteId, this.ProduitDetail.CondiId, this.ProduitDetail.MillesimeId, this.ProduitDetail.CuveeId, this.ProduitDetail.EtatFiscalId, this.ProduitCourant, this.FamArtCourant, this.VinAlcCourant);
            }
        }

        /// <summary>
        /// Met à jour la détention des droits en fonction de l'entrepôt fiscal utilisé
        /// </summary>
        private void MajDetentionDroit()
        {
            // Only an Acquitte detention is reconsidered; CompareNullable returning 0 means equal
            // codes. The full VinAlc list is loaded so EntrFiscRules can learn whether any VinAlc
            // pays at bottling or is acquitted-only.
            if (this.ProduitDetail != null && StringHelperGc.CompareNullable(this.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte) == 0)
            {
                BusinessResult businessResult;
                List<VinAlc> vinAlcs = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out businessResult).ToList();
                this.ThrowBusinessResult(businessResult);

                if (this.EntrFiscUtilise == null
                    || this.ParamRegion == null
                    || !EntrFiscRules.ComptaMatParDetention(this.EntrFiscUtilise, VinAlcRules.EstPaiementMiseBt(vinAlcs), VinAlcRules.ExisteVinAlcUniquementAcquittes(vinAlcs)))
                {
                    // Acquitte is reverted to Suspendu when there is no fiscal warehouse, no
                    // regional parameters, or the warehouse does not keep comptamat by detention.
                    this.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                }
            }
        }

        private void PrixUnitaireEntreeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DiversDetail, DiversDetailView, double?> e)
        {
            // Le prix unitaire de revient doit être positif
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }
        #endregion Comportement

        #region Lookups

        private void FiltreLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            // Copies the full product identity and location from the line so the lot list matches
            // what is being moved, plus the parent movement date. Requires the parent view to be a
            // DiversView whose Dt has a value.
            e.Params.DepotId = this.DepotId;
            e.Params.SocieteId = this.SocieteId;
            e.Params.EmplacementId = this.EmplacementId;
            e.Params.ProduitId = this.ProduitDetail.Id;
            e.Params.MillesimeId = this.ProduitDetail.MillesimeId;
            e.Params.CuveeId = this.ProduitDetail.CuveeId;
            e.Params.CondiId = this.ProduitDetail.CondiId;
            e.Params.EtatFiscalId = this.ProduitDetail.EtatFiscalId;
            e.Params.DetentionDroitId = this.ProduitDetail.DetentionDroitId;
            e.Params.LotId = this.ProduitDetail.LotId;
            e.Params.UniteStockId = this.ProduitDetail.UniteStockId;
            e.Params.DateCreation = (this.ParentView as DiversView).Dt.Value;
        }

        private void FiltreEmplacement(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            // An empty depot leaves the filter depot unset; the mode is the same one FiltreDepot
            // and FiltreSociete use.
            if (!GuidHelper.IsEqual(this.DepotId, Guid.Empty))
            {
                e.Params.DepotId = this.DepotId;
            }

            e.Params.Mode = Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.EtablissementGestionStockTiersStockagePropreCompte;
        }

        private void FiltreDepot(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // Depots are narrowed to the chosen company only once a company is set.
            if (!GuidHelper.IsEqual(this.SocieteId, Guid.Empty))
            {
                e.Params.SocieteId = this.SocieteId;
            }

            e.Params.Mode = Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.EtablissementGestionStockTiersStockagePropreCompte;
        }

        private void FiltreSociete(object sender, InitializeLookupModuleEventArgs<EntrepriseFacturanteLookupFilter> e)
        {
            // Companies are narrowed to the chosen depot only once a depot is set.
            if (!GuidHelper.IsEqual(this.DepotId, Guid.Empty))
            {
                e.Params.DepotId = this.DepotId;
            }

            e.Params.Mode = Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.EtablissementGestionStockTiersStockagePropreCompte;
        }

        private void FiltreProduit(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Starts from the rule defaults, narrows by depot and company when set, then picks the
            // list type from the application context: viticulture without cuverie and without ERP
            // → VRC_CPT_BOX_ACT_INACT; cuverie → PDT_OENO_CPT_ACTIF with the oenological family
            // filter; ERP without cuverie → COMMERCIALISABLE_ERP_CPT_INACT_ACT; any other case →
            // COMMERCIALISABLE_CPT_ACTIF.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (!GuidHelper.IsEqual(this.DepotId, Guid.Empty))
            {
                e.Params.DepotId = this.DepotId;
            }

            if (!GuidHelper.IsEqual(this.SocieteId, Guid.Empty))
            {
                e.Params.SocieteId = this.SocieteId;
            }

            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole
                && !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve
                && !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
            {
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.VRC_CPT_BOX_ACT_INACT;
            }
            else
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PDT_OENO_CPT_ACTIF;
                    e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.FiltreFamPdtOenoCpt;
                }
                else
                {
                    if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve && UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                    {
                        e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.COMMERCIALISABLE_ERP_CPT_INACT_ACT;
                    }
                    else
                    {
                        e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.COMMERCIALISABLE_CPT_ACTIF;
                    }
                }
            }
        }

        #endregion Lookup

        #region Autres

        /// <summary>
        /// Gère les validations de la ligne du détail.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Les informations relatives à la ligne de détail.</param>
        private void DiversDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DiversDetail, DiversDetailView> e)
        {
            // Lines with no loadable product are not validated here. Otherwise checks run in
            // stages, each gated on the result so far: the MvtDiversRules line check, then the
            // nomenclature warning, then the stock alerts. The depot-company load result is merged
            // into e.BusinessResult, while the depot load goes to ThrowBusinessResult.
            Produit produit = this.ProduitCourant;
            if (produit != null)
            {
                BusinessResult businessResultSeuilAlert;
                var depotSeuilAlerte = this.Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerElement(this.DepotId, out businessResultSeuilAlert);
                this.ThrowBusinessResult(businessResultSeuilAlert);
                // A location is required only when the product manages locations, a depot is set
                // and that depot also manages locations.
                bool IsSeuilAlerteGereDepot = depotSeuilAlerte != null && depotSeuilAlerte.GestionEmplacement;

                bool estSeuilAlerteGereEmplacement =
                    produit.GestionEmplacement &&
                    !GuidHelper.IsNullOrEmpty(this.DepotId)
                    && IsSeuilAlerteGereDepot;

                // True only when the article family links a VinAlc; passed to the rules as
                // EstAssocieFamVinAlc.
                bool estAssocieFamVinAlc = false;

                if (this.FamArtCourant != null && !GuidHelper.IsNullOrEmpty(this.FamArtCourant.VinAlcId))
                {
                    estAssocieFamVinAlc = true;
                }

                // Récupère si le produit est associé à du vinAlc et du MP, NE et VA (si cuverie : les alcool sont toujours MP)
                bool estAlcoolFort = this.ProduitDetail.EstVinAlcool && VinAlcRules.EstConcerneParAlcoolPur(this.ProduitDetail.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.ProduitDetail.VinAlcUtilise.QualiteAlcId, this.ProduitDetail.VinAlcUtilise.DematLibelleFiscal);

                // Référentiel Fiscal
                BusinessResult businessResultContextePublic;
                // Fiscal reference for the line; its failure is merged rather than raised, so the
                // rule check below still runs, possibly with a null DepotSociete.
                DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out businessResultContextePublic);

                e.BusinessResult.Merge(businessResultContextePublic);

                // Récupération du traitement oeno utilisé
                TypeTraitementPdtOeno typeTraitementCourant = this.TypeTraitementOenoCourant;

                // Only the three application flags are set; the context is rebuilt on each
                // validation from the shared UI contexts.
                InfoAppliContext infoAppliPourEntiteLigne = new InfoAppliContext()
                                        {
                                            EstAppliFrance = UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance,
                                            EstLogicielCuve = UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                                            EstLogicielViti = UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole
                                            // etatFiscalAlcoolPur n'est pas initialisé ici car il n'existe pas pour un mvtdivers
                                        };

                // Règles de gestion MvtDivers
                e.BusinessResult.Merge(
                    MvtDiversRules.ControlerEntiteLigneDetail(
                        e.EntityView.UpdatingEntity,
                        new ParamControleEntiteLigneDetail
                {
                    InfoAppliContext = infoAppliPourEntiteLigne,
                    InformationsNecessaireEntiteLigneDetails = new InformationsNecessaireEntiteLigneDetails
                    {
                        EstJustificationObligatoire = this.EstJustificationObligatoire,
                        EstQteSortieObligatoire = this.EstQteSortieObligatoire,
                        EstEmplacementObligatoire = estSeuilAlerteGereEmplacement,
                        EstAssocieFamVinAlc = estAssocieFamVinAlc,
                        EstAlcoolFort = estAlcoolFort
                    },
                    InfosEntrFiscNecessairesEntiteLigneDetails = new InfosEntrFiscEntiteLigneDetails
                    {
                        EntrFiscUtilise = this.EntrFiscUtilise,
                        DepotSociete = depotSociete,
                        ParamEntrFisc = this.ParamEntrFiscUtilise,
                        // ParamEcartSeuil est pas initialisé ici (pour l'instant) car il n'existe pas pour un mvtdivers
                    },
                    VinAlcool = this.VinAlcCourant,
                    Produit = produit,
                    Capsule = this.CapsuleCourant,
                    TypeTraitementPdtOeno = typeTraitementCourant
                }));

                // Vérification d'existence de lien d'article associé à la ligne de détail
                if (e.BusinessResult.IsSuccess)
                {
                    // Reached only on a successful result: when the product has any exit
                    // nomenclature of the SortieStockDiv kind, a warning naming DesignationCourte
                    // is attached to ProduitKey inside ProduitDetail. The service result is merged
                    // first and the stock alerts run only if the result is still successful.
                    BusinessResult businessResultWS;
                    List<Guid> idNomenclaturesChargees = ArticleInteropServiceProxy.Instance.ChargerListeNomenclature(e.EntityView.ProduitDetail.Id, EnumHelper.GetDataValue(ProduitCst.NomencSortie.SortieStockDiv), out businessResultWS);
                    e.BusinessResult.Merge(businessResultWS);

                    if (e.BusinessResult.IsSuccess)
                    {
                        if (idNomenclaturesChargees.Count > 0)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["ProduitDetail"].EntityChildRef[e.EntityView.Entity.ProduitDetail].PropertiesRef["ProduitKey"].Violations.Add(
                                BusinessErrorKindsGestionCom.MvtDivers.AvertissementArtAss,
                                BusinessViolationLevel.Warning,
                                BusinessErrorResGestionCom.MvtDivers.AvertissementArtAss,
                                this.DesignationCourte);
                        }

                        // Vérifier que la quantité de sortie ne dépasse pas le stock disponible pour l'emplacement.
                        AfficherAlertesStock(e);
                    }
                }
            }
        }

        /// <summary>
        /// Affiche les alertes de stock disponible insuffisant + pas de stock disponible pour l'emplacement
        /// </summary>
        /// <param name="vue">Les informations relatives à la view</param>
        private void AfficherAlertesStock(EntityInstancePropertyValidatingEventArgs<DiversDetail, DiversDetailView> vue)
        {
            // Stock at the line's location decides two warnings, both on QteSortie, worded in
            // quantity when there is no packaging or it is Loge and in volume otherwise. An exit
            // above a known nonzero stock warns and returns at once: stock 8, exit 10 → over-stock
            // warning, threshold not checked.
            double? stockDispoLocalisation = this.ProduitDetail.DonnerStockDisponible(vue.EntityView.EmplacementId);

            // Vérification de la saisie d'une quantité en sortie supérieure au stock disponible
            if (stockDispoLocalisation != null &&
                stockDispoLocalisation != 0 &&
                stockDispoLocalisation < this.QteSortie)
            {
                if (this.ProduitDetail.CondiUtilise == null || this.ProduitDetail.CondiUtilise.Loge)
                {
                    vue.BusinessResult.EntitiesRef[vue.EntityView.UpdatingEntity].PropertiesRef["QteSortie"].Violations.Add(
                        BusinessErrorKindsGestionCom.MvtDivers.AvertissementQteSupStock,
                        BusinessViolationLevel.Warning,
                        BusinessErrorResGestionCom.MvtDivers.AvertissementQteSupStock);
                }
                else
                {
                    vue.BusinessResult.EntitiesRef[vue.EntityView.UpdatingEntity].PropertiesRef["QteSortie"].Violations.Add(
                        BusinessErrorKindsGestionCom.MvtDivers.AvertissementVolSupStock,
                        BusinessViolationLevel.Warning,
                        BusinessErrorResGestionCom.MvtDivers.AvertissementVolSupStock);
                }

                return;
            }

            if (this.ProduitDetail.ArticleUtilise.SeuilAlerteGere)
            {
                // Threshold check for articles that manage one: remainder = stock − exit, warning
                // when it is at or below the threshold. Example: stock 20, exit 15, threshold 5 →
                // 5 ≤ 5 → warning. Stock 0 skips the check above: exit 3, threshold 0 → −3 ≤ 0 →
                // warning. A null stock or exit makes the remainder null and no warning is added.
                double? stockDispoFinal = stockDispoLocalisation - this.QteSortie;

                if (stockDispoFinal <= this.ProduitDetail.ArticleUtilise.SeuilAlerte)
                {
                    if (this.ProduitDetail.CondiUtilise == null || this.ProduitDetail.CondiUtilise.Loge)
                    {
                        vue.BusinessResult.EntitiesRef[vue.EntityView.UpdatingEntity].PropertiesRef["QteSortie"].Violations.Add(
                            BusinessErrorKindsGestionCom.MvtDivers.AvertissementQteSupSeuilAlerte,
                            BusinessViolationLevel.Warning,
                            BusinessErrorResGestionCom.MvtDivers.AvertissementQteSupSeuilAlerte);
                    }
                    else
                    {
                        vue.BusinessResult.EntitiesRef[vue.EntityView.UpdatingEntity].PropertiesRef["QteSortie"].Violations.Add(
                            BusinessErrorKindsGestionCom.MvtDivers.AvertissementVolSupSeuilAlerte,
                            BusinessViolationLevel.Warning,
                            BusinessErrorResGestionCom.MvtDivers.AvertissementVolSupSeuilAlerte);
                    }
                }
            }
        }

        #endregion
        #endregion Autres

        #region Properties and commands

        /// <summary>
        /// Obtient La quantité disponible en stock en fonction du produit et de l'endroit
        /// </summary>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        [DependOn("ProduitDetail.EvolutionStockDisponible")]
        public double? QteDispo
        {
            get
            {
                // Null unless the product view follows stock evolution; the location passed may be
                // null or empty and is handled by DonnerStockDisponible.
                if (this.ProduitDetail != null && this.ProduitDetail.EvolutionStockDisponible)
                {
                    return this.ProduitDetail.DonnerStockDisponible(EmplacementId);
                }

                return null;
            }
        }

        private void DiversDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DiversDetail, DiversDetailView> e)
        {
            // Each new line gets a fresh Id and the resource labels for designation and unit,
            // before any product is chosen.
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DesignationCourte = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.Aucune");

            // Positionnement de l'unité
            e.NewEntity.ProduitDetail.UniteStockId = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.Na");
        }

        /// <summary>
        /// Récupère le depotSociete utilisé
        /// </summary>
        public DepotSociete DepotSociete
        {
            get
            {
                // Loaded on every read by company and depot; EntrepotFiscal reads it up to three
                // times per access.
                BusinessResult businessResult;
                DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out businessResult);
                this.ThrowBusinessResult(businessResult);
                return depotSociete;
            }
        }

        private EntrFisc EntrepotFiscal
        {
            // Fiscal warehouse behind the depot-company link, or null when there is none;
            // JustificationRight uses it to decide whether justification can be entered.
            get
            {
                if (this.DepotSociete != null && !GuidHelper.IsNullOrEmpty(this.DepotSociete.EntrFiscId))
                {
                    BusinessResult businessResult;
                    EntrFisc entrFisc = this.Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(this.DepotSociete.EntrFiscId.Value, out businessResult);
                    this.ThrowBusinessResult(businessResult);
                    return entrFisc;
                }

                return null;
            }
        }

        /// <summary>
        /// Récupérer le paramétrage stock
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                // The result goes to CheckBusinessResult and the loaded value is returned
                // regardless, possibly null; CelluleDegreRight treats a null ParamStock as a case
                // of its first test.
                BusinessResult businessResult;
                ParamStock resultParamStockCharge = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResult);
                this.CheckBusinessResult(businessResult);
                return resultParamStockCharge;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule qteEntree en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("MvtComptaMatNatureId")]
        public RightType CelluleQteEntreeRight
        {
            get
            {
                // Entry is locked for the five exit natures listed; every other nature, including
                // none, allows entry.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieTransformationVinusBrut), StringComparison.OrdinalIgnoreCase) || string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieTransformationVinusGrains), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieLettreVoituree), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieLiesEtMarcsRouge), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule capsule en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("QteSortie")]
        public RightType CelluleCapsuleRight
        {
            get
            {
                // The capsule is editable only for the DivSortieNonAchatGalon nature with
                // QteSortie different from 0; a null QteSortie also counts as different under
                // lifted comparison. Pulp exit is ReadOnly and every other case Disabled.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                // Activer cellule en saisie pour les mouvements écoulements automatiques de galon
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieNonAchatGalon), StringComparison.OrdinalIgnoreCase))
                {
                    if (this.QteSortie != 0)
                    {
                        return RightType.ForcedEnabled;
                    }
                }

                return RightType.Disabled;
            }
        }

        /// <summary>
        /// Récupère le volume d'alcool pur saisi
        /// </summary>
        [DependOn("Volume")]
        [DependOn("ProduitDetail.Degre")]
        public decimal? VolAlcPur
        {
            get
            {
                // Pure alcohol volume = Volume × degree / 100, e.g. 75 × 12 / 100 = 9; a null
                // Volume gives null through lifted decimal arithmetic.
                int degreCentesimal = 100;

                decimal? volumeAlcoolique = this.Volume * Convert.ToDecimal(this.ProduitDetail.Degre, CultureInfo.InvariantCulture);
                decimal degreCentesimalDecimal = degreCentesimal;
                return volumeAlcoolique / degreCentesimalDecimal;
            }
        }

        /// <summary>
        /// Détermine si le champ Justification est obligatoire
        /// </summary>
        public bool EstJustificationObligatoire
        {
            get
            {
                // Justification is required exactly when the line moves comptamat;
                // EstMvterComptaMat must hold a value.
                if (!this.EstMvterComptaMat.Value)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Détermine si le champ Qté sortie est obligatoire
        /// </summary>
        public bool EstQteSortieObligatoire
        {
            get
            {
                // The exit is required for the four natures listed or when QteEntree equals 0; a
                // null QteEntree does not equal 0, so a line with no entry at all is not made
                // exit-mandatory by this test.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieTransformationVinusGrains), StringComparison.Ordinal) ||
                    string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieTransformationVinusBrut), StringComparison.Ordinal) ||
                    string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieLettreVoituree), StringComparison.Ordinal) ||
                    string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieLiesEtMarcsRouge), StringComparison.Ordinal))
                {
                    return true;
                }

                if (this.QteEntree == 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Obtient le produit courant
        /// </summary>
        public Produit ProduitCourant
        {
            get
            {
                // A fresh service call on each read; several rights and handlers read it more than
                // once, and FamArtCourant and EmbalUtilise call it again.
                if (this.ProduitDetail != null && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id))
                {
                    // Récupérer les records
                    BusinessResult businessResultProduit;
                    Produit dataResult = this.Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(this.ProduitDetail.Id, out businessResultProduit);
                    this.ThrowBusinessResult(businessResultProduit);
                    return dataResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient le produit oenologique courant
        /// </summary>
        public PdtOeno ProduitOenoCourant
        {
            get
            {
                // The current product is tried as an oenological product; a failed lookup yields
                // null, which VerifierDroitMvterComptaMat reads as having no oenological record.
                var produitCourant = this.ProduitCourant;

                if (produitCourant != null)
                {
                    BusinessResult<PdtOeno> bizRes = this.Module.InstanceFor<ProduitOenologiqueUIService>().DonnerElement(produitCourant.Id);
                    if (!this.CheckBusinessResult(bizRes))
                    {
                        return null;
                    }

                    return bizRes.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient le traitement pdt oeno utilisé
        /// </summary>
        public TypeTraitementPdtOeno TypeTraitementOenoCourant
        {
            get
            {
                // Chained through ProduitOenoCourant; null when either step fails or returns
                // nothing.
                var produitOenoCourant = this.ProduitOenoCourant;

                if (produitOenoCourant != null)
                {
                    BusinessResult<TypeTraitementPdtOeno> bizRes = this.Module.InstanceFor<TypeTraitementPdtOenoUIService>().DonnerElement(produitOenoCourant.TypeTraitementPdtOenoId);
                    if (!this.CheckBusinessResult(bizRes))
                    {
                        return null;
                    }

                    return bizRes.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient le vinAlc utilisé
        /// </summary>
        public VinAlc VinAlcCourant
        {
            get
            {
                // Chain product → article family → VinAlc id; null when the family links no
                // VinAlc.
                var famArt = this.FamArtCourant;
                if (famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                {
                    BusinessResult businessResultVinAlc;
                    VinAlc vinAlc = this.Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArt.VinAlcId, out businessResultVinAlc);
                    this.ThrowBusinessResult(businessResultVinAlc);
                    return vinAlc;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient la capsule utilisé
        /// </summary>
        public Capsule CapsuleCourant
        {
            get
            {
                // Null for a null or empty CapsuleId, which CapsuleIdProperty_Changed uses to skip
                // the fiscal state update.
                if (!GuidHelper.IsNullOrEmpty(this.CapsuleId))
                {
                    BusinessResult businessResultCapsule;
                    Capsule capsule = this.Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(this.CapsuleId.Value, out businessResultCapsule);
                    this.ThrowBusinessResult(businessResultCapsule);
                    return capsule;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient la famille article du produit détail
        /// </summary>
        public FamArt FamArtCourant
        {
            get
            {
                Produit produit = this.ProduitCourant;

                // Null when the product has no family id, which also makes VinAlcCourant and
                // RecalculVolume take their no-VinAlc paths.
                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    BusinessResult businessResultFamArt;
                    FamArt famArt = this.Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out businessResultFamArt);
                    this.ThrowBusinessResult(businessResultFamArt);
                    return famArt;
                }

                return null;
            }
        }

        /// <summary>
        /// Détermine si le produit est commercial
        /// </summary>
        public bool EstProduitCommercial
        {
            get
            {
                Produit produitCourant = this.ProduitCourant;
                // Ordinal, case-sensitive comparison of the product type id.
                return produitCourant != null && string.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Récupère le depotSociete utilisé
        /// </summary>
        public DepotSociete DepotSocieteUtilise
        {
            get
            {
                BusinessResult businessResult;
                // Same load as DepotSociete; EntrFiscUtilise reads it up to three times per
                // access.
                DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out businessResult);
                this.ThrowBusinessResult(businessResult);
                return depotSociete;
            }
        }

        /// <summary>
        /// Récupère l'entrFisc utilisé
        /// </summary>
        public EntrFisc EntrFiscUtilise
        {
            get
            {
                // Null when the depot-company link is missing or has no fiscal warehouse id; many
                // fiscal rules in this view branch on that null.
                if (this.DepotSocieteUtilise != null && !GuidHelper.IsNullOrEmpty(this.DepotSocieteUtilise.EntrFiscId))
                {
                    BusinessResult businessResult;
                    EntrFisc entrFisc = this.Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(this.DepotSocieteUtilise.EntrFiscId.Value, out businessResult);
                    this.ThrowBusinessResult(businessResult);
                    return entrFisc;
                }

                return null;
            }
        }

        /// <summary>
        /// Récupère le paramEntrFisc utilisé
        /// </summary>
        public ParamEntrFisc ParamEntrFiscUtilise
        {
            get
            {
                EntrFisc entrFisc = this.EntrFiscUtilise;
                // Null when there is no fiscal warehouse, no parameter id, or the load fails
                // CheckBusinessResult.
                if (entrFisc != null && !GuidHelper.IsNullOrEmpty(entrFisc.ParamEntrFiscId))
                {
                    BusinessResult<ParamEntrFisc> businessResult = this.Module.InstanceFor<ParametreComptaMatDataProvider>()
                                                                           .ParamEntrFiscUIService.DonnerElement(
                                                                               entrFisc.ParamEntrFiscId.Value);
                    if (this.CheckBusinessResult(businessResult))
                    {
                        return businessResult.Value;
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// Renvoie le droit de la cellule justification en fonction du mouvement en cours
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.Id")]
        [DependOn("EstMvterComptaMat")]
        [DependOn("DepotId")]
        public RightType JustificationRight
        {
            // Enabled only when all of these hold: comptamat line, fiscal warehouse present,
            // nature other than pulp exit, product chosen, and the product is wine/alcohol, a
            // non-neutral capsule or a derived product; otherwise ReadOnly.
            get
            {
                // Activation de la cellule juste si le mouvement comptaMat (ligne idbox) est à Oui (ou nulle) et si l'Entrepot fiscal est géré (différent de logiciel viticole)
                if (this.EstMvterComptaMat.Value && this.EntrepotFiscal != null && !string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase)
                    && this.ProduitDetail != null && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id))
                {
                    if (this.ProduitDetail.EstVinAlcool || (this.ProduitCourant != null && ((string.Equals(this.ProduitCourant.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) && !this.ProduitDetail.EstCapsuleNeutre)
                                 || string.Equals(this.ProduitCourant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))))
                    {
                        return RightType.ForcedEnabled;
                    }
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule emplacement en fonction du mouvement en cours
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.Id")]
        [DependOn("DepotId")]
        public RightType ColonneEmplacementRight
        {
            get
            {
                // The location is editable only when product and depot both manage locations, the
                // nature is not pulp exit and both ids are set; the depot is loaded afresh for the
                // check.
                if (!string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase)
                && this.ProduitDetail != null && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id) && this.ProduitCourant != null && !GuidHelper.IsNullOrEmpty(this.DepotId) && this.ProduitCourant.GestionEmplacement)
                {
                    BusinessResult businessResult;
                    var dataResult = this.StockDataProvider.DepotUIService.DonnerElement(this.DepotId, out businessResult);
                    this.ThrowBusinessResult(businessResult);

                    if (dataResult != null && dataResult.GestionEmplacement)
                    {
                        return RightType.ForcedEnabled;
                    }
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule détention en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.DetentionDroitCellRightType")]
        [DependOn("MvtComptaMatNatureId")]
        public RightType CelluleDetentionRightType
        {
            get
            {
                // Pulp exit → ReadOnly; no VinAlc → Disabled; no fiscal warehouse, no regional
                // parameters or an acquitted-only VinAlc → ReadOnly. Otherwise micro or simplified
                // declarants on purchase justification with a non-Loge packaging get
                // ForcedEnabled, and every other case combines the product view's own detention
                // right with the rule on whether the detention column is shown.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                if (this.ProduitDetail != null && this.VinAlcCourant != null)
                {
                    if (this.EntrFiscUtilise != null && this.ParamRegion != null && !this.VinAlcCourant.UniquementAcquittes)
                    {
                        // RG_STK_2617 : Pour le statut declarant Micro ou simplifie, ne pas permettre la saisie en suspendu pour les nature justif achat
                        if (this.EntrFiscUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Micro || this.EntrFiscUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Simplifie)
                        {
                            if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivJustificationAchat), StringComparison.OrdinalIgnoreCase) && this.ProduitDetail.CondiUtilise != null && !this.ProduitDetail.CondiUtilise.Loge)
                            {
                                return RightType.ForcedEnabled;
                            }
                        }

                        BusinessResult busRes;
                        // The full VinAlc list tells EstPaiementMiseBt whether bottling payment
                        // applies to any VinAlc.
                        List<VinAlc> vinAlcs = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out busRes).ToList();
                        this.ThrowBusinessResult(busRes);

                        return RightTypeHelper.GetMoreRestritive(this.ProduitDetail.DetentionDroitCellRightType, RightTypeHelper.ReadOnlyToRightType(!EntrFiscRules.AfficherColonneDetention(this.EntrFiscUtilise, VinAlcRules.EstPaiementMiseBt(vinAlcs))));
                    }

                    return RightType.ReadOnly;
                }

                return RightType.Disabled;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule mouvementé compta matière en fonction du mouvement en cours
        /// </summary>
        [DependOn("EstMvterComptaMat")]
        public RightType VitiCptaMvtRight
        {
            get
            {
                // Editable only in viticulture software on a comptamat line; EstMvterComptaMat is
                // read only when the software test passes.
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || !this.EstMvterComptaMat.Value)
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule de paiement des droits en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule de paiement des droits.</value>
        [DependOn("ProduitDetail.Id")]
        [DependOn("QteEntree")]
        [DependOn("QteSortie")]
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("EstPaiementDroit")]
        [DependOn("EstMvterComptaMat")]
        public RightType CellulePaiementDroitRight
        {
            get
            {
                // Starts ReadOnly and becomes ForcedEnabled only for viticulture, a non-pulp
                // nature, a comptamat line, a movement title other than TypeBanBouche, a positive
                // relevant quantity and a wine/alcohol product. The relevant quantity is QteEntree
                // for DivEntreeNonAchat and QteSortie for any other nature. Example:
                // DivEntreeNonAchat with QteEntree 2 → enabled; same nature with only QteSortie 2
                // → ReadOnly.
                RightType rightType = RightType.ReadOnly;

                // paiement de droit uniquement pour les idbox
                if (!string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase) && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    // Le mouvement est comptatiste
                    if (this.EstMvterComptaMat.Value)
                    {
                        // Requires the parent view to be a DiversView.
                        if (!string.IsNullOrEmpty((this.ParentView as DiversView).TypeTitreMvtsId) && string.Equals((this.ParentView as DiversView).TypeTitreMvtsId, EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.TypeBanBouche), StringComparison.Ordinal))
                        {
                            return RightType.ReadOnly;
                        }

                        // Il s'agit d'une sortie, ou d'une entrée pour la nature d'entrée non achat
                        bool estNatureEntree = string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivEntreeNonAchat), StringComparison.OrdinalIgnoreCase);
                        if ((!estNatureEntree && this.QteSortie > 0) || (estNatureEntree && this.QteEntree > 0))
                        {
                            // Récupère si le produit est associé à du vinAlc
                            if (!GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id) && this.ProduitDetail.EstVinAlcool)
                            {
                                rightType = RightType.ForcedEnabled;
                            }
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule degré en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.Id")]
        public RightType CelluleDegreRight
        {
            get
            {
                // First test: when ParamStock is null, or has UtilArtGererStockTirBou off and
                // GestStockTirBou on, a pure-alcohol VinAlc makes the degree editable at once.
                // Second test, for a wine/alcohol product outside pulp exit: its condition holds
                // only for a pure-alcohol VinAlc with a Loge packaging, which stays ReadOnly; any
                // other such product is ForcedEnabled.
                RightType rightType = RightType.ReadOnly;

                if ((this.ParamStock == null || (!this.ParamStock.UtilArtGererStockTirBou && this.ParamStock.GestStockTirBou)) && this.ProduitDetail != null && this.ProduitDetail.VinAlcUtilise != null)
                {
                    if (VinAlcRules.EstConcerneParAlcoolPur(this.ProduitDetail.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.ProduitDetail.VinAlcUtilise.QualiteAlcId, this.ProduitDetail.VinAlcUtilise.DematLibelleFiscal))
                    {
                        return RightType.ForcedEnabled;
                    }
                }

                if (!string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase) && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id) && this.ProduitDetail.VinAlcUtilise != null && this.ProduitDetail.EstVinAlcool)
                {
                    if ((!VinAlcRules.EstConcerneParAlcoolPur(this.ProduitDetail.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.ProduitDetail.VinAlcUtilise.QualiteAlcId, this.ProduitDetail.VinAlcUtilise.DematLibelleFiscal) || this.ProduitDetail.CondiUtilise.Loge)
                        && VinAlcRules.EstConcerneParAlcoolPur(this.ProduitDetail.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.ProduitDetail.VinAlcUtilise.QualiteAlcId, this.ProduitDetail.VinAlcUtilise.DematLibelleFiscal))
                    {
                        rightType = RightType.ReadOnly;
                    }
                    else
                    {
                        rightType = RightType.ForcedEnabled;
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule de PU en fonction de l'entrée de droit
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("QteEntree")]
        public RightType CellulePuEntreeDroit
        {
            get
            {
                // The entry price is editable only for a positive QteEntree outside pulp exit;
                // null, 0 or negative entry keep it ReadOnly.
                if (!string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    if (this.QteEntree != null && this.QteEntree > 0)
                    {
                        return RightType.ForcedEnabled;
                    }
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Renvoie le droit de la cellule MvterComptaMat en fonction du mouvement en cours
        /// </summary>
        /// <value>Le droit de la cellule.</value>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.Id")]
        public RightType CelluleMvterComptaMatRight
        {
            get
            {
                // ReadOnly for pulp exit, for no product, or for a product that is none of
                // capsule, wine/alcohol, derived or oenological. Capsules are looked up as
                // capsules by product id and stay editable unless missing or neutral; the
                // remaining types go to VerifierDroitMvterComptaMat.
                RightType ret = RightType.ForcedEnabled;

                var produitCourant = this.ProduitCourant;

                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase)
                    || produitCourant == null || (!object.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.CAPSULE) && !ProduitDetail.EstVinAlcool && !object.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE) && !object.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE)))
                {
                    ret = RightType.ReadOnly;
                }
                else if (string.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult businessResult;
                    var dataResult2 = this._produitDataProvider.CapsuleUIService.DonnerElement(produitCourant.Id, out businessResult);

                    this.ThrowBusinessResult(businessResult);
                    if (dataResult2 == null || dataResult2.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleNeutre)
                    {
                        ret = RightType.ReadOnly;
                    }
                }
                else
                {
                    ret = VerifierDroitMvterComptaMat(produitCourant);
                }

                return ret;
            }
        }

        private RightType VerifierDroitMvterComptaMat(Produit produitCourant)
        {
            // Derived products coded SUCRE or MCR are ReadOnly. An oenological product follows its
            // treatment type's MouvementeComptaMat and is ReadOnly when no treatment loads; when
            // no oenological record loads at all, the result stays ForcedEnabled.
            RightType ret = RightType.ForcedEnabled;

            if (string.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(produitCourant.Code, ProduitCst.CodeProduitCst.SUCRE, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(produitCourant.Code, ProduitCst.CodeProduitCst.MCR, StringComparison.OrdinalIgnoreCase))
                {
                    ret = RightType.ReadOnly;
                }
            }

            if (object.Equals(produitCourant.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE) && this.ProduitOenoCourant != null)
            {
                var typeTraitementUtilise = this.TypeTraitementOenoCourant;
                if (typeTraitementUtilise != null)
                {
                    ret = typeTraitementUtilise.MouvementeComptaMat ? RightType.ForcedEnabled : RightType.ReadOnly;
                }
                else
                {
                    ret = RightType.ReadOnly;
                }
            }

            return ret;
        }

        /// <summary>
        /// Le droit du millésime en cellule
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.MillesimeCellRightType")]
        public RightType MillesimeCellRightType
        {
            get
            {
                // Contrôle par rapport au nomenclature de sortie du produit
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return this.ProduitDetail.MillesimeCellRightType;
            }
        }

        /// <summary>
        /// Le droit de la cuvée en cellule
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.CuveeCellRightType")]
        public RightType CuveeCellRightType
        {
            get
            {
                // Contrôle par rapport au nomenclature sortie d'article
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return this.ProduitDetail.CuveeCellRightType;
            }
        }

        /// <summary>
        /// Le droit du conditionnement en cellule
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.CondiRightType")]
        public RightType CondiRightType
        {
            get
            {
                // Contrôle par rapport au nomenclature sortie d'article
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return this.ProduitDetail.CondiRightType;
            }
        }

        /// <summary>
        /// Le droit de l'etat fiscal en cellule
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        [DependOn("ProduitDetail.EtatFiscCellRightType")]
        public RightType EtatFiscCellRightType
        {
            get
            {
                // Contrôle par rapport au nomenclature sortie d'article
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return this.ProduitDetail.EtatFiscCellRightType;
            }
        }

        /// <summary>
        /// Le droit de la cellule Qte Sortie
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType QteSortieRight
        {
            get
            {
                // Pulp exit is the only nature that locks the exit quantity.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Le droit de la cellule lot
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType LotRight
        {
            get
            {
                // Pulp exit is the only nature that locks the lot.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Le droit de la cellule Commentaire
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType CommentaireRight
        {
            get
            {
                // Pulp exit is the only nature that locks the comment.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Le droit de la cellule depot
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType DepotRight
        {
            get
            {
                // Pulp exit is the only nature that locks the depot.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Le droit de la cellule article
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType ArticleRight
        {
            get
            {
                // Pulp exit is the only nature that locks the article.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }

        /// <summary>
        /// Le droit de la cellule societe
        /// </summary>
        [DependOn("MvtComptaMatNatureId")]
        public RightType SocieteRight
        {
            get
            {
                // Pulp exit is the only nature that locks the company.
                if (string.Equals(this.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DivSortieRestamationPulpe), StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadOnly;
                }

                return RightType.ForcedEnabled;
            }
        }
        #endregion

        #region Proprietes privees

        /// <summary>
        /// Obtient le data provider du module Stock
        /// </summary>
        /// <value>Stock data provider</value>
        public StockDataProvider StockDataProvider
        {
            // Resolved from the module on each access.
            get { return this.Module.InstanceFor<StockDataProvider>(); }
        }

        /// <summary>
        /// Obtient le data provider du module Parametre ComptaMat
        /// </summary>
        /// <value>Parametre compta mat data provider</value>
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return this.Module.InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        private ProduitDataProvider _produitDataProvider
        {
            // Used by CelluleMvterComptaMatRight for the capsule lookup by product id.
            get { return this.Module.InstanceFor<ProduitDataProvider>(); }
        }

        private void RecalculVolume(double quantite)
        {
            BusinessResult businessResult;
            // Converts a stock quantity into Volume through StockRules with the stock unit,
            // packaging volume and code, and the packaging's units per case (0 and null without
            // one). Only lines with a packaging and a VinAlc-linked family get a converted volume;
            // all others get Volume 0, not null, so VolAlcPur is 0 for them.
            if (this.ProduitDetail.CondiUtilise != null && this.FamArtCourant != null && !GuidHelper.IsNullOrEmpty(this.FamArtCourant.VinAlcId))
            {
                this.Volume = StockRules.ConvQtStockVersVolume(Convert.ToDouble(quantite), this.ProduitDetail.UniteStockId, this.ProduitDetail.CondiUtilise.Volume, this.ProduitDetail.CondiUtilise.Code, (this.EmbalUtilise != null) ? this.EmbalUtilise.QtColis : 0, (this.EmbalUtilise != null) ? this.EmbalUtilise.Code : null, out businessResult);
                this.CheckBusinessResult(businessResult);
            }
            else
            {
                decimal defaultDecimal;
                defaultDecimal = default(decimal);
                this.Volume = defaultDecimal;
            }
        }

        /// <summary>
        /// Obtient l'emballage utilisé
        /// </summary>
        private Emballage EmbalUtilise
        {
            get
            {
                // Null when the product has no packaging id; RecalculVolume reads it up to four
                // times per call, each read reloading product and packaging.
                var produit = this.ProduitCourant;
                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
                {
                    BusinessResult businessResultEmballage;
                    Emballage emballage = this.Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(produit.EmballageId.Value, out businessResultEmballage);
                    this.ThrowBusinessResult(businessResultEmballage);
                    return emballage;
                }

                return null;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Récupérer valeur
        /// </summary>
        public bool ExecuteValidate
        {
            get { return base.GetValue(ExecuteValidateProperty); }
            set { base.SetValue(ExecuteValidateProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant
        /// </summary>
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du dépôt
        /// </summary>
        public Guid DepotId
        {
            get { return base.GetValue<Guid>(DepotIdProperty); }
            set { base.SetValue<Guid>(DepotIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la société
        /// </summary>
        public Guid SocieteId
        {
            get { return base.GetValue<Guid>(SocieteIdProperty); }
            set { base.SetValue<Guid>(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'emplacement
        /// </summary>
        public Guid? EmplacementId
        {
            get { return base.GetValue<Guid?>(EmplacementIdProperty); }
            set { base.SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du mouvement divers
        /// </summary>
        public Guid MvtDiversId
        {
            get { return base.GetValue<Guid>(MvtDiversIdProperty); }
            set { base.SetValue<Guid>(MvtDiversIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit si la ligne mouvemente la compta matière
        /// </summary>
        public bool? EstMvterComptaMat
        {
            // Nullable, yet several rights and EstJustificationObligatoire read .Value and so need
            // it set.
            get { return base.GetValue<bool?>(EstMvterComptaMatProperty); }
            set { base.SetValue<bool?>(EstMvterComptaMatProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit si la ligne est soumise au paiement des droits
        /// </summary>
        public bool? EstPaiementDroit
        {
            get { return base.GetValue<bool?>(EstPaiementDroitProperty); }
            set { base.SetValue<bool?>(EstPaiementDroitProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la quantité en entrée
        /// </summary>
        public double? QteEntree
        {
            // Setting a nonzero value nulls QteSortie through QteEntreeProperty_Changed.
            get { return base.GetValue<double?>(QteEntreeProperty); }
            set { base.SetValue<double?>(QteEntreeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la quantité en sortie
        /// </summary>
        public double? QteSortie
        {
            // Setting a nonzero value nulls QteEntree through QteSortieProperty_Changed.
            get { return base.GetValue<double?>(QteSortieProperty); }
            set { base.SetValue<double?>(QteSortieProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le commentaire
        /// </summary>
        public string Commentaire
        {
            get { return base.GetValue<string>(CommentaireProperty); }
            set { base.SetValue<string>(CommentaireProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la désignation courte
        /// </summary>
        public string DesignationCourte
        {
            get { return base.GetValue<string>(DesignationCourteProperty); }
            set { base.SetValue<string>(DesignationCourteProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le volume
        /// </summary>
        public decimal? Volume
        {
            // Written by RecalculVolume in this view and read by VolAlcPur.
            get { return base.GetValue<decimal?>(VolumeProperty); }
            set { base.SetValue<decimal?>(VolumeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la nature du mouvement compta matière
        /// </summary>
        public string MvtComptaMatNatureId
        {
            get { return base.GetValue<string>(MvtComptaMatNatureIdProperty); }
            // Setting it runs the purchase-rule check on Changing and the detention forcing or
            // restoring on Changed.
            set { base.SetValue<string>(MvtComptaMatNatureIdProperty, value); }
        }

        /// <summary>
        /// Obtient le détail du produit
        /// </summary>
        public StockProduitView ProduitDetail
        {
            // No setter: the nested product view is reached through ProduitDetailProperty only.
            get { return base.GetValue<StockProduitView>(ProduitDetailProperty); }
        }

        /// <summary>
        /// Obtient ou définit le prix unitaire en entrée
        /// </summary>
        public double? PrixUnitaireEntree
        {
            // MAJPrixUnitaireEntree overwrites it on product, depot, packaging, vintage, cuvee and
            // fiscal state changes; negative values are rejected on Changing.
            get { return base.GetValue<double?>(PrixUnitaireEntreeProperty); }
            set { base.SetValue<double?>(PrixUnitaireEntreeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la capsule
        /// </summary>
        public Guid? CapsuleId
        {
            // Drives CapsuleCourant, and through CapsuleIdProperty_Changed the fiscal state of
            // suspended products.
            get { return base.GetValue<Guid?>(CapsuleIdProperty); }
            set { base.SetValue<Guid?>(CapsuleIdProperty, value); }
        }
        #endregion Properties
    }
}
