using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIRecherche;
using Lanlavik.GC.Common.UIRechercheFilterProperties;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.ComptaMat.UIRechercheFilterProperties.Parametre;
using Lanlavik.GC.ComptaMatRichClient.Parametre;
using Lanlavik.GC.ComptaMatRichClient.Parametre.Lookup;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionComRichClient.Produits;
using Lanlavik.GC.GestionComRichClient.Produits.Lookup;
using Lanlavik.GC.UIRechercheFilterProperties.Produits;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using TypeTitreMvtEnum = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum;
using TypeSaisieJustification = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSaisieJustification;
using TypeCapsuleEnum = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum;
using DetentionDroitCode = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente
{
    using Application = System.Windows.Application; // Lanlavik.Application would hide it otherwise
    public class RegistreCaveVenteView : EntityViewBase<RegistreCaveVente>, IRegistreCaveVenteDataProvider
    {
        #region Champs

        private bool _estTypeTitreMvtModifieParUI;

        #endregion Champs

        #region Descriptions de propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RegistreCaveVente, RegistreCaveVenteView> RegistreCaveVenteViewInstance =
            new EntityInstanceProperty<RegistreCaveVente, RegistreCaveVenteView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string> CommentaireProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid> DepotIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, DateTime?> DtProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, DateTime?>("Dt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, DateTime?> DtSystemeProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, DateTime?>("DtSysteme");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid?> EmplacementIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid?>("EmplacementId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid> IdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid> MvtComptaMatIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid>("MvtComptaMatId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid> MvtStockIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid>("MvtStockId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, int?> NrPieceProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, int?>("NrPiece");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string> NrTitreMvtProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string>("NrTitreMvt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid> SocieteIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, TypeTitreMvtEnum?> TypeTitreMvtIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, TypeTitreMvtEnum?>("TypeTitreMvtId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<RegistreCaveVente, RegistreCaveVenteView, RegistreCaveVenteDetail, RegistreCaveVenteDetailView> ListeVenteRegistreCaveDetailProperty =
            new EntityListProperty<RegistreCaveVente, RegistreCaveVenteView, RegistreCaveVenteDetail, RegistreCaveVenteDetailView>("ListeVenteRegistreCaveDetail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, MvtComptaMatNature?> MvtComptaMatNatureIdProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, MvtComptaMatNature?>("MvtComptaMatNatureId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string> ClientProperty =
            new EntityValueProperty<RegistreCaveVente, RegistreCaveVenteView, string>("Client");

        #endregion Descriptions de propriétés

        #region Static constructor

        static RegistreCaveVenteView()
        {
            CommentaireProperty.MaxLength = 255;
            NrTitreMvtProperty.MaxLength = 21;
            ClientProperty.MaxLength = CommonCst.TailleDonnees.COMMENTAIRETAILLE;

            MvtComptaMatNatureIdProperty.Changing +=
                MvtComptaMatNatureIdProperty_Changing;

            RegistreCaveVenteViewInstance.Validating += RegistreCaveVenteViewInstance_Validating;
        }

        #endregion Static constructor

        #region Constructeurs

        public RegistreCaveVenteView()
            : base()
        {
            MvtComptaMatNatureIdProperty.Changed += MvtComptaMatNatureIdProperty_Changed;
            TypeTitreMvtIdProperty.Changed += TypeTitreMvtIdProperty_Changed;

            ListeVenteRegistreCaveDetailProperty.PreviewAddItem += ListeVenteRegistreCaveDetailProperty_PreviewAddItem;
            ListeVenteRegistreCaveDetailProperty.DeleteItems += ListeVenteRegistreCaveDetailProperty_DeleteItems;

            RegistreCaveVenteDetailView.RegistreCaveVenteDetailViewInstance.Validating += RegistreCaveVenteDetailViewInstance_Validating;
            RegistreCaveVenteDetailView.RegistreCaveVenteDetailViewInstance.SetDefaultValues += RegistreCaveVenteDetailViewInstance_SetDefaultValues;
            RegistreCaveVenteDetailView.QuantiteProperty.Changed += QuantiteProperty_Changed;

            StockProduitView.IdProperty.Changing += IdProperty_Changing;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;
            StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += LookupProduit_Initialize;

            JustificationEnumLookupModule.LookupEvents[MvtComptaMatNatureIdProperty].Initialize += LookupJustification_Initialize;
            ConditionnementLookupModule.LookupEvents[StockProduitView.CondiIdProperty].Initialize += LookupConditionnement_Initialize;
        }
        #endregion Constructeurs

        #region Événements

        /// <summary>
        /// La description de propriété Changing de l'Id du produit de stock.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void IdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.BusinessResult.Merge(RegistreCaveVenteRules.ControlerStockProduit(e.ProposedValue, this));
            }
        }

        /// <summary>
        /// Initialiser Lookup Produit
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void LookupProduit_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            if (ListeVenteRegistreCaveDetail.CurrentItem != null
                && !ListeVenteRegistreCaveDetail.CurrentItem.DepotId.IsNullOrEmpty())
            {
                e.Params.DepotId = ListeVenteRegistreCaveDetail.CurrentItem.DepotId;
            }
            if (ListeVenteRegistreCaveDetail.CurrentItem != null
                && !ListeVenteRegistreCaveDetail.CurrentItem.SocieteId.IsNullOrEmpty())
            {
                e.Params.SocieteId = ListeVenteRegistreCaveDetail.CurrentItem.SocieteId;
            }

            e.Params.ContenantLogeVrac = ProduitListeCst.ContenantLogeVrac.Indifferent;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Commercial;
        }

        /// <summary>
        /// Initialiser Lookup Justification.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void LookupJustification_Initialize(object sender, InitializeLookupModuleEventArgs<JustificationLookupFilter> e)
        {
            e.Params.TypeSaisie = TypeSaisieJustification.Specifique;
        }

        /// <summary>
        /// Initialiser Lookup Conditionnement.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void LookupConditionnement_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
        {
            #region Activation du filtre liée à MvtComptaMatNatureId
            
            var mvtComptaMatNatureId = MvtComptaMatNatureId;

            if (mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceConsommationInterne
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceOutil
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceEditionTalonsPlombsCheques
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceSortieAvecAvoir
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceConsommationInterneSansEtiquetteTracabilite
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceOutilSansEtiquetteTracabilite
                || mvtComptaMatNatureId == MvtComptaMatNature.CRDFranceEditionTalonsPlombsChequesSansEtiquetteTracabilite)
            {
                e.Params.EstLoge = true;
                e.Params.EstNonLoge = false;
            }
            else if (mvtComptaMatNatureId == MvtComptaMatNature.RegistreCaveMagasinDiffere)
            {
                e.Params.EstLoge = false;
                e.Params.EstNonLoge = true;
            }
            #endregion Activation du filtre liée à MvtComptaMatNatureId
        }

        private static void RegistreCaveVenteViewInstance_Validating(object sender,
            EntityInstancePropertyValidatingEventArgs<RegistreCaveVente, RegistreCaveVenteView> e)
        {
            e.BusinessResult.Merge(RegistreCaveVenteRules.ControlerRegistreCaveVente(e.EntityView.UpdatingEntity));
        }

        private void RegistreCaveVenteDetailViewInstance_Validating(object sender,
            EntityInstancePropertyValidatingEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView> e)
        {
            var dataResult = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement();
            e.BusinessResult.Merge(dataResult);

            if (e.BusinessResult.IsSuccess && !e.EntityView.ProduitDetail.UpdatingEntity.LotId.IsNullOrEmpty())
            {
                BusinessResult resultatLot;
                var updatingEntity = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.ProduitDetail.UpdatingEntity.LotId.Value, out resultatLot);
                e.BusinessResult.Merge(resultatLot);

                if (e.BusinessResult.IsSuccess)
                {
                    var typeCommercialisationLot = updatingEntity.TypeCommercialisation;

                    if ((e.EntityView.EstNonCommercialisable == false && typeCommercialisationLot == StockCst.TypeCommercialisation.NonCommercialisable)
                        || (e.EntityView.EstNonCommercialisable == true && typeCommercialisationLot == StockCst.TypeCommercialisation.Commercialisable))
                    {
                        e.BusinessResult.AddError(() => e.EntityView.EstNonCommercialisable, BusinessErrorKindsGestionCom.RegistreCaveVente.TypeCommercialisationLotCorrespondance, BusinessErrorResGestionCom.RegistreCaveVente.TypeCommercialisationLotCorrespondance);
                    }
                }
            }

            if (e.BusinessResult.IsSuccess)
            {
                e.BusinessResult.Merge(RegistreCaveVenteRules.ControlerRegistreCaveVenteDetail(e.EntityView.UpdatingEntity, MvtComptaMatNatureId));
            }
            if (!e.EntityView.UpdatingEntity.CapsuleId.IsNullOrEmpty())
            {
                e.BusinessResult.Merge(CapsuleRules.ControlerEtatFiscalCapsule(e.EntityView.CapsuleUtilise.TypeDeCapsule, e.EntityView.UpdatingEntity.ProduitDetail.EtatFiscalId));
            }
        }

        private static void MvtComptaMatNatureIdProperty_Changing(object sender,
            UpdatablePropertyChangingEventArgs<RegistreCaveVente, RegistreCaveVenteView, MvtComptaMatNature?> e)
        {
            if (e.EntityView.ListeVenteRegistreCaveDetail != null && !e.EntityView.ListeVenteRegistreCaveDetail.IsEmpty)
            {
                var businessResult = new BusinessResult();
                businessResult.AddError(BusinessErrorKindsGestionCom.RegistreCaveVente.JustificationNonModifiable, BusinessErrorResGestionCom.RegistreCaveVente.JustificationNonModifiable);
                e.BusinessResult.Merge(businessResult);
            }
        }

        private void MvtComptaMatNatureIdProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs<RegistreCaveVente, RegistreCaveVenteView, MvtComptaMatNature?> e)
        {
            _estTypeTitreMvtModifieParUI = false;

            DeterminerTypeTitreMvt();
        }

        private void TypeTitreMvtIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RegistreCaveVente, RegistreCaveVenteView, TypeTitreMvtEnum?> e)
        {
            _estTypeTitreMvtModifieParUI = e.PropertyChangeTrigger == PropertyChangeTrigger.UIChange;
        }

        /// <summary>
        /// La description de propriété Changed de la Quantite.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void QuantiteProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, decimal?> e)
        {
            DeterminerTypeTitreMvt();
        }

        /// <summary>
        /// Événement sur le changement de propriété IdProperty
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (MvtComptaMatRules.EstMvtComptaMatNatureCRD(MvtComptaMatNatureId.Value))
            {
                //Déterminer la capsule
                DeterminerCapsule(e.EntityView.DetentionDroitId, e.EntityView.Entity, e.EntityView.VinAlcUtilise, e.EntityView.CondiUtilise);
            }
            else
            {
                if (String.IsNullOrEmpty(e.EntityView.DetentionDroitId))
                {
                    e.EntityView.DetentionDroitId = DetentionDroitCode.Suspendu;
                }
            }
        }

        /// <summary>
        /// La description de propriété Changed du CondiId.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (MvtComptaMatRules.EstMvtComptaMatNatureCRD(MvtComptaMatNatureId.Value))
            {
                DeterminerCapsule(e.EntityView.DetentionDroitId, e.EntityView.Entity, e.EntityView.VinAlcUtilise, e.EntityView.CondiUtilise);
            }
        }

        /// <summary>
        /// Événement avant l'ajout de LigneMouvement.
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void ListeVenteRegistreCaveDetailProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<RegistreCaveVenteDetailView> e)
        {
            if (!MvtComptaMatNatureId.HasValue)
            {
                e.Handled = true;
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.RegistreCaveVente.LigneSansJustificationImpossible), MessageBoxButton.OK);
                    }), System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }

        /// <summary>
        /// événement après la suppression des ligne mouvements
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void ListeVenteRegistreCaveDetailProperty_DeleteItems(object sender,
            DeleteItemsEventArgs<RegistreCaveVenteDetailView> e)
        {
            DeterminerTypeTitreMvt();
        }

        /// <summary>
        /// La description d'instance: SetDefaultValues
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les données de l'événement.</param>
        private void RegistreCaveVenteDetailViewInstance_SetDefaultValues(object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView> e)
        {
            BusinessResult res;
            var listeCapsule = Module.InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription).DonnerListeParType(TypeCapsuleEnum.CapsuleFranco, out res);
            if (CheckBusinessResult(res))
            {
                RegistreCaveVenteRules.InitialiserRegistreCaveVenteDetail(e.NewEntity, UpdatingEntity, listeCapsule);
            }
        }

        #endregion Evènements

        #region Propriétés requérantes

        /// <summary>
        /// Donner le type de droit d'accès de la propriété CapsuleUtilise.SerieLotCapsule
        /// </summary>
        /// <value>Les valeurs possibles sont : NoAccess, ReadOnly ou ReadWrite.</value>
        [DependOn("MvtComptaMatNatureId")]
        public RightType CapsuleRightType
        {
            get
            {
                var soucheCapsule =  RightType.ReadOnly;

                if (MvtComptaMatNatureId.HasValue)
                {
                    switch (MvtComptaMatNatureId.Value)
                    {
                        case MvtComptaMatNature.CRDFranceConsommationInterne:
                        case MvtComptaMatNature.CRDFranceSortieAvecAvoir:
                        case MvtComptaMatNature.CRDFranceOutilSansEtiquetteTracabilite:
                        case MvtComptaMatNature.CRDFranceEditionTalonsPlombsCheques:
                        case MvtComptaMatNature.CRDFranceEditionTalonsPlombsChequesSansEtiquetteTracabilite:
                            {
                                soucheCapsule = RightType.ReadWrite;
                                break;
                            }
                    }
                }

                return soucheCapsule;
            }
        }

        #endregion Propriétés requérantes

        #region Proprietes calculées

        /// <summary>
        /// Déterminer la capsule utilisée à partir du produit créé.
        /// </summary>
        /// <param name="detentionDroitId">La detention droit.</param>
        /// <param name="stockProduit">Le produit où l'on cherche la capsule.</param>
        /// <param name="vinAlcUtilise">Le vinAlc dont la capsule doit correspondre.</param>
        /// <param name="condiUtilise">Le condi dont la capsule doit correspondre.</param>
        private void DeterminerCapsule(String detentionDroitId, StockProduit stockProduit,
            VinAlc vinAlcUtilise, Conditionnement condiUtilise)
        {
            if (String.Equals(detentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                CapsuleListeFilter filtres = new CapsuleListeFilter();
                RegistreCaveVenteRules.DeterminerCapsuleListeFilter(filtres, stockProduit, vinAlcUtilise, condiUtilise);
                var listeCapsule = Module.InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription).DonnerListeCapsuleFiltrees(filtres);
                if (CheckBusinessResult(listeCapsule) && listeCapsule.Value.IsNotNullOrEmpty()
                    && listeCapsule.Value.HasExactly(1))
                {
                    ListeVenteRegistreCaveDetail.CurrentItem.CapsuleId = listeCapsule.Value.First().Id;
                }
            }
        }

        private void DeterminerTypeTitreMvt()
        {
            if (_estTypeTitreMvtModifieParUI)
            {
                return;
            }

            if (MvtComptaMatNatureId.HasValue && IsEditing)
            {
                if (MvtComptaMatNatureId.Value == MvtComptaMatNature.CRDFranceOutil)
                {
                    var dicoCategPdtImposableCodeVolumes = CompleterCategImposableEtVolumesVenteFranceSansCRD();

                    TypeTitreMvtId = TitreMouvementRules.DonnerTypeTitreMvtPourJustification(MvtComptaMatNatureId.Value, dicoCategPdtImposableCodeVolumes);
                }
            }
        }

        /// <summary>
        /// Déterminer le dictionnaire des volumes par catégorie de produit imposable.
        /// </summary>
        /// <returns>Le dictionnaire des volumes par catégorie de produit imposable pour les ventes france hors CRD.</returns>
        private Dictionary<String, decimal> CompleterCategImposableEtVolumesVenteFranceSansCRD()
        {
            var dicoCategPdtImposableCodeVolumes = new Dictionary<String, decimal>();

            foreach (var ligne in ListeVenteRegistreCaveDetail)
            {
                if (ligne.ProduitDetail != null && ligne.ProduitDetail.FamArt != null && !ligne.ProduitDetail.FamArt.VinAlcId.IsNullOrEmpty())
                {
                    var vinAlc = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(ligne.ProduitDetail.FamArt.VinAlcId);
                    if (!CheckBusinessResult(vinAlc))
                    {
                        return dicoCategPdtImposableCodeVolumes;
                    }
                    if (vinAlc.Value != null && vinAlc.Value.DroitsTaxes != null)
                    {
                        CompleterCategImposablesAvecDroitsTaxesEtVolume(dicoCategPdtImposableCodeVolumes, ligne.Volume, vinAlc.Value);
                    }
                }
            }

            return dicoCategPdtImposableCodeVolumes;
        }

        /// <summary>
        /// Compléter les catégorie de produits imposables associés à leurs volumes
        /// à partir des droits taxes din la périodicité active.
        /// </summary>
        /// <param name="dicoCategPdtImposableCodeVolumes">Le dictionnaire des volumes par catégorie de produit imposable.</param>
        /// <param name="volume">Le volume d'un produit.</param>
        /// <param name="vinAlc">Le VinAlc contenant les droits taxes associés au produit.</param>
        private static void CompleterCategImposablesAvecDroitsTaxesEtVolume(
            Dictionary<String, decimal> dicoCategPdtImposableCodeVolumes, decimal volume, VinAlc vinAlc)
        {
            foreach (var droitsTaxesDouane in vinAlc.DroitsTaxes)
            {
                var dateTravail = InfosDossierUIContext.DefaultContext.DateTravail;
                if ((!droitsTaxesDouane.Dt.HasValue || DateHelper.IsGreaterThanOrEqualTo(droitsTaxesDouane.Dt, dateTravail))
                    //S'assurer que le droit est valide à la date de travail
                    )
                {
                    if (dicoCategPdtImposableCodeVolumes.ContainsKey(droitsTaxesDouane.CategPdtImposableId))
                    {
                        dicoCategPdtImposableCodeVolumes[droitsTaxesDouane.CategPdtImposableId] += volume;
                    }
                    else
                    {
                        dicoCategPdtImposableCodeVolumes.Add(droitsTaxesDouane.CategPdtImposableId, volume);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Donner le type de droit d'accès de la propriété TypeTitreMvtId
        /// </summary>
        /// <value>Les valeurs possibles sont : NoAccess, ReadOnly ou ReadWrite.</value>
        [DependOn("MvtComptaMatNatureId")]
        public RightType TypeTitreMvtRightType
        {
            get { return (!MvtComptaMatNatureId.HasValue || !RegistreCaveVenteRules.EstModifiableTypeTitreMvt(MvtComptaMatNatureId.Value)).ReadOnlyToRightType(); }
        }

        /// <summary>
        /// Donner un produit
        /// </summary>
        /// <param name="id">les elements à chercher</param>
        /// <returns>le produit</returns>
        public BusinessResult<Produit> DonnerProduit(Guid id)
        {
            return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(id);
        }

        /// <summary>
        /// Donner une famille d'article
        /// </summary>
        /// <param name="id">les elements à chercher</param>
        /// <returns>le famille d'article</returns>
        public BusinessResult<FamArt> DonnerFamilleArticle(Guid id)
        {
            return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(id);
        }

        /// <summary>
        /// Donner un VinAlc par son id.
        /// </summary>
        /// <param name="id">L'id du VinAlc.</param>
        /// <returns>le vinAlc.</returns>
        public BusinessResult<VinAlc> DonnerVinAlc(Guid id)
        {
            return Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(id);
        }

        /// <summary>
        /// Déterminer si la vente de l'alcool fort est possible car :
        /// - la tenu en gestion du registre de cave est active
        /// - la nature de mvt est différente de registre de cave de magasin
        /// </summary>
        /// <returns>-true si la vente de l'alcool fort est possible(validations faïte)</returns>
        public bool EstVentePossibleAlcoolFort()
        {
            return MvtComptaMatNatureId != MvtComptaMatNature.RegistreCaveMagasinDiffere && InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
        }
        #endregion Proprietes calculées

        #region Propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return GetValue<string>(CommentaireProperty); }
            set { SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue<Guid>(DepotIdProperty); }
            set { SetValue<Guid>(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return GetValue<DateTime?>(DtProperty); }
            set { SetValue<DateTime?>(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return GetValue<DateTime?>(DtSystemeProperty); }
            set { SetValue<DateTime?>(DtSystemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return GetValue<Guid?>(EmplacementIdProperty); }
            set { SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtComptaMatId
        {
            get { return GetValue<Guid>(MvtComptaMatIdProperty); }
            set { SetValue<Guid>(MvtComptaMatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return GetValue<Guid>(MvtStockIdProperty); }
            set { SetValue<Guid>(MvtStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return GetValue<int?>(NrPieceProperty); }
            set { SetValue<int?>(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTitreMvt
        {
            get { return GetValue<string>(NrTitreMvtProperty); }
            set { SetValue<string>(NrTitreMvtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue<Guid>(SocieteIdProperty); }
            set { SetValue<Guid>(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTitreMvtEnum? TypeTitreMvtId
        {
            get { return GetValue<TypeTitreMvtEnum?>(TypeTitreMvtIdProperty); }
            set { SetValue<TypeTitreMvtEnum?>(TypeTitreMvtIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<RegistreCaveVenteDetailView> ListeVenteRegistreCaveDetail
        {
            get { return GetValue<ListView<RegistreCaveVenteDetailView>>(ListeVenteRegistreCaveDetailProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MvtComptaMatNature? MvtComptaMatNatureId
        {
            get { return GetValue<MvtComptaMatNature?>(MvtComptaMatNatureIdProperty); }
            set { SetValue<MvtComptaMatNature?>(MvtComptaMatNatureIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Client
        {
            get { return GetValue<string>(ClientProperty); }
            set { SetValue<string>(ClientProperty, value); }
        }

        #endregion Propriétés
    }
}
