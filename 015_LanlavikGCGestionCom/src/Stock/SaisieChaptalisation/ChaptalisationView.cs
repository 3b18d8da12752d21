using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stocks;
using Lanlavik.Windows.DataEntry;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.UIExtensions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Windows.Helpers.Data;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock.SaisieChaptalisation
{
    /// <summary>
    /// Vue des chaptalisations.
    /// La vue représente un mouvement de stock de type chaptalisation.
    /// </summary>
    public class ChaptalisationView : EntityViewBase<Chaptalisation>
    {
        #region Champs

        /// <summary>
        /// Flag qui indique que l'écran est initialisé
        /// </summary>
        private Boolean _estInitialiser;

        /// <summary>
        /// Type de chaptalisation. Alcool ou sucre.
        /// </summary>
        public static readonly EntityViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, TypeAdditionEnum> TypeAdditionProperty =
            new ViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, TypeAdditionEnum>("TypeAddition");

        /// <summary>
        /// Produit de la chaptalisation.
        /// </summary>
        public static readonly EntityViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, EntityKey> ProduitKeyProperty =
            new ViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, EntityKey>("ProduitKey", null, ViewPropertyOptions.Input);

        /// <summary>
        /// Heure de la chaptalisation en minutes.
        /// </summary>
        public static readonly EntityViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, Double?> HeureProperty =
            new ViewBase<Chaptalisation>.ViewValueProperty<ChaptalisationView, Double?>("Heure", ViewPropertyOptions.Input);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Chaptalisation, ChaptalisationView> ChaptalisationViewInstance =
            new EntityInstanceProperty<Chaptalisation, ChaptalisationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, ERPApplicationEnum> AppliOrigineSaisieProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, ERPApplicationEnum>("AppliOrigineSaisie");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, String> CommentaireProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, String>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> ContenantApresChaptaIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("ContenantApresChaptaId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> ContenantAvantChaptaIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("ContenantAvantChaptaId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> DepotIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, DateTime?> DtProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, DateTime?>("Dt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, DateTime?> DtSystemeProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, DateTime?>("DtSysteme");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> IdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid?> LotIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid?>("LotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid?> MillesimeIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid?>("MillesimeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> MvtComptaMatIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("MvtComptaMatId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> MvtStockIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("MvtStockId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, String> MvtStockNatureIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, String>("MvtStockNatureId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Int32?> NrPieceProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Int32?>("NrPiece");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> ProduitIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("ProduitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> QuantiteProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("Quantite");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> SocieteIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> TavApresChaptaProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("TavApresChapta");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> TavAvantChaptaProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("TavAvantChapta");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> TeneurEnSucreProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("TeneurEnSucre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> VolumeGenereFonteSucreProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("VolumeGenereFonteSucre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Guid> ProduitManipuleIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Guid>("ProduitManipuleId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> VolumeAvantChaptaProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("VolumeAvantChapta");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?> VolumeApresChaptaProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, Decimal?>("VolumeApresChapta");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Chaptalisation, ChaptalisationView, String> ProduitReferenceChaptalisationIdProperty =
            new EntityValueProperty<Chaptalisation, ChaptalisationView, String>("ProduitReferenceChaptalisationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Chaptalisation, ChaptalisationView, ChaptalisationDetail, ChaptalisationDetailView> ListeChaptalisationDetailProperty =
            new EntityListProperty<Chaptalisation, ChaptalisationView, ChaptalisationDetail, ChaptalisationDetailView>("ListeChaptalisationDetail");
        #endregion Champs

        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ChaptalisationView()
        {
            ChaptalisationViewInstance.Validating += ChaptalisationViewInstance_Validating;
            ChaptalisationViewInstance.SetDefaultValues += ChaptalisationViewInstance_SetDefaultValues;
            ChaptalisationViewInstance.Initialized += ChaptalisationViewInstance_Initialized;
            TeneurEnSucreProperty.Changed += TeneurEnSucreProperty_Changed;
            TeneurEnSucreProperty.Changing += TeneurEnSucreProperty_Changing;
            VolumeGenereFonteSucreProperty.Changing += VolumeGenereFonteSucreProperty_Changing;
            VolumeGenereFonteSucreProperty.Changed += VolumeGenereFonteSucreProperty_Changed;
            HeureProperty.Changing += HeureProperty_Changing;
            VolumeAvantChaptaProperty.Changing += VolumeAvantChaptaProperty_Changing;
            VolumeAvantChaptaProperty.Changed += VolumeAvantChaptaProperty_Changed;
            VolumeApresChaptaProperty.Changing += VolumeApresChaptaProperty_Changing;
            TavAvantChaptaProperty.Changing += TavAvantChaptaProperty_Changing;
            TavAvantChaptaProperty.Changed += TavAvantChaptaProperty_Changed;
            TavApresChaptaProperty.Changing += TavApresChaptaProperty_Changing;
            TavApresChaptaProperty.Changed += TavApresChaptaProperty_Changed;
            DtProperty.Changed += DtProperty_Changed;
            ContenantAvantChaptaIdProperty.Changed += ContenantAvantChaptaIdProperty_Changed;
            ExternalLookupModule<LotInteropLookupModule, Lot, Guid, LotListeFilter>.LookupEvents[ChaptalisationDetailView.LotIdProperty].Initialize += LotLookup_Initialize;
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[ProduitKeyProperty].Initialize += ChaptalisationView_ProduitKeyInitialize;
            ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
            ChaptalisationDetailView.QuantiteProperty.Changed += QuantiteProperty_Changed;
            ChaptalisationDetailView.ChaptalisationDetailViewInstance.SetDefaultValues += ChaptalisationDetailViewInstance_SetDefaultValues;
            TypeAdditionProperty.Changed += TypeAdditionProperty_Changed;
            ListeChaptalisationDetailProperty.AddItem += ListeChaptalisationDetailProperty_AddItem;
            ListeChaptalisationDetailProperty.DeleteItems += ListeChaptalisationDetailProperty_DeleteItems;
            UILookupModuleBase<ProduitReferenceChaptalisationLookupModule, ProduitReferenceChaptalisation, EntityViewBase<ProduitReferenceChaptalisation>, String, ProduitReferenceChaptalisationLookupFilter, EntityViewBase<ProduitReferenceChaptalisationLookupFilter>>.LookupEvents[ProduitReferenceChaptalisationIdProperty].Initialize += ChaptalisationView_ProduitReferenceChaptalisationIdInitialize;
            ExternalLookupModule<LotInteropLookupModule, Lot, Guid, LotListeFilter>.LookupEvents[LotIdProperty].Initialize += ChaptalisationView_InitializeLookupLot;
            UILookupModuleBase<ProduitVracLookupModule, FamArtListe, EntityViewBase<FamArtListe>, Guid, ProduitVracLookupParams, EntityViewBase<ProduitVracLookupParams>>.LookupEvents[ProduitManipuleIdProperty].Initialize += ChaptalisationView_InitializeLookupProduitManipule;
        }

        /// <summary>
        /// Initialisation du statique.
        /// </summary>
        static ChaptalisationView()
        {
            VolumeGenereFonteSucreProperty.FixedDecimal = true;
            VolumeGenereFonteSucreProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            //seulement 4 chiffres aprés la virgules
            VolumeGenereFonteSucreProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            VolumeGenereFonteSucreProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            VolumeGenereFonteSucreProperty.FilterCharMode = default(Windows.Controls.FilterCharMode);
        }

        #endregion Constructeurs

        #region Events
        #region ChaptalisationViewInstance

        /// <summary>
        /// Initialise la vue après appel du constructeur.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<Chaptalisation, ChaptalisationView> e)
        {
            //déclarations
            ChaptalisationView chaptalisationView;

            //initialise le produit key
            if (!e.EntityView.ProduitId.IsNullOrEmpty())
            {
                ProduitListe produit = new ProduitListe();
                produit.Id = e.EntityView.ProduitId;
                e.EntityView.ProduitKey = EntityKey.Create(produit);
            }
            chaptalisationView = e.EntityView;
            chaptalisationView.Heure = e.EntityView.Dt != null && !e.EntityView.IsAdding ? e.EntityView.Dt.Value.TimeOfDay.TotalMinutes : new Double?();
            if (!e.EntityView.ProduitId.IsNullOrEmpty())
            {
                ProduitUIService produitUIService = Module.InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription);
                BusinessResult<Produit> busRes = produitUIService.DonnerElement(e.EntityView.ProduitId);
                // Le Type de chaptalisation est déduit du contenu.
                if (CheckBusinessResult(busRes) && busRes.Value != null)
                {
                    ProduitAdditionnelUIService produitAdditionnelUIService = Module.InstanceFor<ProduitAdditionnelUIService>(UIAncServiceCacheBase<ProduitAdditionnelUIService, Guid, PdtAdditionnel>.DefaultDescription);
                    BusinessResult<PdtAdditionnel> busRes1 = produitAdditionnelUIService.DonnerElement(busRes.Value.Id);
                    if (CheckBusinessResult(busRes1))
                    {
                        if ((String.Equals(busRes.Value.Code, ProduitCst.CodeProduitCst.MCR, StringComparison.Ordinal)) || ((busRes1.Value != null) && (busRes1.Value.TypePdtAdditionnel == TypePdtAdditionnelEnum.LiqueurMiseEnContact)))
                        {
                            TypeAddition = TypeAdditionEnum.AddAlcool;
                        }
                        else if ((String.Equals(busRes.Value.Code, ProduitCst.CodeProduitCst.SUCRE, StringComparison.Ordinal)) || ((busRes1.Value != null) && (busRes1.Value.TypePdtAdditionnel == TypePdtAdditionnelEnum.FonteSucre)))
                        {
                            TypeAddition = TypeAdditionEnum.AddSucre;
                        }
                        else
                        {
                            TypeAddition = TypeAdditionEnum.Inconnue;
                        }
                    }
                }
            }
            else
            {
                //Le type de chaptalisation est en fonction du dernier type d'addition utilisé
                TypeAddition = DonnerDernierTypeAdditionUtilise();
            }

            //On definit la teneur et le volume de fonte en fonction du type d'addition
            DefinirTeneurEnSucreOuVolumeGenereFonteSucre(e.EntityView);

            //initialise le chargement des produits par defaut
            _estInitialiser = true;
            ChargerProduitChaptaParDefaut();
        }

        /// <summary>
        /// Définie la Teneur en sucre ou le volume de fonte sucre en fonction du type d'addition.
        /// </summary>
        /// <param name="chaptalisationView">la view courante</param>
        private void DefinirTeneurEnSucreOuVolumeGenereFonteSucre(ChaptalisationView chaptalisationView)
        {
            if (TypeAddition == TypeAdditionEnum.AddSucre)
            {
                if ((chaptalisationView.VolumeAvantChapta != null) &&
                (chaptalisationView.Quantite != null) &&
                (chaptalisationView.VolumeApresChapta != null))
                {
                    SetValueWithoutEdit(VolumeGenereFonteSucreProperty,
                         (Decimal?)ChaptalisationRules.DonnerVolumeGenereParFonteKiloSucre(chaptalisationView.VolumeAvantChapta.Value, chaptalisationView.Quantite.Value, chaptalisationView.VolumeApresChapta.Value));
                }
            }
            else if ((chaptalisationView.TavAvantChapta != null) &&
                (chaptalisationView.Quantite != null) &&
                (chaptalisationView.TavApresChapta != null) &&
                (chaptalisationView.VolumeAvantChapta != null))
            {
                //On Calcul la Teneur En Sucre
                SetValueWithoutEdit(TeneurEnSucreProperty,
                    (Decimal?)ChaptalisationRules.DonnerTeneurEnSucre(chaptalisationView.TavAvantChapta.Value, chaptalisationView.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), VolumeAvantChapta.Value, chaptalisationView.Quantite.Value));
            }
        }

        /// <summary>
        /// Evénement permettant d'initialiser les valeurs par défaut.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Chaptalisation, ChaptalisationView> e)
        {
            //déclarations
            BusinessResult<DepotSociete> busResDepotEnt;
            DepotSocieteUIService depotSocieteUIService;
            BusinessResult<IEnumerable<ProduitReferenceChaptalisation>> busResProduitReferenceChaptalisation;

            //initialisation 1 fois pour déterminer les valeurs par défaut
            busResProduitReferenceChaptalisation = Module.InstanceFor<ProduitReferenceChaptalisationUIService>(UIAncServiceCacheBase<ProduitReferenceChaptalisationUIService, string, ProduitReferenceChaptalisation>.DefaultDescription).DonnerListe();
            if (CheckBusinessResult(busResProduitReferenceChaptalisation))
            {
                //Initialisation de la chaptalisation avec le qualificatif par défaut et la date de travail
                ChaptalisationRules.InitialiserChaptalisationGC(e.NewEntity,
                    busResProduitReferenceChaptalisation.Value.First(x => x.EstDefaut),
                    UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
            }

            //On initialise les valeurs du différent (sucre/liqueur MCR)
            ChaptalisationRules.DonnerTeneurEnSucreOuVolumeGenereFonteSucre(this.DonnerDernierTypeAdditionUtilise(), e.NewEntity);

            //initialiser entreprise et depot, on sait qu'il y en a 1 seul, pas besoin de d'initialiser les champs lookups, donc on initialise directement les id dans la vue courante
            depotSocieteUIService = Module.InstanceFor<DepotSocieteUIService>(UIAncServiceCacheBase<DepotSocieteUIService, EntityKey, DepotSociete>.DefaultDescription);
            busResDepotEnt = depotSocieteUIService.DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(busResDepotEnt) && busResDepotEnt.Value != null && !busResDepotEnt.Value.EntrFiscId.IsNullOrEmpty())
            {
                e.NewEntity.SocieteId = busResDepotEnt.Value.SocieteId;
                e.NewEntity.DepotId = busResDepotEnt.Value.DepotId;
            }

            //Appli d'origine de la chaptalisation.
            e.NewEntity.AppliOrigineSaisie = ERPApplicationEnum.GC;
        }

        /// <summary>
        /// Contrôle de saisie de la date de chaptalisation,
        /// associée aux campagnes et DRM.
        /// </summary>
        /// <param name="e">Les paramètres de validation.</param>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Chaptalisation, ChaptalisationView> e)
        {
            if (this.Dt.HasValue)
            {
                List<Guid> depotsIds = new List<Guid>();
                depotsIds.Add(this.DepotId);

                //Contrôle de la campagne (n'appartient pas à une campagne ouverte).
                var busResCampagneOuverte = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, depotsIds, this.Dt.Value);
                e.BusinessResult.Merge(busResCampagneOuverte);
                if (e.BusinessResult.IsSuccess && !busResCampagneOuverte.Value)
                {
                    var chaptalisation = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => chaptalisation.Dt, ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }

                //Contrôle de saisie appartenant à un DRM en cours.
                if (e.BusinessResult.IsSuccess)
                {
                    bool estDrmATraiter;
                    DateTime dateDebutDrm;
                    var busResDateDebutDrm = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, depotsIds, this.Dt.Value, out estDrmATraiter, out dateDebutDrm);
                    e.BusinessResult.Merge(busResDateDebutDrm);
                    if (e.BusinessResult.IsSuccess && !busResDateDebutDrm.Value)
                    {
                        var chaptalisation = e.EntityView.Entity;
                        if (estDrmATraiter)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", dateDebutDrm.ToString("MM/yyyy", CultureInfo.CurrentCulture), this.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError(() => chaptalisation.Dt, ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning(() => chaptalisation.Dt, ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Contrôle de saisie.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Chaptalisation, ChaptalisationView> e)
        {
            if (e.EntityView != this)
                return;
            //déclarations
            BusinessResult busResLocal;
            BusinessResult<ProduitReferenceChaptalisation> busResProduitReferenceChaptalisation;

            busResLocal = new BusinessResult();

            //Heure obligatoire
            if (!Heure.HasValue)
            {
                busResLocal.AddError(() => Heure, BusinessErrorKindsGestionCom.Chaptalisation.HeureObligatoire, BusinessErrorResGestionCom.Chaptalisation.HeureObligatoire);
            }
            else
            {
                //heure convertit en minutes, on l'ajoute à la date pour obtenir date et heure
                e.EntityView.Dt = e.EntityView.UpdatingEntity.Dt.Date;
                e.EntityView.Dt = e.EntityView.UpdatingEntity.Dt.AddMinutes(this.Heure.GetValueOrDefault());
            }

            //Vérifier que les valeurs obligatoires sont renseignées
            if (this.TypeAddition == TypeAdditionEnum.AddSucre)
            {
                if (!this.VolumeGenereFonteSucre.HasValue)
                {
                    busResLocal.AddError(() => this.VolumeGenereFonteSucre, BusinessErrorKindsGestionCom.Chaptalisation.VolumeGenereFonteSucreObligatoire, BusinessErrorResGestionCom.Chaptalisation.VolumeGenereFonteSucreObligatoire);
                }
            }
            else
            {
                if (!this.TeneurEnSucre.HasValue)
                {
                    busResLocal.AddError(() => this.TeneurEnSucre, BusinessErrorKindsGestionCom.Chaptalisation.TeneurEnSucreObligatoire, BusinessErrorResGestionCom.Chaptalisation.TeneurEnSucreObligatoire);
                }
            }

            //controle produit obligatoire
            if (e.EntityView.UpdatingEntity.ProduitId.IsNullOrEmpty())
            {
                busResLocal.AddError(() => this.ProduitKey, BusinessErrorKindsGestionCom.Chaptalisation.ArticleObligatoire, BusinessErrorResGestionCom.Chaptalisation.ArticleObligatoire);
            }

            //Contrôle de la date de saisie associée campagne et DRM
            this.ControlerDateSaisieCampagneEtDrm(e);

            //controles
            busResProduitReferenceChaptalisation = Module.InstanceFor<ProduitReferenceChaptalisationUIService>(UIAncServiceCacheBase<ProduitReferenceChaptalisationUIService, string, ProduitReferenceChaptalisation>.DefaultDescription).DonnerElement(e.EntityView.UpdatingEntity.ProduitReferenceChaptalisationId);

            if (CheckBusinessResult(busResProduitReferenceChaptalisation))
            {
                busResLocal.Merge(ChaptalisationRules.ControlerChaptalisationGC(e.EntityView.UpdatingEntity, busResProduitReferenceChaptalisation.Value, this.FamArtUtiliseCourant));
            }

            CheckBusinessResult(busResLocal);
        }

        #endregion ChaptalisationViewInstance

        #region TavAvantChaptaProperty
        /// <summary>
        /// Changement en cours du tav avant chapta 
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TavAvantChaptaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //Appel du contrôle de saisie
            CheckBusinessResult(ChaptalisationRules.ControlerTAVAvant(e.EntityView.UpdatingEntity, e.ProposedValue));
        }
        #endregion

        #region TavApresChaptaProperty
        /// <summary>
        /// Changement en cours du tav après chapta.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TavApresChaptaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //Appel du contrôle de saisie
            CheckBusinessResult(ChaptalisationRules.ControlerTAVApres(e.EntityView.UpdatingEntity, e.ProposedValue));
        }
        #endregion

        #region TeneurEnSucreProperty
        /// <summary>
        /// Changement en cours de la teneur en sucre.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TeneurEnSucreProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //la teneur en sucre doit être différente de 0
            if (e.ProposedValue == Decimal.Zero)
            {
                CheckBusinessError(() => TeneurEnSucre, BusinessErrorKindsGestionCom.Chaptalisation.TeneurEnSucreDifferenteDeZero, BusinessErrorResGestionCom.Chaptalisation.TeneurEnSucreDifferenteDeZero);
            }
        }

        /// <summary>
        /// Evenement lorsque la teneur en sucre change pour recalculer la quantité à chaptaliser.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TeneurEnSucreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            if (this.TavAvantChapta.HasValue)
            {
                if (this.TavApresChapta.HasValue)
                {
                    if (this.VolumeAvantChapta.HasValue)
                    {
                        if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                        }
                        else if (e.CurrentValue.HasValue)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, e.CurrentValue.Value);
                        }
                    }
                }
            }

            //on vide les lignes de détail
            if (e.EntityView.ListeChaptalisationDetail.Any())
            {
                e.EntityView.ListeChaptalisationDetail.Clear();
            }

            if (this.VolumeAvantChapta.HasValue)
            {
                if (e.CurrentValue.HasValue || this.TeneurEnSucre.HasValue)
                {
                    this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, this.VolumeAvantChapta.Value, this.Quantite.Value, 0.0066m);
                }
            }
        }
        #endregion

        #region VolumeGenereFonteSucreProperty
        /// <summary>
        /// Changement en cours du volume généré par la fonte de sucre.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void VolumeGenereFonteSucreProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //le volume généré doit être différent de 0
            if (e.ProposedValue == Decimal.Zero)
            {
                CheckBusinessError(() => VolumeGenereFonteSucre, BusinessErrorKindsGestionCom.Chaptalisation.VolumeGenereFonteSucreDifferentDeZero, BusinessErrorResGestionCom.Chaptalisation.VolumeGenereFonteSucreDifferentDeZero);
            }
        }

        /// <summary>
        /// Evenement lorsque le volume généré par la fonte de sucre change pour recalculer la quantité à chaptaliser.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void VolumeGenereFonteSucreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            if (this.TavAvantChapta.HasValue)
            {
                if (this.TavApresChapta.HasValue)
                {
                    if (this.VolumeAvantChapta.HasValue)
                    {
                        if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                        }
                        else if (this.TeneurEnSucre.HasValue)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, this.TeneurEnSucre.Value);
                        }
                    }
                }
            }

            if (this.VolumeAvantChapta.HasValue)
            {
                if (this.Quantite.HasValue)
                {
                    if (e.CurrentValue.HasValue || this.TeneurEnSucre.HasValue)
                    {
                        this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, this.VolumeAvantChapta.Value, this.Quantite.Value, e.CurrentValue.HasValue ? e.CurrentValue.Value : Decimal.Zero);
                    }
                }
            }
        }
        #endregion

        #region HeureProperty
        /// <summary>
        /// Changement en cours de l'heure.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void HeureProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Double?> e)
        {
            //l'heure ne peut dépasser 23:59 (1439 minutes)
            if (e.ProposedValue > 1439)
            {
                CheckBusinessError(() => Heure, BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte, BusinessErrorResCommon.ErreursCommunes.HeureInvalide);
            }
        }
        #endregion

        #region ProduitKeyProperty
        /// <summary>
        /// Changement du produit de la chaptalisation.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, EntityKey> e)
        {
            if (this.ProduitKey != null && !((Guid)this.ProduitKey["Id"]).IsNullOrEmpty())
            {
                this.ProduitId = (Guid)this.ProduitKey["Id"];
            }
            else
            {
                this.ProduitId = Guid.Empty;
            }
        }

        /// <summary>
        /// Evénement lors de l'initialisation du lookup produit.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationView_ProduitKeyInitialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            //filtre sur les articles que l'on veut afficher
            e.Params.TypeProduitListe = ChaptalisationRules.RenvoyerFiltreArticle(this.TypeAddition);
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Toutes_Inscriptions;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Tous;
            e.Params.AfficherProduitsNonGereStock = false;
        }
        #endregion

        #region VolumeAvantChaptaProperty
        /// <summary>
        /// Changement en cours du volume avant chapta.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void VolumeAvantChaptaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //vérification que le user a bien saisi une valeur différant de 0
            if (e.EntityView.UpdatingEntity.VolumeApresChapta.HasValue)
            {
                if (e.ProposedValue.HasValue)
                {
                    CheckBusinessResult(ChaptalisationRules.ControlerVolumeAvantChaptalisation(e.EntityView.UpdatingEntity, e.ProposedValue.Value));
                }
            }
        }

        /// <summary>
        /// Evenement lorsque le volume de l'objet change pour recalculer la quantité à chaptaliser.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void VolumeAvantChaptaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            if (e.CurrentValue != null)
            {
                if (this.TavAvantChapta.HasValue)
                {
                    if (this.TavApresChapta.HasValue)
                    {
                        if (e.CurrentValue != null)
                        {
                            //Recalculer la quantité à chaptaliser.
                            if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                            {
                                this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), e.CurrentValue.Value, 0);
                            }
                            else if (this.TeneurEnSucre.HasValue)
                            {
                                this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), e.CurrentValue.Value, this.TeneurEnSucre.Value);
                            }
                        }
                    }
                }
                if (e.CurrentValue != null)
                {
                    if (this.VolumeGenereFonteSucre.HasValue || this.TeneurEnSucre.HasValue)
                    {
                        this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, VolumeAvantChapta.HasValue ? VolumeAvantChapta.Value : Decimal.Zero, this.Quantite.Value, this.VolumeGenereFonteSucre.HasValue ? this.VolumeGenereFonteSucre.Value : Decimal.Zero);
                    }
                }
            }
        }
        #endregion

        #region VolumeApresChaptaProperty
        /// <summary>
        /// Changemennt en cours de VolumeApresChapta.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void VolumeApresChaptaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            //Appelle le controle si le volume avant chapta a un volume et que le volume aprés chapta est différent de null
            if (e.EntityView.UpdatingEntity.VolumeAvantChapta.HasValue)
            {
                if (e.ProposedValue.HasValue && e.PropertyChangeTrigger == PropertyChangeTrigger.User)
                {
                    e.BusinessResult.Merge(ChaptalisationRules.ControlerVolumeApresChaptalisation(e.EntityView.UpdatingEntity, e.ProposedValue.Value));
                }
            }
        }
        #endregion

        #region QuantiteProperty
        /// <summary>
        /// Changement de la quantité de chaptalisation.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void QuantiteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ChaptalisationDetail, ChaptalisationDetailView, Decimal?> e)
        {
            //recalcul de la quantite total
            this.RafrachirQuantite();
            //recalcul du volume apres chapta
            this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, VolumeAvantChapta.HasValue ? VolumeAvantChapta.Value : Decimal.Zero, this.Quantite.Value, this.VolumeGenereFonteSucre.HasValue ? this.VolumeGenereFonteSucre.Value : Decimal.Zero);
        }
        #endregion

        #region TypeAdditionProperty
        /// <summary>
        /// Changement du type d'addition effectif.
        /// Une chaptalisation peut correspondre à différentes choses:
        /// AJOUT d'alcool avec ou sans concentrés EN VU DE LA CHAPTALISATION
        /// AJOUT d'alcool + ajout de sucre
        /// AJOUT de sucre en vue de surélever la TAV d'un vin pour la fonte sucrée colorée/aromatisée
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TypeAdditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, TypeAdditionEnum> e)
        {
            //initialisation des champs du details
            ListeChaptalisationDetail.Clear();
            this.ProduitId = Guid.Empty;
            this.ProduitKey = null;

            //On définit la teneur en sucre ou la volume de génération de la fonte en fonction du Type d'addition
            ChaptalisationRules.DonnerTeneurEnSucreOuVolumeGenereFonteSucre(e.CurrentValue, e.EntityView.UpdatingEntity);
            //On actualise
            e.EntityView.SetValues(e.EntityView.UpdatingEntity, false);

            //initialisation du champs quantité totale
            this.Quantite = 0;

            //Calcul de quantité a chaptalisé
            if (this.TavAvantChapta.HasValue)
            {
                if (this.TavApresChapta.HasValue)
                {
                    if (this.VolumeAvantChapta.HasValue)
                    {
                        if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(e.CurrentValue, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                        }
                        else if (this.TeneurEnSucre.HasValue)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(e.CurrentValue, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, this.TeneurEnSucre.Value);
                        }
                        else
                        {
                            this.QuantiteAChaptaliser = Decimal.Zero;
                        }
                    }
                }
            }

            //Calcul du volume après l'ajout.
            if (VolumeAvantChapta.HasValue)
            {
                this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(e.CurrentValue, this.VolumeAvantChapta.Value, this.Quantite.Value, this.VolumeGenereFonteSucre.HasValue ? this.VolumeGenereFonteSucre.Value : Decimal.Zero);
            }

            //chargement des produits utilisés
            this._estInitialiser = false;
            ChargerProduitChaptaParDefaut();
        }
        #endregion

        #region TavAProperties
        /// <summary>
        /// Evenement lorsque le tav a apres chapta change.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TavApresChaptaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            if (e.CurrentValue != null)
            {
                if (this.TavAvantChapta.HasValue)
                {
                    if (this.VolumeAvantChapta.HasValue)
                    {
                        if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, e.CurrentValue.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                        }
                        else if (this.TeneurEnSucre.HasValue)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, e.CurrentValue.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, this.TeneurEnSucre.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evenement lorsque le tav avant chapta change.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void TavAvantChaptaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Decimal?> e)
        {
            if (e.CurrentValue != null)
            {
                //calcul de la quantité à chaptaliser
                if (this.TavApresChapta.HasValue)
                {
                    if (this.VolumeAvantChapta.HasValue)
                    {
                        if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, e.CurrentValue.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                        }
                        else if (this.TeneurEnSucre.HasValue)
                        {
                            this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, e.CurrentValue.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, this.TeneurEnSucre.Value);
                        }
                    }
                }
            }
        }

        #endregion

        #region Initialisation du detail

        /// <summary>
        /// Evénement permettant d'initialiser les valeurs par défaut des chaptalisations details.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ChaptalisationDetail, ChaptalisationDetailView> e)
        {
            //init du depot
            e.NewEntity.DepotId = this.DepotId;

            //init de l'entreprise
            e.NewEntity.EntrepriseFacturanteId = this.SocieteId;

            //init de l'id du lot si le produit saisi est un produit de stock
            e.NewEntity.LotId = this.LotDefaut;

            // Recalcul de la quantité à chaptaliser
            if (this.TavAvantChapta.HasValue && this.TavApresChapta.HasValue && this.VolumeAvantChapta.HasValue)
            {
                if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                {
                    this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, 0);
                }
                else if (this.TeneurEnSucre.HasValue)
                {
                    this.QuantiteAChaptaliser = ChaptalisationRules.DonnerQuantiteAChaptaliser(this.TypeAddition, this.TavAvantChapta.Value, this.TavApresChapta.Value, this.DonnerQuantiteReferentiel(), this.VolumeAvantChapta.Value, this.TeneurEnSucre.Value);
                }
            }

            Decimal varQuantite = this.QuantiteAChaptaliser - this.Quantite.Value;

            if (varQuantite < Decimal.Zero)
            {
                e.NewEntity.Quantite = Decimal.Zero;
            }
            else
            {
                e.NewEntity.Quantite = varQuantite;
            }

            //init du champs quantité totale
            this.RafrachirQuantite();

            //Calcul du volume après l'ajout.
            if (VolumeGenereFonteSucre.HasValue)
            {
                this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, VolumeAvantChapta.HasValue ? VolumeAvantChapta.Value : Decimal.Zero, this.Quantite.Value, this.VolumeGenereFonteSucre.Value);
            }
            else
            {
                this.VolumeApresChapta = ChaptalisationRules.DonnerVolumeApresChapta(this.TypeAddition, VolumeAvantChapta.HasValue ? VolumeAvantChapta.Value : Decimal.Zero, this.Quantite.Value, 0);
            }

            //déterminer si la une nouvelle ligne est ajoutable
            if (this.Quantite > 0)
            {
                e.IsRecordable = true;
            }
        }

        #endregion

        #region ListeChaptalisationDetailProperty

        /// <summary>
        /// Evenement de suppression de ligne.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">L'évènement.</param>
        private void ListeChaptalisationDetailProperty_DeleteItems(object sender, DeleteItemsEventArgs<ChaptalisationDetailView> e)
        {
            //on récupère le total de chapta effectué
            this.RafrachirQuantite();
        }

        /// <summary>
        /// Evenement lors de l'ajout de ligne.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">L'évènement.</param>
        private void ListeChaptalisationDetailProperty_AddItem(object sender, AddItemEventArgs<ChaptalisationDetailView> e)
        {
            //si une ligne chapta est ajoutée, on récupère la quantité total après chapta
            this.RafrachirQuantite();
        }
        #endregion

        #region ContenantAvantChaptaIdProperty

        /// <summary>
        /// Evenement de changement du contenat.
        /// Permet de mettre à jour le contenant aprés chapta.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">L'évènement.</param>
        private void ContenantAvantChaptaIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, Guid> e)
        {
            // Le contenantApresChaptaId = contenantAvantChaptaId
            ContenantApresChaptaId = e.CurrentValue;
        }
        #endregion

        #region ChaptalisationDetailInstance

        /// <summary>
        /// On sélectionne le lot par défaut comportant le produit pour les produits gérés en stock.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void LotLookup_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (!this.ProduitId.IsNullOrEmpty())
            {
                e.Params.ProduitId = this.ProduitId;
            }
        }
        #endregion

        #region DtProperty

        /// <summary>
        /// Evénement lors du changement de la date.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Chaptalisation, ChaptalisationView, DateTime?> e)
        {
            if (e.CurrentValue.HasValue && e.OldValue.HasValue)
            {
                if ((e.CurrentValue.Value.TimeOfDay != e.OldValue.Value.TimeOfDay) && (e.PropertyChangeTrigger == PropertyChangeTrigger.User))
                {
                    //modification que de la date sans changer l'heure
                    //on récupère la date sans gérer les heures, et on ajoute l'heure de l'ancienne date
                    e.EntityView.SetValue(e.Property, e.CurrentValue.Value.Date.Add(e.OldValue.Value.TimeOfDay));
                }
            }
        }
        #endregion

        #region LotIdListUIService

        /// <summary>
        /// Evenement d'initialisation du lookup lot.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationView_InitializeLookupLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            //on renseigne tous les paramètres possibles
            e.Params.SocieteId = this.SocieteId;
            e.Params.DepotId = this.DepotId;
            e.Params.ProduitId = this.ProduitManipuleId;
            e.Params.MillesimeId = MillesimeId;
            e.Params.LotId = LotId;

            //Chercher le ConditionnementId avec Code "Cond_Vrac"
            BusinessResult busResCondi;
            e.Params.CondiId = Module.InstanceFor<ProduitDataProvider>(DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription).ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out busResCondi).Id;
            CheckBusinessResult(busResCondi);

            //on renseigne les paramètres obligatoires
            e.Params.EtatFiscalId = ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
            e.Params.DetentionDroitId = ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
            e.Params.UniteStockId = StockCst.UniteStockCode.Volume;
            e.Params.DateCreation = Dt.Value.Date;
        }
        #endregion

        #region ProduitManipuleIdLookup

        /// <summary>
        /// Evénement lors de l'initialisation du lookup produit manipulé.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationView_InitializeLookupProduitManipule(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
        {
            e.Params.AfficherFamilleVCI = true;
            e.Params.Filtrer = this.FiltrerProduitVrac;
        }
        #endregion

        #region ProduitReferenceChaptalisationIdLookup

        /// <summary>
        /// Evénement lors de l'initialisation du lookup qualificatif.
        /// </summary>
        /// <param name="sender">Déclencheur du message.</param>
        /// <param name="e">Evènement.</param>
        private void ChaptalisationView_ProduitReferenceChaptalisationIdInitialize(object sender, InitializeLookupModuleEventArgs<ProduitReferenceChaptalisationLookupFilter> e)
        {
            //on renseigne le filtre sur la date de saisie
            e.Params.DateChaptalisation = this.Dt.Value;
        }
        #endregion

        #region VisibiliteColonneDepot

        /// <summary>
        /// Donne la visisbilité de la colonne depot.
        /// </summary>
        public Visibility VisibiliteColonneDepot
        {
            get
            {
                //déclarations
                List<Depot> listeDepot;
                BusinessResult busRes;

                listeDepot = ((DepotUIService)Module.InstanceFor<DepotUIService>(UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription)).DonnerListeVisible(out busRes).ToList();
                //s'il y a plus d'un dépot, on affiche la colonne
                if (CheckBusinessResult(busRes) && listeDepot.Count > 1)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Donne la visibilité de la colonne entreprise.
        /// </summary>
        public Visibility VisibiliteColonneEntreprise
        {
            get
            {
                // On récupère toutes les entreprises facturantes en visu
                var busRes = ((EntrepriseFacturanteUIService)Module.InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription)).DonnerListeVisible();
                if (CheckBusinessResult(busRes) && busRes.Value.Skip(1).Any())
                {
                    //s'il y a plus d'une entreprise, on affiche la colonne
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        #endregion

        #region MillesimeRightType

        /// <summary>
        /// Donne le flag MillesimeRightType.
        /// </summary>
        [DependOn("ProduitManipuleId")]
        public Rights.RightType MillesimeRightType
        {
            get
            {
                return ProduitUtiliseCourant != null && FamArtUtiliseCourant.VinAlc != null
                    ?
                             Windows.Rights.RightTypeHelper.GetMoreRestritive(
                                Windows.Rights.RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible),
                                 Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!FamArtUtiliseCourant.VinAlc.Millesime))
                    :
                    Rights.RightType.Visible;
            }
        }
        #endregion MillesimeRightType
        #endregion Events

        #region Accesseur

        /// <summary>
        /// QuantiteAChaptaliser.
        /// </summary>
        public Decimal QuantiteAChaptaliser
        {
            get;
            set;
        }

        /// <summary>
        /// Type de chaptalisation. Alcool ou sucre.
        /// </summary>
        public TypeAdditionEnum TypeAddition
        {
            get
            {
                return GetValue(TypeAdditionProperty);
            }

            set
            {
                SetValue(TypeAdditionProperty, value);
            }
        }

        /// <summary>
        /// LotDefaut.SI Produit Manipulé gestion en stock && Lot defini alors LotDefaut=Produit.Lot
        /// </summary>
        public Guid? LotDefaut
        {
            get
            {
                Guid? varRetour = null;
                // Si produit gérer en stock && Article est defini Alors LotDefaut= article.LotId
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult<Article> busRes = ((ArticleUIService)Module.InstanceFor<InteropDataProvider>(DataProviderGCBase<InteropDataProvider, InteropRequetesCache>.DefaultDescription).ArticleUIService).DonnerElement(this.ProduitId);
                    if (CheckBusinessResult(busRes))
                    {
                        if ((busRes.Value != null) && (!busRes.Value.LotId.IsNullOrEmpty()))
                        {
                            varRetour = busRes.Value.LotId;
                        }
                    }
                }
                return varRetour;
            }
        }

        /// <summary>
        /// Accesseur de la cllef produit.
        /// </summary>
        public EntityKey ProduitKey
        {
            get
            {
                return GetValue(ProduitKeyProperty);
            }

            set
            {
                SetValue(ProduitKeyProperty, value);
            }
        }

        /// <summary>
        /// Courant produit.
        /// </summary>
        [DependOn("ProduitId")]
        public Produit ProduitCourant
        {
            get
            {
                //retour
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    Produit produit = this.DonnerProduitCourant(this.ProduitId);
                    if (produit != null)
                    {
                        return produit;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Courant qualificatif chaptalisation.
        /// </summary>
        [DependOn("ProduitReferenceChaptalisationId")]
        public String LibelleProduitReferenceChaptalisation
        {
            get
            {
                BusinessResult<ProduitReferenceChaptalisation> busRes = Module.InstanceFor<ProduitReferenceChaptalisationUIService>(UIAncServiceCacheBase<ProduitReferenceChaptalisationUIService, String, ProduitReferenceChaptalisation>.DefaultDescription).DonnerElement(this.ProduitReferenceChaptalisationId);
                if (((IViewBase)this.Module).CheckBusinessResult(busRes))
                {
                    if (busRes.Value != null)
                    {
                        return busRes.Value.Libelle;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Visibilité du sucre.
        /// </summary>
        [DependOn("TypeAddition")]
        public Visibility VisibiliteSucre
        {
            get
            {
                if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du Liqueur MCR.
        /// </summary>
        [DependOn("TypeAddition")]
        public Visibility VisibiliteLiqueurMCR
        {
            get
            {
                if (this.TypeAddition == TypeAdditionEnum.AddSucre)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Retourne le libellé de l'unité de la teneur en sucre ou du volume généré.
        /// </summary>
        [DependOn("TypeAddition")]
        public string UniteTeneurEnSucreouVolumeGenere
        {
            get
            {
                return ChaptalisationRules.DonnerLibelleUniteTeneurSucre(TypeAddition);
            }
        }

        /// <summary>
        /// Retourne la quantité à entrer dans la phrase de synthése.
        /// </summary>
        [DependOn("TypeAddition")]
        [DependOn("TeneurEnSucre")]
        [DependOn("VolumeGenereFonteSucre")]
        [DependOn("Quantite")]
        public Decimal QuantitePhraseSynthese
        {
            get
            {
                return ChaptalisationRules.DonnerQuantiteCalculeePourPhraseSynthese(this.TypeAddition, Quantite.HasValue ? Quantite.Value : Decimal.Zero, VolumeGenereFonteSucre.HasValue ? VolumeGenereFonteSucre.Value : 0.66m);
            }
        }

        /// <summary>
        /// Tooltip de quantité.
        /// </summary>
        [DependOn("TypeAddition")]
        public String LibelleInfoBulle
        {
            get
            {
                return ChaptalisationRules.DonnerLibelleInfoBulle(TypeAddition);
            }
        }

        /// <summary>
        /// Heure de la chaptalisation en minutes.
        /// </summary>
        public Double? Heure
        {
            get
            {
                return GetValue(HeureProperty);
            }

            set
            {
                SetValue(HeureProperty, value);
            }
        }

        /// <summary>
        /// Courant produit.
        /// </summary>
        [DependOn("ProduitId")]
        public String LibelleProduitUtilise
        {
            get
            {
                BusinessResult<Produit> busRes = Module.InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElement(ProduitId);
                if (CheckBusinessResult(busRes))
                {
                    if (busRes.Value != null)
                    {
                        return busRes.Value.LibCourt;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Lookup en visu car fonte alcoolisée ou mise en contact.
        /// </summary>
        [DependOn("TypeAddition")]
        public Rights.RightType EstLookupArticlesUtilisable
        {
            get
            {
                return TypeAddition != TypeAdditionEnum.Inconnue
                    && !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif
                    ?
                    Rights.RightType.Editable
                    :
                Rights.RightType.Visible;
            }
        }

        /// <summary>
        /// le produit courant liée à la vue de l'article.
        /// </summary>
        [DependOn("ProduitManipuleId")]
        public Produit ProduitUtiliseCourant
        {
            get
            {
                Produit varProduit = null;
                if (!this.ProduitManipuleId.IsNullOrEmpty())
                {
                    varProduit = this.DonnerProduitCourant(this.ProduitManipuleId);
                }
                return varProduit;
            }
        }

        /// <summary>
        /// le Famille d'article courant lié à la vue de l'article.
        /// </summary>
        public FamArt FamArtUtiliseCourant
        {
            get
            {
                FamArt varFamArt = null;
                if ((this.ProduitUtiliseCourant != null) && (!this.ProduitUtiliseCourant.FamPdtId.IsNullOrEmpty()))
                {
                    varFamArt = this.DonnerFamArtCourant((Guid)this.ProduitUtiliseCourant.FamPdtId);
                }
                return varFamArt;
            }
        }

        /// <summary>
        /// Retourne la colonne à afficher pour afficher la quantité (litre ou kilo).
        /// </summary>
        [DependOn("TypeAddition")]
        public string LibelleUniteQuantite
        {
            get
            {
                return ChaptalisationRules.DonnerLibelleUniteQuantite(TypeAddition);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ERPApplicationEnum AppliOrigineSaisie
        {
            get { return GetValue(AppliOrigineSaisieProperty); }
            set { SetValue(AppliOrigineSaisieProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Commentaire
        {
            get { return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ContenantApresChaptaId
        {
            get { return GetValue(ContenantApresChaptaIdProperty); }
            set { SetValue(ContenantApresChaptaIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ContenantAvantChaptaId
        {
            get { return GetValue(ContenantAvantChaptaIdProperty); }
            set { SetValue(ContenantAvantChaptaIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return GetValue(DtSystemeProperty); }
            set { SetValue(DtSystemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MillesimeId
        {
            get { return GetValue(MillesimeIdProperty); }
            set { SetValue(MillesimeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtComptaMatId
        {
            get { return GetValue(MvtComptaMatIdProperty); }
            set { SetValue(MvtComptaMatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return GetValue(MvtStockIdProperty); }
            set { SetValue(MvtStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String MvtStockNatureId
        {
            get { return GetValue(MvtStockNatureIdProperty); }
            set { SetValue(MvtStockNatureIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Int32? NrPiece
        {
            get { return GetValue(NrPieceProperty); }
            set { SetValue(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? Quantite
        {
            get { return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? TavApresChapta
        {
            get { return GetValue(TavApresChaptaProperty); }
            set { SetValue(TavApresChaptaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? TavAvantChapta
        {
            get { return GetValue(TavAvantChaptaProperty); }
            set { SetValue(TavAvantChaptaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? TeneurEnSucre
        {
            get { return GetValue(TeneurEnSucreProperty); }
            set { SetValue(TeneurEnSucreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? VolumeGenereFonteSucre
        {
            get { return GetValue(VolumeGenereFonteSucreProperty); }
            set { SetValue(VolumeGenereFonteSucreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitManipuleId
        {
            get { return GetValue(ProduitManipuleIdProperty); }
            set { SetValue(ProduitManipuleIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? VolumeAvantChapta
        {
            get { return GetValue(VolumeAvantChaptaProperty); }
            set { SetValue(VolumeAvantChaptaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Decimal? VolumeApresChapta
        {
            get { return GetValue(VolumeApresChaptaProperty); }
            set { SetValue(VolumeApresChaptaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String ProduitReferenceChaptalisationId
        {
            get { return GetValue(ProduitReferenceChaptalisationIdProperty); }
            set { SetValue(ProduitReferenceChaptalisationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ChaptalisationDetailView> ListeChaptalisationDetail
        {
            get { return GetValue(ListeChaptalisationDetailProperty); }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Donne l'affichage du message de confirmation caviste
        /// </summary>
        /// <returns>Le choix de l'utilisateur.</returns>
        public MessageBoxResult AfficherMessageConfirmationQuantite()
        {
            //variables
            const String format = "##############0.####";

            return DialogBox.ShowMessage(String.Format(
                                              CultureInfo.CurrentCulture,
                                              ApplicationResources.Instance.GetString(
                                                  BusinessErrorResGestionCom.Chaptalisation.QteDifferenteReferentiel), EnumHelper.GetResourceString(this.TypeAddition),
                                              this.Quantite.Value.ToString(format, CultureInfo.CurrentCulture),
                                              this.LibelleUniteQuantite,
                                              this.QuantiteAChaptaliser.ToString(format, CultureInfo.CurrentCulture)),
                                          MessageBoxButton.YesNo);
        }

        /// <summary>
        /// Charge les produits par défaut.
        /// Le produit sucré ou le produit MCR dans les autres cas.
        /// </summary>
        private void ChargerProduitChaptaParDefaut()
        {
            // Le produit n'est chargé par défaut que si le type d'addition est inconnu ou si le module registre de cave autonome est actif
            if ((this.TypeAddition == TypeAdditionEnum.Inconnue) || (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
            {
                //filtre sur les articles que l'on veut afficher
                ProduitListeFilter filtreArticle = new ProduitListeFilter();
                filtreArticle.TypeProduitListe = ChaptalisationRules.RenvoyerFiltreArticle(this.TypeAddition);
                //ne recupere que les toutes les inscriptions des articles actifs en rapport avec le liqueur MCR ou fonte colorée/aromatilsée
                filtreArticle.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Toutes_Inscriptions;
                //on veut tous pour gérer le chargement du produit par defaut
                filtreArticle.FiltreFamille = ProduitListeCst.FiltreFamille.Tous;
                filtreArticle.AfficherProduitsNonGereStock = false;
                //chargement de la liste
                List<ProduitListe> listeProduit = ServiceProviderHelper<IStockService>.Instance.ChargerListeProduit(filtreArticle, out BusinessResult busres);
                if (CheckBusinessResult(busres))
                {
                    if (!listeProduit.IsNullOrEmpty())
                    {
                        //on renseigne l'article par défaut contenu à l'indice [0]
                        this.ProduitKey = EntityKey.Create(listeProduit[0]);
                        if (_estInitialiser)
                        {
                            SetValueWithoutEdit(ProduitIdProperty, listeProduit[0].Id);
                        }
                        else
                        {//sinon Produit_id
                            this.ProduitId = listeProduit[0].Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rafraichit la quantité totale de chapta.
        /// </summary>
        private void RafrachirQuantite()
        {
            this.Quantite = this.ListeChaptalisationDetail.Sum(x => x.Quantite);
        }

        /// <summary>
        /// Donne la quantité référentielle à ajouter.
        /// </summary>
        /// <returns>Quantité référentielle.</returns>
        private Decimal DonnerQuantiteReferentiel()
        {
            //On récupère la quantité référentielle
            if (this.FamArtUtiliseCourant != null && this.FamArtUtiliseCourant.VinAlc != null)
            {
                BusinessResult<IEnumerable<QuantiteReferentielChaptalisation>> busResQteRefProList = ((QuantiteReferentielAlcoolChaptalisationUIService)Module.InstanceFor<QuantiteReferentielAlcoolChaptalisationUIService>(UIAncServiceCacheBase<QuantiteReferentielAlcoolChaptalisationUIService, EntityKey, QuantiteReferentielChaptalisation>.DefaultDescription)).DonnerListe();
                if (CheckBusinessResult(busResQteRefProList))
                {
                    if (busResQteRefProList.Value.IsNotNullOrEmpty())
                    {
                        if (Dt.HasValue)
                        {
                            return ChaptalisationRules.DonnerQuantiteReferentielChaptalisation(Dt.Value, FamArtUtiliseCourant.VinAlc.CouleurId, busResQteRefProList.Value.ToList());
                        }
                    }
                }
            }

            //sinon on prend les valeurs par défaut
            return GestionComCst.QuantiteReferentielChaptalisation.QuantiteDefautReferentielChaptalisation;
        }

        /// <summary>
        /// Donne le produit associé à l'id passée en paramétre.
        /// </summary>
        /// <param name="produitId">L'id du produit.</param>
        /// <returns>Le produit d'id passé en param.</returns>
        private Produit DonnerProduitCourant(Guid produitId)
        {
            if (!produitId.IsNullOrEmpty())
            {
                BusinessResult<Produit> busRes = Module.InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElement(produitId);
                if (CheckBusinessResult(busRes))
                {
                    if (busRes.Value != null)
                    {
                        return busRes.Value;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Donne la FamArt en fonction de l'id de celle ci.
        /// <param name="famPdtId">Id du FamArt à récupérer.</param>
        /// <returns>null si erreur ou pas trouvé FamArt, objet FamArt sinon </returns>
        /// </summary>
        private FamArt DonnerFamArtCourant(Guid famPdtId)
        {
            FamArt famArt = null;
            if (!famPdtId.IsNullOrEmpty())
            {
                BusinessResult busRes;
                //récupère FamArt en fonction de l'id passé en paramètre
                famArt = ((FamArtUIService)Module.InstanceFor<ProduitDataProvider>(DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription).FamArtUIService).DonnerElement(famPdtId, out busRes);
                if (CheckBusinessResult(busRes))
                {
                    //FamArt non null et non vierge
                    if ((famArt != null) && (!famArt.VinAlcId.IsNullOrEmpty()))
                    {
                        //Charger le VinAlc correspondant à l'id du VinAlc de FamArt pour le vin alcoolisée
                        famArt.VinAlc = DonnerVinAlcCourant(famArt.VinAlcId);
                    }
                }
            }
            return famArt;
        }

        /// <summary>
        /// Donne le VinAlc en fonction de l'id de celle ci.
        /// Récupérer le VinAlc dans le dictionnaire de donnée du GestionCom.Contract sinon null.
        /// </summary>
        /// <param name="vinAlcId">Id de vinAlc à récupérer.</param>
        /// <returns>Le VinAlc courant.</returns>
        private VinAlc DonnerVinAlcCourant(Guid vinAlcId)
        {
            VinAlc vinAlc = null;
            if (!vinAlcId.IsNullOrEmpty())
            {
                BusinessResult busRes;
                vinAlc = ((VinAlcUIService)Module.InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription).VinAlcUIService).DonnerElement(vinAlcId, out busRes);
                CheckBusinessResult(busRes);
            }
            return vinAlc;
        }

        /// <summary>
        /// Renvoi le dernier type d'addition utilisé dans la chaptalisation.
        /// </summary>
        /// <returns>Le dernier type d'addition utilisé dans la chaptalisation.</returns>
        private TypeAdditionEnum DonnerDernierTypeAdditionUtilise()
        {
            //On récupère l'enrégistrement courant de celui-ci par défaut
            BusinessResult<ParamChaptalisation> busRes = this.Module.InstanceFor<ParamChaptalisationUIService>(UIServiceEntityCacheBase<ParamChaptalisationUIService, TypeAdditionEnum, ParamChaptalisation>.DefaultDescription).DonnerElement();
            if (CheckBusinessResult(busRes) && busRes.Value != null)
            {
                return busRes.Value.DernierTypeAddition;
            }

            return TypeAdditionEnum.AddSucre;
        }

        /// <summary>
        /// Méthode de callback du filtre. Détermine si le produit passé en paramètre peut être sélectionné.
        /// </summary>
        /// <param name="famArt">Le paramètre.</param>
        /// <returns>Retourne true s'il peut être choisi, false sinon.</returns>
        public Boolean FiltrerProduitVrac(FamArtListe famArt)
        {
            Requires.NotNull(famArt, "famArt");

            BusinessResult busRes = new BusinessResult();
            Boolean varRetour = false;

            Produit produitCourant = this.DonnerProduitCourant(famArt.Id);

            if (produitCourant != null)
            {
                FamArt famArtObtenu = this.DonnerFamArtCourant(produitCourant.FamPdtId != null ? produitCourant.FamPdtId.Value : Guid.Empty);

                if (famArtObtenu != null)
                {
                    var busResEstFamillePresenteSurSaisie = FamArtRules.EstFamillePresenteSurSaisie(
                        famArt,
                        prod => this.DonnerProduitCourant(famArt.Id),
                        vin => famArtObtenu.VinAlc,
                        UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                    busRes.Merge(busResEstFamillePresenteSurSaisie);
                    if (busRes.IsSuccess)
                    {
                        varRetour = busResEstFamillePresenteSurSaisie.Value;
                    }
                }
            }
            // Affichage des édits
            this.CheckBusinessResult(busRes);
            return varRetour;
        }
        #endregion
    }
}
