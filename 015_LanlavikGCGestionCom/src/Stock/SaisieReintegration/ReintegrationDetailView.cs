#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Lookups;

using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration
{
    public partial class ReintegrationDetailView : EntityViewBase<ReintegrationDetail>
    {
        #region Properties

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ReintegrationDetail>.ViewValueProperty<ReintegrationDetailView, bool> PreleveSurAcquitteDetailProperty =
            new Lanlavik.Windows.Data.Internal.ViewBase<ReintegrationDetail>.ViewValueProperty<ReintegrationDetailView, bool>("PreleveSurAcquitteDetail");

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ReintegrationDetail>.ViewValueProperty<ReintegrationDetailView, bool> EstNonCommercialisableProperty =
            new Lanlavik.Windows.Data.Internal.ViewBase<ReintegrationDetail>.ViewValueProperty<ReintegrationDetailView, bool>("EstNonCommercialisable", false);


        /// <summary>
        /// Prélevé sur acquitté / détail.
        /// </summary>
        public bool PreleveSurAcquitteDetail
        {
            get
            {
                return base.GetValue<bool>(PreleveSurAcquitteDetailProperty);
            }
            set
            {
                base.SetValue<bool>(PreleveSurAcquitteDetailProperty, value);
            }
        }

        /// <summary>
        /// Indique si le produit est non commercialisable.
        /// </summary>
        public bool EstNonCommercialisable
        {
            get
            {
                return base.GetValue<bool>(EstNonCommercialisableProperty);
            }
            set
            {
                base.SetValue<bool>(EstNonCommercialisableProperty, value);
            }
        }

        #endregion Properties

        public ReintegrationDetailView()
        {
            CapsuleIdProperty.Changed += CapsuleIdProperty_Changed;
            ReintegrationDetailViewInstance.SetDefaultValues += this.ReintegrationDetailViewInstance_SetDefaultValues;
            ReintegrationDetailViewInstance.Initialized += this.ReintegrationDetailViewInstance_Initialized;
            ReintegrationDetailViewInstance.Validating += this.ReintegrationDetailViewInstance_Validating;
            EstCRDTiersProperty.Changed += EstCRDTiersProperty_Changed;

            StockProduitView.ProduitKeyProperty.Changing += ProduitKeyProperty_Changing;
            StockProduitView.EtatFiscalIdProperty.Changing += EtatFiscalIdProperty_Changing;

            StockProduitView.EtatFiscalIdProperty.Changed += EtatFiscalIdProperty_Changed;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;

            CapsuleLookupModule.LookupEvents[CapsuleIdProperty].Initialize += ReintegrationDetailView_Initialize;
            LotDateTirageLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += ReintegrationDetailView_InitializeLookupLotDateTirage;
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += ReintegrationDetailView_InitializeLookupLot;

            EstNonCommercialisableProperty.Changed += EstNonCommercialisableProperty_Changed;
            StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
        }

        private void EtatFiscalIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, string> e)
        {
            if (this.Produit.IsSelectLookupProduit)
            {
                // While the product is being picked through the product lookup, any change to its
                // fiscal state is cancelled, so the lookup cannot overwrite the state already on
                // the line.
                e.CancelValue = true;
            }
        }

        /// <summary>
        /// Evénement initialisant la lookup des dates de tirage.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ReintegrationDetailView_InitializeLookupLotDateTirage(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            // Pick-date lots are always looked up and created as non-saleable, whatever the line's
            // status.
            e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.NonCommercialisable;
            e.Params.TypeCommercialisationPourCreation = e.Params.TypeCommercialisation.Value;
            e.Params.ProduitId = this.Produit.Id;
            e.Params.DepotId = this.DepotId;
            e.Params.UniteStockId = this.Produit.UniteStockId;
        }

        #region DateTirageRightType

        /// <summary>
        /// Droit sur la colonne "Date tirage".
        /// </summary>
        [DependOn("EstNonCommercialisable")]
        [DependOn("CommercialisableRightType")]
        public RightType DateTirageRightType
        {
            get
            {
                // The more restrictive of the two rights wins. The pick date stays locked on a
                // saleable line even when the Champagne context would allow it.
                return RightTypeHelper.GetMoreRestritive(this.CommercialisableRightType, RightTypeHelper.ReadOnlyToRightType(!EstNonCommercialisable));
            }
        }

        /// <summary>
        /// Donne le droit sur la colonne commercialisable liée au CondiId et à l' Id du produit.
        /// </summary>
        [DependOn("Produit.Id")]
        [DependOn("Produit.CondiId")]
        public RightType CommercialisableRightType
        {
            get
            {
                // The right is Hidden only when the service answers true for the Champagne RCA
                // context. A failed check, or a false answer, leaves it Disabled.
                BusinessResult<bool> brEstContexteChampagneRCA = this.Module.InstanceFor<ProduitUIService>().EstProduitContexteChampagneRCA(this.Produit.Id, this.Produit.CondiId);

                if (this.CheckBusinessResult(brEstContexteChampagneRCA))
                {
                    if (brEstContexteChampagneRCA.Value)
                        return RightType.Hidden;
                }

                return RightType.Disabled;
            }
        }

        /// <summary>
        /// Donne le droit sur la cellule lot liée au "EstNonCommercialisable"
        /// </summary>
        [DependOn("EstNonCommercialisable")]
        public RightType CelluleLotRightType
        {
            get
            {
                // The lot cell follows the non-saleable status: Disabled on a non-saleable line,
                // Hidden otherwise.
                if (EstNonCommercialisable)
                    return RightType.Disabled;

                return RightType.Hidden;
            }
        }

        #endregion DateTirageRightType

        #region CapsuleCellRightType

        /// <summary>
        /// Donne le droit d'accès sur le champs CapsuleId.
        /// </summary>
        [DependOn("Produit.Id")]
        [DependOn("Produit.CondiId")]
        [DependOn("Produit.DetentionDroitId")]
        [DependOn("PreleveSurAcquitteDetail")]
        public RightType CapsuleCellRightType
        {
            get
            {
                // Capsule access depends on having a wine or spirit product and a "Loge"
                // container. Without either, the cell stays Disabled whatever the duty status.
                if (this.Produit.VinAlcUtilise != null && this.Produit.CondiUtilise != null && this.Produit.CondiUtilise.Loge)
                {
                    // The duty-status code is compared without regard to case. Ticking the
                    // duty-paid detail flag has the same effect as suspended duty.
                    if (string.Equals(this.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) ||
                        this.PreleveSurAcquitteDetail)
                    {
                        return RightType.Hidden;
                    }
                }

                return RightType.Disabled;
            }
        }


        #endregion CapsuleCellRightType

        #region Evenements

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Capsules are filtered by container volume and BIB flag, so a capsule chosen for the
            // previous container is cleared before anything else.
            this.CapsuleId = null;

            BusinessResult<Conditionnement> brCondi = this.Module.InstanceFor<ConditionnementUIService>().DonnerElement(e.CurrentValue);

            // A container that is known and not "Loge" takes no lot and cannot be non-saleable. An
            // unknown container, or a failed lookup, goes the default-lot way instead.
            if (CheckBusinessResult(brCondi) && brCondi.Value != null && !brCondi.Value.Loge)
            {
                this.EstNonCommercialisable = false;
                this.Produit.LotId = null;
            }
            else
            {
                DonnerLotParDefaut(e.EntityView);
            }
        }

        /// <summary>
        /// Evénement initialisant la lookup des lots.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ReintegrationDetailView_InitializeLookupLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (EstNonCommercialisable)
            {
                // The lot lookup offers only lots whose type matches the line's status, and any
                // lot created from it gets the same type.
                e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.NonCommercialisable;           
            }
            else
            {
                e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.Commercialisable;
            }
            e.Params.TypeCommercialisationPourCreation = e.Params.TypeCommercialisation.Value;
            e.Params.ProduitId = this.Produit.Id;
            e.Params.DepotId = this.DepotId;
            e.Params.SocieteId = this.SocieteId;
        }

        /// <summary>
        /// Sur le changement de la property EstNonCommercialisable, on change le lot par défaut.
        /// S'il y a changement suite au changement de lot (traqueur de changements ), il ne faut pas changer le lot car on viendrait annuler le changement du lot.
        /// Sinon, changer le lot par defaut.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EstNonCommercialisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ReintegrationDetail, ReintegrationDetailView, bool> e)
        {
            // This only reacts to user edits and to products that are wines or spirits. Changes
            // made by code, such as the lot change tracker, must not replace a lot the user just
            // chose.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser && this.Produit.VinAlc != null)
            {
                bool bChangerLot = false;

                if (!e.EntityView.Produit.LotId.IsNullOrEmpty())
                {
                    BusinessResult<Lot> brLot = Module.InstanceFor<LotUIService>().DonnerElement(e.EntityView.Produit.LotId.Value);

                    if (CheckBusinessResult(brLot) && brLot.Value != null)
                    {
                        // The names read backwards here: bChangerLot set to true means the current
                        // lot is kept. A mixed lot on a saleable line, or a non-saleable lot on a
                        // non-saleable line, already fits the new status, so only other cases fall
                        // through to the default lot.
                        if ((brLot.Value.TypeCommercialisation == StockCst.TypeCommercialisation.Mixte && !this.EstNonCommercialisable) ||
                            (brLot.Value.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable && this.EstNonCommercialisable))
                        {
                            bChangerLot = true;
                        }
                    }
                }

                if (!bChangerLot)
                {
                    // This runs when there is no lot, when the lot cannot be loaded, or when the
                    // lot's type does not fit the new status.
                    DonnerLotParDefaut(e.EntityView.Produit);
                }
            }
        }

        void ReintegrationDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            BusinessResult<bool> brEsNonCommercialisable =
                RegistreCaveVenteRules.EstNonCommercialisableSelonLot(
                    e.EntityView.Produit.LotId,
                    this.Module.InstanceFor<LotUIService>().DonnerElement);

            if (this.CheckBusinessResult(brEsNonCommercialisable))
            {
                // The non-saleable status is not stored on the line. It is rebuilt from the lot's
                // type each time the view is initialised, and a failed check leaves the default
                // false.
                e.EntityView.EstNonCommercialisable = brEsNonCommercialisable.Value;
            }
        }

        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // Before the product key changes, the container check decides whether the container is
            // synchronised automatically. A failed check leaves SynchroAutoCondi as it was.
            BusinessResult<bool> brSynchroAutoCondi = StockProduitRules.ControlerConditionnement(
                e.ProposedValue,
                this.Produit.DonnerProduit,
                this.Produit.DonnerConditionnement,
                e.EntityView.UpdatingEntity,
                false);

            if (this.CheckBusinessResult(brSynchroAutoCondi))
            {
                this.Produit.SynchroAutoCondi = brSynchroAutoCondi.Value;
            }
        }

        /// <summary>
        /// Sur le changement de CRDTiers on annule le capsuleId
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EstCRDTiersProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ReintegrationDetail, ReintegrationDetailView, bool?> e)
        {
            // The third-party CRD flag must not be set together with a capsule, so a capsule
            // already entered is dropped.
            if (this.EstCRDTiers.GetValueOrDefault() && !this.CapsuleId.IsNullOrEmpty())
            {
                // S'il y a un capsule renseignée, on le repasse à null 
                this.CapsuleId = null;
            }

            // Sur l'état fiscal du produit on ne peut mettre que du SousCRD
            if (this.Produit != null && this.Produit.EtatFiscalId != ParametreCst.EtatFiscalLogeCode.SousCRD)
            {
                // Any change of the flag, including to false or null, forces the product's fiscal
                // state to SousCRD when a product is present.
                this.Produit.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
            }
        }

        void ReintegrationDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            // The capsule lookup is narrowed by fiscal state: SousCRD or Neutre alone, or both for
            // any other state.
            if (this.Produit != null)
            {
                // Cas d'un produit sous CRD
                if (this.Produit.EtatFiscalId == ParametreCst.EtatFiscalLogeCode.SousCRD)
                {
                    e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.SousCRD;
                }
                // Cas d'"autre" état fiscal
                else if (this.Produit.EtatFiscalId == ParametreCst.EtatFiscalLogeCode.Neutre)
                {
                    e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.Neutre;
                }
                // Cas par défaut
                else
                {
                    e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.NeutreEtSousCRD;
                }

                if (this.Produit.CondiUtilise != null)
                {
                    e.Params.Centilisation = this.Produit.CondiUtilise.Volume;
                    e.Params.EstBib = this.Produit.CondiUtilise.EstBib;
                }

                if (this.Produit.VinAlcUtilise != null)
                {
                    // The colour filter needs both the wine type and the alcohol quality. If
                    // either is missing, the colour is not restricted.
                    if (this.Produit.VinAlcUtilise.TypeVinAlcId.HasValue && !string.IsNullOrEmpty(this.Produit.VinAlcUtilise.QualiteAlcId))
                    {
                        e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(this.Produit.VinAlcUtilise.TypeVinAlcId.Value, this.Produit.VinAlcUtilise.QualiteAlcId);
                    }
                }
            }
        }

        void ReintegrationDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            if (e.EntityView.CapsuleId.HasValue)
            {
                BusinessResult<Capsule> brCapsule = this.Module.InstanceFor<CapsuleUIService>().DonnerElement(e.EntityView.CapsuleId.Value);

                if (this.CheckBusinessResult(brCapsule))
                {
                    if (brCapsule.Value != null)
                    {
                        // The capsule type must agree with the fiscal state. Errors are merged
                        // into the validation result rather than thrown.
                        e.BusinessResult.Merge(CapsuleRules.ControlerEtatFiscalCapsule(brCapsule.Value.TypeDeCapsule, e.EntityView.UpdatingEntity.Produit.EtatFiscalId));

                            // Neutral capsules skip the container check. Other capsule types must
                            // fit the container in use.
                            if (e.EntityView.Produit.CondiUtilise != null && brCapsule.Value.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Neutre)
                            {
                                e.BusinessResult.Merge(CapsuleRules.ControlerTypeConditionnementCapsule(brCapsule.Value, e.EntityView.Produit.CondiUtilise));
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Sur le changement de produit, on change le lot et la property EstNonCommercialisable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // This is reset first, so a new product starts saleable unless its lot proves
            // otherwise.
            this.EstNonCommercialisable = false;

            if (this.Produit != null)
            {
                // Si le lot n'est pas renseigné
                if (this.Produit.LotId.IsNullOrEmpty())
                {
                    // Si le lot ne devrait pas etre vide, on charge un lot par défaut
                    if (this.Produit.VinAlc != null && this.Produit.VinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Obligatoire)
                    {
                        this.DonnerLotParDefaut(e.EntityView);
                    }
                }
                else
                {
                    BusinessResult<Lot> brLot = Module.InstanceFor<LotUIService>().DonnerElement(this.Produit.LotId.Value);

                    if (CheckBusinessResult(brLot) && brLot.Value != null)
                    {
                        // Only a non-saleable lot changes anything here. Saleable and mixed lots
                        // keep the false set above.
                        if (brLot.Value.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable)
                        {
                            this.EstNonCommercialisable = true;
                            e.EntityView.LotId = brLot.Value.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut d'une nouvelle ligne.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReintegrationDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            // Each new line gets its own Id and an empty produit, so Produit is never null on a
            // freshly created line.
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Produit = new StockProduit();
        }

        /// <summary>
        /// Donne un Lot par défaut dans le cas commercialisation des produits VinAlcool.
        /// </summary>
        /// <param name="stockProduit"></param>
        private void DonnerLotParDefaut(StockProduitView stockProduit)
        {
            if (stockProduit.Produit != null && stockProduit.CondiUtilise != null)
            {
                INAOAppellation inaoAppellationCourant = this.DonnerINAOAppellationCourant(stockProduit.VinAlc);

                // A default lot is looked for only in the Champagne RCA context, which also takes
                // into account whether either cellar-register module is active.
                BusinessResult<bool> brEstChampagneRca = ProduitRules.EstProduitContexteChampagneRCA(stockProduit.Produit, stockProduit.VinAlc, inaoAppellationCourant, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif,                                                            stockProduit.CondiUtilise);
                if (base.CheckBusinessResult(brEstChampagneRca) && brEstChampagneRca.Value)
                {
                    BusinessResult<Lot> brLot = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(this.EstNonCommercialisable, stockProduit.Produit.Id, stockProduit.CondiUtilise.Id, stockProduit.Module);

                    if (base.CheckBusinessResult(brLot))
                    {
                        // The lot is written only when it differs from the default, and the
                        // produit is put into edit mode first. An unchanged lot therefore raises
                        // no change events and does not start an edit.
                        if (!GuidHelper.IsEqual(stockProduit.LotId, brLot.Value != null ? brLot.Value.Id : (Guid?)null))
                        {
                            ((OwnedEditableObjectBase)stockProduit).BeginEdit();
                            // A null lot value clears the lot. The default may legitimately be "no
                            // lot".
                            stockProduit.LotId = brLot.Value != null ? brLot.Value.Id : (Guid?)null;
                        }
                    }
                }
            }
        }

        private INAOAppellation DonnerINAOAppellationCourant(VinAlc vinAlc)
        {
            // Starting from an empty result means this returns null when there is no product or no
            // appellation id.
            BusinessResult<INAOAppellation> brInaoAppellation = new BusinessResult<INAOAppellation>();

            if (vinAlc != null)
            {
                    if (vinAlc.InaoAppelationId.HasValue)
                    {
                        brInaoAppellation = this.Module.InstanceFor<INAOAppellationUIService>().DonnerElement(vinAlc.InaoAppelationId.Value);
                    }
                }

            this.CheckBusinessResult(brInaoAppellation);

            return brInaoAppellation.Value;
        }

        /// <summary>
        /// Sur le changement de l'état fiscal liée au CapsuleId du produit si elle est présente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            // Si ByUser & qu'on est dans le cas de saisie de réintégration des caves
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser && this.Module != null && this.Produit != null && !this.Produit.CondiId.IsNullOrEmpty())
            {
                // On récupère le conditionnement associé grâce à la property CondiId du produit correspondant à la recherche
                BusinessResult<Conditionnement> brCondi = this.Module.InstanceFor<ConditionnementUIService>().DonnerElement(this.Produit.CondiId);

                if (this.CheckBusinessResult(brCondi) && brCondi.Value != null)
                {
                    // Si le conditionnement existe
                    BusinessResult brRechercheCapsule;
                    // Recherche de la liste des capsules correspondant au contenance du conditionnement
                    IEnumerable<Capsule> lstCapsule = this.Module.InstanceFor<CapsuleUIService>().DonnerListeFiltree(brCondi.Value.Volume, String.Empty, out brRechercheCapsule);
                    List<Capsule> lstCapsuleFiltree = new List<Capsule>();

                    // Tri selon l'état fiscal sélectionné
                    if (e.CurrentValue == ParametreCst.EtatFiscalLogeCode.SousCRD)
                    {
                        // Under CRD, manual, automatic and active capsules all qualify, but their
                        // BIB flag must match the container's. Any fiscal state other than SousCRD
                        // or Neutre leaves the list empty, so the capsule is cleared.
                        lstCapsuleFiltree = lstCapsule.Where(c => (c.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Manuelle || c.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Automatique || c.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Active) && c.EstBib == brCondi.Value.EstBib).ToList();
                    }
                    else if (e.CurrentValue == ParametreCst.EtatFiscalLogeCode.Neutre)
                    {
                        lstCapsuleFiltree = lstCapsule.Where(c => c.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Neutre).ToList();
                    }

                    // S'il n'y a qu'une seule capsule qui satisfait les conditions
                    if (lstCapsuleFiltree.Count == 1)
                    {
                        this.CapsuleId = lstCapsuleFiltree.First().Id;
                    }
                    else
                    {
                        // Dans le cas où il y aurait une erreur de recherche ou pas de résultat, le capsule Id est null
                        this.CapsuleId = null;
                    }
                }

                // Quand il n'y a pas de capsules trouvés ou que le CondiId est null
                if (e.CurrentValue != ParametreCst.EtatFiscalLogeCode.SousCRD)
                {
                    // Si EstCRDTiers est vrai, on le passe à false
                    if (this.EstCRDTiers.GetValueOrDefault())
                    {
                        this.EstCRDTiers = false;
                    }
                }
            }
        }

        /// <summary>
        /// 26064 - Mise à jour des détails de la capsule lors du changement de CapsuleId
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ReintegrationDetail, ReintegrationDetailView, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser)
            {
                // Edit mode is opened only once. Calling BeginEdit again while editing is avoided.
                if (!((OwnedEditableObjectBase)e.EntityView.Produit).IsEditing)
                {
                    ((OwnedEditableObjectBase)e.EntityView.Produit).BeginEdit();
                }

                if (!e.CurrentValue.IsNullOrEmpty())
                {
                    BusinessResult<Capsule> brCapsule = this.Module.InstanceFor<CapsuleUIService>().DonnerElement(e.CurrentValue.Value);
                    if (CheckBusinessResult(brCapsule) && brCapsule.Value != null)
                    {
                        // Capsule types not listed here leave the fiscal state as it was.
                        switch (brCapsule.Value.TypeDeCapsule)
                        {
                            case ParametreCst.TypeCapsuleEnum.Manuelle:
                            case ParametreCst.TypeCapsuleEnum.Automatique:
                            case ParametreCst.TypeCapsuleEnum.Active:
                                e.EntityView.Produit.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                                break;
                            case ParametreCst.TypeCapsuleEnum.Neutre:
                                e.EntityView.Produit.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Neutre;
                                break;
                        }
                    }
                    else
                    {
                        // When the capsule cannot be found or loaded, the fiscal state falls back
                        // to Aucun rather than keeping a stale value.
                        e.EntityView.Produit.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    }

                    // Suite à une remise en état des stocks sur un produit avec etatFiscal NonRenseigné
                    // le EstCRDTiers est à false dans la réintégration des caves
                    // avec cette modification, lors de l'ajout de produit, on passe la property EstCRDTiers en false.
                    if (this.EstCRDTiers.GetValueOrDefault())
                    {
                        e.EntityView.EstCRDTiers = false;
                    }
                }
                else
                {
                    // Clearing the capsule also resets the fiscal state to Aucun.
                    e.EntityView.Produit.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
            }
        }

        #endregion Evenements

        #region CalculVolumeAlc

        /// <summary>
        /// Calcule et retourne le volume d'alcool pur du produit
        /// </summary>
        /// <param name="quantiteUnitaireProduit">unité en produit</param>
        /// <param name="degreUnitaireProduit">degré</param>
        /// <returns>Volume d'alcool pur </returns>
        [DependOn("Quantite")]
        [DependOn("Produit.Degre")]
        [DependOn("Produit.CondiId")]
        public double VolumeAlcoolPur
        {
            get
            {
                // The result is computed from zero volume and zero degree unless the product has a
                // degree, a quantity, a stock unit and a container. Any missing piece passes zeros
                // to the calculation.
                double degreUnitaireProduit = 0;
                decimal quantiteUnitaireProduit = new decimal();
                if (this.Produit != null)
                {
                    // Si le produit a un degré
                    if (this.Produit.Degre.HasValue)
                    {
                        // Si  il y a une QTY car le calcul du volmue se fait orituellement grâce à la quantité
                        if (this.Quantite.HasValue)
                        {
                            degreUnitaireProduit = this.Produit.Degre.Value;

                            // dans le cas ou le produit possede une unité de vente
                            if (!this.Produit.UniteStockId.IsNullOrEmpty() && this.Produit.CondiUtilise != null)
                            {
                                // Si la quantité est en CONDI  on converti en quantité CARTON
                                BusinessResult brConvQteColis;
                                // The stock quantity is converted to a volume using the
                                // container's volume and code. Conversion errors are reported but
                                // do not stop the calculation.
                                quantiteUnitaireProduit = StockRules.ConvQtStockVersVolume(this.Quantite.Value, this.Produit.UniteStockId,
                                                                                           this.Produit.CondiUtilise != null ? this.Produit.CondiUtilise.Volume : 0,
                                                                                           this.Produit.CondiUtilise != null ? this.Produit.CondiUtilise.Code : null,
                                                                                           0d,
                                                                                           null,
                                                                                           out brConvQteColis);

                                this.CheckBusinessResult(brConvQteColis);
                            }
                        }
                    }
                }
                // On utilise la méthode statique de VinAlcRules comme à la réception (double comprend les d. apres la virgule, decimal uniquement jusqu'au 4-5 après la virgule)
                return VinAlcRules.CalculerVolumeEnAlcoolPur((double)quantiteUnitaireProduit, degreUnitaireProduit);
            }
        }
        #endregion CalculVolumeAlc

        /// <summary>
        /// Donne le droit d'accès sur le champs degré d'accessibilité
        /// </summary>
        [DependOn("Produit.Id")]
        [DependOn("Produit.CondiId")]
        public Rights.RightType CelluleDegreAccessibilite
        {
            get
            {
                RightType result = RightType.Disabled;

                BusinessResult<ParamStock> br = this.Module.InstanceFor<ParamStockUIService>().DonnerElement();

                if (base.CheckBusinessResult(br) && br.Value != null)
                {
                    if (this.Produit?.CondiUtilise != null && !this.Produit.Id.IsNullOrEmpty())
                    {
                            // The degree is editable (Hidden) only for wines or spirits, and only
                            // when the container is not "Loge" or the stock settings allow
                            // automatic stock for cuvée containers. Missing settings, product or
                            // container leave it Disabled.
                            result = this.Produit.EstVinAlcool && this.Produit.CondiUtilise != null && (!this.Produit.CondiUtilise.Loge || br.Value.AutoStockVinCondiCuvee) ?
                                    RightType.Hidden : RightType.Disabled;
                    }
                }
                return result;
            }
        }
    }
}
