using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Globalization;

using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

using Lanlavik.Data;
using Lanlavik.Data.Entity;
using Lanlavik.Data.Mock;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using LanlavikRes = Lanlavik.ApplicationResources;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Interop;
using GCErrorsRes = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
using GCErrorKinds = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public class MisesBtDetailsView : EntityViewBase<MisesBtDetails>
    {
        private Nullable<Guid> _rechercherStockProduitUniqueVinAlcId = null;
        private Nullable<Guid> _rechercherStockProduitUniqueCondiId = null;
	    private Nullable<Guid> _rechercherStockProduitUniqueMillesimeId = null;
	    private Nullable<Guid> _rechercherStockProduitUniqueCuveeId = null;

        /// <summary>
        /// Quand la sélection du produit à partir du détail a déjà été réalisé
        /// </summary>
        private Boolean isSelectLookupProduit = false;

        public static readonly ViewValueProperty<MisesBtDetails, MisesBtDetailsView, EntityKey> ProduitKeyProperty = new ViewValueProperty<MisesBtDetails, MisesBtDetailsView, EntityKey>("ProduitKey", ViewPropertyOptions.RaiseChangedEventWhenSetValue);
        public static readonly ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Boolean> DepotEmplacementDependOnProperty = new ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Boolean>("DepotEmplacementDependOn");
        public static readonly ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Double> DegreProperty = new ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Double>("Degre");

        public static readonly ViewValueProperty<MisesBtDetailsView, Boolean> EstEnEditionProperty = new ViewValueProperty<MisesBtDetailsView, Boolean>("EstEnEdition", ViewPropertyOptions.RaiseChangedEventWhenSetValue);

        private Nullable<Guid> _nomencVisibiliteProduit;
        private Boolean _nomencReadOnly;
        private Boolean _nomencClientReadOnly;

        public static readonly ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Boolean> FournituresReadOnlyProperty = new ViewValueProperty<MisesBtDetails, MisesBtDetailsView, Boolean>("FournituresReadOnly");

        #region GeneratedCode
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MisesBtDetails, MisesBtDetailsView> MisesBtDetailsViewInstance = new EntityInstanceProperty<MisesBtDetails, MisesBtDetailsView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid> IdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid> ProduitIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid>("ProduitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid> CondiIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Guid>("CondiId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string> QualiteProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string>("Qualite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<double>> QuantiteProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<double>>("Quantite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<double>> PrixUnitaireProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<double>>("PrixUnitaire");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> LotIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>("LotId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> NomenclatureIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>("NomenclatureId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> EmplacementIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>("EmplacementId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string> UniteStockIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string>("UniteStockId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> EmballageIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>("EmballageId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> ClientIdProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>("ClientId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBtDetails, MisesBtDetailsView, MisesBtFournitures, MisesBtFournituresView> FournituresProperty = new EntityListProperty<MisesBtDetails, MisesBtDetailsView, MisesBtFournitures, MisesBtFournituresView>("Fournitures");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string> CodeContenantProperty = new EntityValueProperty<MisesBtDetails, MisesBtDetailsView, string>("CodeContenant");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<MisesBtDetails, MisesBtDetailsView, Guid> ListeContenantIdProperty = new EntityListPrimitiveProperty<MisesBtDetails, MisesBtDetailsView, Guid>("ListeContenantId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MisesBtDetails, MisesBtDetailsView, Lanlavik.GC.GestionCom.Stock.MvtStockInstruction, MvtStockInstructionView> MvtStockInstructionProperty = new EntityReferenceProperty<MisesBtDetails, MisesBtDetailsView, Lanlavik.GC.GestionCom.Stock.MvtStockInstruction, MvtStockInstructionView>("MvtStockInstruction");

        public MisesBtDetailsView()
        {
            ProduitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid>>(ProduitIdProperty_Changed);
            ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, EntityKey>>(ProduitKeyProperty_Changed);
            CondiIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid>>(CondiIdProperty_Changed);
            QuantiteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<double>>>(QuantiteProperty_Changed);
            PrixUnitaireProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<double>>>(PrixUnitaireProperty_Changing);
            IdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid>>(IdProperty_Changed);
            NomenclatureIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>>(NomenclatureIdProperty_Changed);
            ClientIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>>(ClientIdProperty_Changed);

            EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += MisesBtDetailsView_InitializeEmplacement;
            LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += MisesBtDetailsView_LotIdInitialize;

            NomencInteropLookupModule.LookupEvents[NomenclatureIdProperty].Initialize += MisesBtDetailsView_NomenclatureIdInitialize;
            ProduitListeLookupModule.LookupEvents[ProduitKeyProperty].Initialize += MisesBtDetailsView_Initialize;

            LotIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>>>(LotIdProperty_Changed);
        }

        private void LotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<Guid>> e)
        {
            BusinessResult<ParamMiseBt> paramMiseBt = Module.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ParamMiseBtUIService.DonnerElement();
            if (CheckBusinessResult(paramMiseBt) && !paramMiseBt.Value.NumerotationAutomatique && e.CurrentValue.HasValue)
            {
                BusinessResult<Lot> lot = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).LotUIService.DonnerElement(e.CurrentValue.Value);
                if (CheckBusinessResult(lot))
                {
                    if (!StringHelperGc.VerifierFormatChaine(lot.Value.NrLot, CommonCst.CARACTERES_CHIFFRES_LETTRES.ToUpper(System.Globalization.CultureInfo.CurrentUICulture)))
                    {
                        Lanlavik.Windows.DialogBox.ShowMessage(LanlavikRes.Instance.GetString("Cuverie.SynchronisationERP.EntreeDeBouteilleControl.ParamRepriseLotMiseActive"), MessageBoxButton.OK);
                        e.EntityView.LotId = null;
                        return;
                    }

                    if (IsEditing)
                    {
                        CodeContenant = lot.Value.NrLot;
                    }
                    else
                    {
                        SetValueWithoutEdit(CodeContenantProperty, lot.Value.NrLot);
                    }
                }
            }
        }

        private void MisesBtDetailsView_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterPourMiseEnBouteille(e.Params,
                    ((MisesBtView)ParentView).VinAlcObtenu,
                    ((MisesBtView)ParentView).FamArtObtenue,
                    ((MisesBtView)ParentView).MillesimeObtenuId,
                    CondiId);
        }

        private void MisesBtDetailsView_NomenclatureIdInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.Lookup.NomenclatureListeLookupFilter> e)
        {
            e.Params.ProduitId = ProduitId;
            e.Params.TypeSortie = ProduitCst.NomencSortie.Mixte;
        }

        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, EntityKey> e)
        {
            if (isSelectLookupProduit == false)
            {
                if (e.CurrentValue == null)
                {
                    ProduitId = Guid.Empty;
                    return;
                }
                isSelectLookupProduit = true;
                try
                {
                    if (e.CurrentValue["CondiId"] != null)
                    {
                        if (e.CurrentValue["CondiId"] != null)
                        {
                            if (!GuidHelper.IsEqual(CondiId, ((Guid)e.CurrentValue["CondiId"])))
                            {
                                CondiId = ((Guid)e.CurrentValue["CondiId"]);
                            }
                        }
                        else if (!GuidHelper.IsNullOrEmpty(CondiId))
                        {
                            CondiId = Guid.Empty;
                        }
                        ProduitId = ((Guid)e.CurrentValue["Id"]);
                    }
                    else
                    {
                        BusinessResult verifEtat;
                        Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(((Guid)e.CurrentValue["Id"]), out verifEtat);
                        ThrowBusinessResult(verifEtat);
                        if (produit != null)
                        {
                            if (!GuidHelper.IsEqual(produit.CondiProduitId, CondiId) && !GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
                            {
                                CondiId = produit.CondiProduitId.Value;
                            }
                            if (produit.GestionEmplacement && GuidHelper.IsNullOrEmpty(EmplacementId) && EmplacementParDefaut != null)
                            {
                                EmplacementId = EmplacementParDefaut.EmplacementId;
                            }
                        }
                        ProduitId = ((Guid)e.CurrentValue["Id"]);
                        RenseignerProduitKey(this);
                    }
                }
                finally
                {
                    isSelectLookupProduit = false;
                }
            }
        }

        private void MisesBtDetailsView_LotIdInitialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (ProduitObtenu != null)
            {
                e.Params.CondiId = CondiId;
                e.Params.UniteStockId = ProduitObtenu.UniteStockId;
                e.Params.MillesimeId = ProduitObtenu.MillesimeId;
                e.Params.ProduitId = ProduitId;

                if (String.Equals(ProduitObtenu.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    e.Params.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    e.Params.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    // Dans le cas des vins alcool vrac MillesimeId du produit obtenu pas utilisé car pas de millesime en mode suivant
                    e.Params.MillesimeId = ((MisesBtView)ParentView).MillesimeObtenuId;
                }
                BusinessResult<Boolean> estProduitContexteChampagneRCA = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).EstProduitContexteChampagneRCA(ProduitObtenu.Id, CondiId);
                if (CheckBusinessResult(estProduitContexteChampagneRCA)
                    && estProduitContexteChampagneRCA.Value)
                {
                    e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.Tirage;
                    e.Params.TypeCommercialisationPourCreation = StockCst.TypeCommercialisation.Tirage;
                    e.Params.DtTirage = ((MisesBtView)ParentView).Dt.Value;
                }
            }
            else
            {
                e.Params.MillesimeId = ((MisesBtView)ParentView).MillesimeObtenuId;
            }
            e.Params.SocieteId = ((MisesBtView)ParentView).SocieteId;
            e.Params.DepotId = ((MisesBtView)ParentView).VinObtenuDepotId;
            e.Params.EmplacementId = EmplacementId;

            // Permettre la sélection du lot déjà sélectionné dans la table des lookup pour ne pas avoir d'exception quand celui-ci ne respecterai pas les cirtères de filtrage
            // Par exemple, si le lot fini par '9' et l'utilisateur veut enlever le filtre pour voir d'autres lot
            e.Params.LotId = LotId;
            e.Params.DateCreation = ((MisesBtView)ParentView).Dt.Value;
            e.Params.CuveeId = ((MisesBtView)ParentView).CuveeObtenueId;
        }

        private void MisesBtDetailsView_InitializeEmplacement(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            e.Params.DepotId = ((MisesBtView)ParentView).VinObtenuDepotId;
        }

        static MisesBtDetailsView()
        {
            MisesBtDetailsViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<MisesBtDetails, MisesBtDetailsView>>(MisesBtDetailsViewInstance_Validating);
            MisesBtDetailsViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MisesBtDetails, MisesBtDetailsView>>(MisesBtDetailsViewInstance_SetDefaultValues);
            MisesBtDetailsViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<MisesBtDetails, MisesBtDetailsView>>(MisesBtDetailsViewInstance_Initialized);
            LotIdProperty.MaxLength = 13;
            CodeContenantProperty.MaxLength = 15;

            QualiteProperty.MaxLength = CommonCst.TailleDonnees.QUALITE_TAILLE;

            CodeContenantProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
        }

        private static void MisesBtDetailsViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            if (e.EntityView.ProduitKey == null)
            {
                ProduitListe produitListe = new ProduitListe();
                e.EntityView.ProduitKey = EntityKey.Create(produitListe);
            }
            e.EntityView.RenseignerProduitKey(e.EntityView);
        }

        private static void MisesBtDetailsViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
            if (e.NewEntity.MvtStockInstruction == null)
            {
                e.NewEntity.MvtStockInstruction = new Lanlavik.GC.GestionCom.Stock.MvtStockInstruction();
            }
        }

        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid> e)
        {
            if (e.EntityView.IsEditing
                && ((INomencConsoView)e.EntityView.Module).NomencConsoView != null)
            {
                ((INomencConsoView)e.EntityView.Module).NomencConsoView.NotifierDonneeModifiee(
                    e.EntityView.Id,
                    NomencConsoEnum.DonneeModifiee.ChangementMiseBtId,
                        miseBtDetailId: e.EntityView.Id);
            }
        }

        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid?> e)
        {
            if (((INomencConsoView)this.Module).NomencConsoView != null)
            {
                NomencConsoLigneView nomencItem = ((INomencConsoView)e.EntityView.Module).NomencConsoView.UneLigne(e.EntityView.Id);
                if (nomencItem != null
                    && !GuidHelper.IsEqual(e.EntityView.ClientId, nomencItem.ClientId))
                {
                    ((INomencConsoView)this.Module).NomencConsoView.NotifierDonneeModifiee(
                        e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.ChangementClientId,
                        clientId: ClientId);
                }
            }
        }

        private void NomenclatureIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid?> e)
        {
            if (((INomencConsoView)this.Module).NomencConsoView != null)
            {
                NomencConsoLigneView nomencItem = ((INomencConsoView)e.EntityView.Module).NomencConsoView.UneLigne(e.EntityView.Id);
                if (nomencItem != null
                    && !GuidHelper.IsEqual(e.EntityView.NomenclatureId, nomencItem.NomencId))
                {
                    ((INomencConsoView)this.Module).NomencConsoView.NotifierDonneeModifiee(
                        e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.ChangementNomencItemId,
                        nomenclatureId: NomenclatureId);
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de rechercher l'id d'un produit à partir des infos de vinAlcObtenu, condiId, millesimeObtenuId et cuveeObtenuId 
        /// Exemple: On veut retrouvé le s'il existe le produit de type produit fini à partir des infos du vinAlc
        /// </summary>
        /// <returns>Retourne l'id s'il existe sinon retourne un Gui Vide</returns>
        private Guid LocalRechercherStockProduitUnique()
        {
            Guid resultat = Guid.Empty;
            if (ParentView != null)
            {
                if (!GuidHelper.IsEqual(_rechercherStockProduitUniqueVinAlcId, ((MisesBtView)this.ParentView).VinAlcObtenu.Id)
                    || !GuidHelper.IsEqual(_rechercherStockProduitUniqueCondiId, CondiId)
                    || !GuidHelper.IsEqual(_rechercherStockProduitUniqueCuveeId, ((MisesBtView)this.ParentView).CuveeObtenueId)
                    || !GuidHelper.IsEqual(_rechercherStockProduitUniqueMillesimeId, ((MisesBtView)ParentView).MillesimeObtenuId))
                {
                    BusinessResult verifEtat;
                    resultat = Lanlavik.ServiceModel.ServiceProviderHelper<IStockService>.Instance.RechercherStockProduitUnique(((MisesBtView)this.ParentView).VinAlcObtenu, CondiId, ((MisesBtView)ParentView).MillesimeObtenuId, ((MisesBtView)ParentView).CuveeObtenueId, out verifEtat);

                    if (!verifEtat.IsSuccess) return resultat;
                    BusinessResult brProduit;
                    Produit prd = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription)
                        .ProduitUIService
                        .DonnerElement(resultat, out brProduit);

                    verifEtat.Merge(brProduit);
                    if (!CheckBusinessResult(verifEtat)) return resultat;
                    if (prd != null && String.IsNullOrEmpty(prd.UniteStockId))
                    {
                        resultat = Guid.Empty;
                    }
                    _rechercherStockProduitUniqueVinAlcId = ((MisesBtView)ParentView).VinAlcObtenu.Id;
                    _rechercherStockProduitUniqueCondiId = CondiId;
                    _rechercherStockProduitUniqueMillesimeId = ((MisesBtView)ParentView).MillesimeObtenuId;
                    _rechercherStockProduitUniqueCuveeId = ((MisesBtView)ParentView).CuveeObtenueId;
                }
            }
            return resultat;
        }

        private void QuantiteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<double>> e)
        {
            if (e.EntityView.IsEditing)
            {
                if (((SaisieMisesBtModule)e.EntityView.Module).MiseSaisieProduitCommercial
                    && GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId)
                    &&  ((MisesBtView)e.EntityView.ParentView).VinAlcObtenu != null)
                {
                    if ( !((MisesBtView)e.EntityView.ParentView).VinAlcObtenu.Millesime
                        || !GuidHelper.IsNullOrEmpty(((MisesBtView)e.EntityView.ParentView).MillesimeObtenuId))
                    {
                        if ( !GuidHelper.IsNullOrEmpty(e.EntityView.CondiId) )
                        {
                            Guid stockId = LocalRechercherStockProduitUnique();
                            if ( !GuidHelper.IsNullOrEmpty(stockId))
                            {
                                e.EntityView.ProduitId = stockId;
                            }
                        }
                    }
                }
                if (((INomencConsoView)e.EntityView.Module).NomencConsoView != null)
                {
                    ((INomencConsoView)e.EntityView.Module).NomencConsoView.NotifierDonneeModifiee(
                        e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.ChangementQuantiteNomencItem,
                        qte: e.EntityView.Quantite.GetValueOrDefault());
                }
            }
        }

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid> e)
        {
            e.EntityView.CondiIdChange();
            e.EntityView.MAJPrixUnitaire();
        }

        private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid> e)
        {
            e.EntityView.ProduitIdChange();
            e.EntityView.MAJPrixUnitaire();
        }

        private static void MisesBtDetailsViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            MisesBtDetails misesBtDetail = e.EntityView.UpdatingEntity;
            if (e.EntityView.ProduitObtenu == null && e.EntityView.Quantite!= 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitKeyProperty.Name].Violations
                            .Add(GCErrorKinds.MiseBt.PdtObtenuObligatoire, BusinessViolationLevel.Error, GCErrorsRes.MiseBt.PdtObtenuObligatoire);
            }
            if ( e.EntityView.ProduitObtenu != null
                && e.EntityView.Quantite != 0)
            {
                if ( e.EntityView.ProduitObtenu.Inutilisable )
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ProduitKeyProperty.Name].Violations
                            .Add(GCErrorKinds.Produit.ProduitInutilisable, BusinessViolationLevel.Error, GCErrorsRes.Produit.ProduitInutilisable, e.EntityView.ProduitObtenu.Code);
                }

                ControlerPresenceLot(e);

                if (e.EntityView.Quantite < 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations
                        .Add(GCErrorKinds.MiseBt.QtePositive, BusinessViolationLevel.Error, GCErrorsRes.MiseBt.QtePositive);
                }

                BusinessResult compatibilite = VinAlcRules.EstCompatible(((MisesBtView)e.EntityView.ParentView).VinAlcObtenu, e.EntityView.VinAlcObtenu);
                Nullable<Guid> millesime = ((MisesBtView)e.EntityView.ParentView).MillesimeObtenuId;
                Guid produitId = e.EntityView.ProduitId;
                BusinessResult<Produit> resultatProduit = e.EntityView.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
                e.EntityView.CheckBusinessResult(resultatProduit);
                Produit produit = resultatProduit.Value;
                compatibilite.Merge(VinAlcRules.ComparerMillesimes(((MisesBtView)e.EntityView.ParentView).VinAlcObtenu, e.EntityView.VinAlcObtenu
                    , millesime ,produit.MillesimeId));
                if (compatibilite.HasViolations())
                {
                    e.BusinessResult.Merge(compatibilite);
                }

                Lot lot = null;
                if (GuidHelper.IsNullOrEmpty(e.EntityView.LotId) == false)
                {
                    BusinessResult infoLot;
                    lot = e.EntityView.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.LotId.Value, out infoLot);
                    e.BusinessResult.Merge(infoLot);
                }

                BusinessResult<bool> liaisonfacture = e.EntityView.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).EstProduitContexteChampagneRCA(e.EntityView.ProduitObtenu.Id, e.EntityView.CondiId);
                e.BusinessResult.Merge(liaisonfacture);
                if ( liaisonfacture.IsSuccess)
                {
                    e.BusinessResult.Merge(MisesBtRules.ControlerMisesBtDetailLotTypeCommercialisation(
                        e.EntityView.UpdatingEntity,
                        ((MisesBtView)e.EntityView.ParentView).UpdatingEntity, 
                        e.EntityView.ProduitObtenu, 
                        lot, 
                        (Boolean)liaisonfacture.Value));
                }

                BusinessResult verifCoherence;
                e.EntityView.Verifier_CoherenceGenerale(e.EntityView, out verifCoherence);
                if (verifCoherence.HasViolations())
                {
                    e.BusinessResult.Merge(verifCoherence);
                }

                BusinessResult<ParamMiseBt> paramCuverie = e.EntityView.Module.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ParamMiseBtUIService.DonnerElement();
                e.BusinessResult.Merge(paramCuverie);
                if (paramCuverie.IsSuccess)
                {
                    // contrôles liés à la cuverie
                    e.BusinessResult.Merge(MisesBtRules.ControlerDetailsLiesACuverie(
                        misesBtDetail, Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                        paramCuverie.Value));
                }
            }
        }

        private static void ControlerPresenceLot(EntityInstancePropertyValidatingEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.EntityView.LotId))
            {
                if ( Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif
                    || Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LotIdProperty.Name].Violations
                            .Add(GCErrorKinds.MiseBt.LotObtenuObligatoire, BusinessViolationLevel.Error, GCErrorsRes.MiseBt.LotObtenuObligatoire);
                }
                else
                {
                    ControlerPresenceLotHorsERPEtCuverie(e);
                }
            }
        }

        private static void ControlerPresenceLotHorsERPEtCuverie(EntityInstancePropertyValidatingEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            // Contrôle de la obligationGereLot
            if ( MisesBtRules.EstLotObligatoire(e.EntityView.ProduitObtenu, e.EntityView.FamArtObtenu, e.EntityView.Conditionnement) )
            {
                MisesBtDetails misesBtDetail = e.EntityView.UpdatingEntity;
                e.BusinessResult.AddError(() => misesBtDetail.LotId,
                    GCErrorKinds.MiseBt.LotObtenuObligatoire,
                    GCErrorsRes.MiseBt.LotObtenuObligatoire);
            }
        }

        /// <summary>
        /// Réalise les contrôles de cohérence générale
        /// </summary>
        /// <param name="detailView">Valeur de la vue détail envoyée</param>
        /// <param name="gestionErreur">Liste des erreurs détectées</param>
        public void Verifier_CoherenceGenerale(MisesBtDetailsView detailView, out BusinessResult gestionErreur)
        {
            Requires.NotNull(detailView, "detailView");

            gestionErreur = new BusinessResult();

            // contrôle de l'emplacement
            if (detailView.Module != null
                && ((SaisieMisesBtModule)detailView.Module).CurrentItem.MiseBt.DepotObtenu != null
                && ((SaisieMisesBtModule)detailView.Module).CurrentItem.MiseBt.DepotObtenu.GestionEmplacement
                && ProduitObtenu != null && ProduitObtenu.GestionEmplacement)
            {
                if (GuidHelper.IsNullOrEmpty(detailView.EmplacementId))
                {
                    gestionErreur.EntitiesRef[base.Entity].PropertiesRef[EmplacementIdProperty.Name].Violations.Add(GCErrorKinds.MiseBt.EmplacementObtenuObligatoire
                                                                                                                   , BusinessViolationLevel.Error
                                                                                                                   , GCErrorsRes.MiseBt.EmplacementObtenuObligatoire);
                }
                else
                {
                    BusinessResult res;
                    Emplacement emplacement = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).EmplacementUIService.DonnerElement(detailView.EmplacementId.Value, out res);
                    ThrowBusinessResult(res);
                    if (emplacement == null && !GuidHelper.IsNullOrEmpty(detailView.EmplacementId))
                    {
                        gestionErreur.EntitiesRef[base.Entity].PropertiesRef[EmplacementIdProperty.Name].Violations.Add(GCErrorKinds.Emplacement.EmplacementInexistant
                                                                                                                       , BusinessViolationLevel.Error
                                                                                                                       , GCErrorsRes.Emplacement.EmplacementInexistant);
                    }
                    else if (emplacement != null && !GuidHelper.IsEqual(emplacement.DepotId, ((SaisieMisesBtModule)detailView.Module).CurrentItem.MiseBt.DepotObtenu.Id))
                    {
                        gestionErreur.EntitiesRef[base.Entity].PropertiesRef[EmplacementIdProperty.Name].Violations.Add(GCErrorKinds.Emplacement.EmplacementHorsDepot
                                                                                                                       , BusinessViolationLevel.Error
                                                                                                                       , GCErrorsRes.Emplacement.EmplacementHorsDepot
                                                                                                                       , emplacement.Libelle
                                                                                                                       , ((SaisieMisesBtModule)detailView.Module).CurrentItem.MiseBt.DepotObtenu.Nom);
                    }
                }
            }
            else if (!GuidHelper.IsNullOrEmpty(detailView.EmplacementId))
            {
                gestionErreur.EntitiesRef[base.Entity].PropertiesRef[EmplacementIdProperty.Name].Violations.Add(GCErrorKinds.MiseBt.DepotObtenuSansEmplac
                                                                                                               , BusinessViolationLevel.Error
                                                                                                               , GCErrorsRes.MiseBt.DepotObtenuSansEmplac);
            }

            if (ProduitObtenu != null && Quantite != 0)
            {
                // Contrôle conditionnement obligatoire
                if (Conditionnement == null)
                {
                    gestionErreur.EntitiesRef[base.Entity].PropertiesRef[CondiIdProperty.Name].Violations.Add(GCErrorKinds.Conditionnement.ConditionnementObligatoire
                                                                                                        , BusinessViolationLevel.Error
                                                                                                        , GCErrorsRes.Conditionnement.ConditionnementObligatoire);
                }
                // Contrôle conditionnement loge
                else if (!Conditionnement.Loge)
                {
                     gestionErreur.EntitiesRef[base.Entity].PropertiesRef[ProduitIdProperty.Name].Violations.Add(GCErrorKinds.Conditionnement.ConditionnementNonLoge
                                                                                                            , BusinessViolationLevel.Error
                                                                                                            , GCErrorsRes.Conditionnement.ConditionnementNonLoge
                                                                                                            , Conditionnement != null ? Conditionnement.Code : String.Empty);
                }
            }
        }

        private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBtDetails, MisesBtDetailsView, Nullable<double>> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["PrixUnitaire"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif,
                                                                                                                     BusinessViolationLevel.Error,
                                                                                                                     BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }

        /// <summary>
        /// Méthode appelée lors du changement de la valeur de la propriété
        /// </summary>
        private void CondiIdChange()
        {
            if (((SaisieMisesBtModule)Module).MiseSaisieTireBouche // si c'est une mise tirée bouché
            && IsEditing
            && ((MisesBtView)ParentView).ProduitObtenu != null)
            {
                // Récupération du produit si c'est une mise de vrac
                if (string.Equals(((MisesBtView)ParentView).ProduitObtenu.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    if (!this.ProduitId.Equals(((MisesBtView)ParentView).ProduitObtenuId))
                    {
                        ProduitId = ((MisesBtView)ParentView).ProduitObtenuId.Value;
                    }
                }
                else
                {
                    if (((MisesBtView)ParentView).ProduitObtenu.FamPdtId != null)
                    {
                        FamArtUIService famArtUIService = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService;
                        BusinessResult<FamArt> resultatFamArt = famArtUIService.DonnerElement(((MisesBtView)ParentView).ProduitObtenu.FamPdtId.Value);
                        CheckBusinessResult(resultatFamArt);
                        if (resultatFamArt.Value != null && !GuidHelper.IsNullOrEmpty(resultatFamArt.Value.VinAlcId))
                        {
                            Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElementParCode(resultatFamArt.Value.Code);
                            if (produit != null)
                            {
                                ProduitId = produit.Id;
                            }
                        }
                    }
                }
            }
            if (IsEditing && ((INomencConsoView)Module).NomencConsoView != null)
            {
                NomencConsoLigneView nomencItem = ((INomencConsoView)Module).NomencConsoView.UneLigne(Id);
                if (nomencItem != null
                    && !GuidHelper.IsEqual(CondiId, nomencItem.CondiId))
                {
                    ((INomencConsoView)this.Module).NomencConsoView.NotifierDonneeModifiee(
                        Id,
                        NomencConsoEnum.DonneeModifiee.ChangementCondiId,
                        condiId: CondiId);
                }
            }
        }

        /// <summary>
        /// Méthode appelée lors du changement de la valeur de la propriété
        /// </summary>
        private void ProduitIdChange()
        {
            if (IsEditing)
            {
                if (ProduitObtenu != null && MisesBtRules.EstLotObligatoire(ProduitObtenu, FamArtObtenu, Conditionnement))
                {
                    BusinessResult<Boolean> resultLiaisonFactruation = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).EstProduitContexteChampagneRCA(ProduitObtenu.Id, CondiId);
                    if (CheckBusinessResult(resultLiaisonFactruation))
                    {
                        // Traitement des lots
                        if (resultLiaisonFactruation.Value == true)
                        {
                            using (LotInteropUIManager lotInteropUIManager = new LotInteropUIManager())
                            {
                                BusinessResult<Guid?> resultlot = lotInteropUIManager.DonnerLotNonCommercialisableTirage(ProduitObtenu.Id, ((MisesBtView)ParentView).Dt.Value, CondiId); 
                                if (CheckBusinessResult(resultlot) && !GuidHelper.IsNullOrEmpty(resultlot.Value))
                                {
                                    LotId = resultlot.Value;
                                }
                                else
                                {
                                    LotId = null;
                                }
                            }
                        }
                        else
                        {
                            if (ArticleObtenu != null && GuidHelper.IsNullOrEmpty(ArticleObtenu.LotId) == false)
                            {
                                LotId = ArticleObtenu.LotId;
                            }
                            else if (!GuidHelper.IsNullOrEmpty(LotId))
                            {
                                LotId = null;
                            }
                        }
                    }
                }
                else if (!GuidHelper.IsNullOrEmpty(LotId))
                {
                    LotId = null;
                }
                // Gestion de l'emplacement
                if (ProduitObtenu == null || !ProduitObtenu.GestionEmplacement)
                {
                    if (!GuidHelper.IsNullOrEmpty(EmplacementId))
                    {
                        EmplacementId = null;
                    }
                }
                if ( !isSelectLookupProduit // Il se peut que l'on appelle cette fonction avant l'initialisation du Produit via SelectLookup
                    && ProduitObtenu != null && ProduitObtenu.GestionEmplacement && GuidHelper.IsNullOrEmpty(EmplacementId)
                    && EmplacementParDefaut != null && !GuidHelper.IsEqual(EmplacementId, EmplacementParDefaut.EmplacementId) )
                {
                    EmplacementId = EmplacementParDefaut.EmplacementId;
                }

                if (((INomencConsoView)this.Module).NomencConsoView != null)
                {
                    NomencConsoLigneView nomencItem = ((INomencConsoView)Module).NomencConsoView.UneLigne(Id);
                    if (nomencItem != null
                        && !GuidHelper.IsEqual(ProduitId, nomencItem.ProduitId))
                    {
                        ((INomencConsoView)this.Module).NomencConsoView.NotifierDonneeModifiee(
                            Id,
                            NomencConsoEnum.DonneeModifiee.ChangementProduitId,
                            produitId: ProduitId);
                    }
                }

                if (!((SaisieMisesBtModule)Module).MiseSaisieTireBouche) // Cas d'une mise tirée bouchée ou le produit en cours d'insertion n'est pas encore valoriser.
                {
                    if (ProduitObtenu != null)
                    {
                        UniteStockId = ProduitObtenu.UniteStockId;
                        if (!GuidHelper.IsEqual(CondiId, ProduitObtenu.CondiProduitId))
                        {
                            CondiId = ProduitObtenu.CondiProduitId == null ? Guid.Empty : ProduitObtenu.CondiProduitId.Value;
                        }
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(UniteStockId))
                    {
                        UniteStockId = StockCst.UniteStockCode.Quantite;
                    }
                }
                if (ProduitObtenu != null)
                {
                    // Mise à jour uniquement si id différents
                    if (!GuidHelper.IsEqual(EmballageId, ProduitObtenu.EmballageId))
                    {
                        EmballageId = ProduitObtenu.EmballageId;
                    }
                }
                else if (!GuidHelper.IsNullOrEmpty(EmballageId))
                {
                    EmballageId = null;
                }

                RenseignerProduitKey(this);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CondiId
        {
            get { return GetValue(CondiIdProperty); }
            set { SetValue(CondiIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Qualite
        {
            get { return GetValue(QualiteProperty); }
            set { SetValue(QualiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Quantite
        {
            get { return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> PrixUnitaire
        {
            get { return GetValue(PrixUnitaireProperty); }
            set { SetValue(PrixUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> NomenclatureId
        {
            get { return GetValue(NomenclatureIdProperty); }
            set { SetValue(NomenclatureIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> EmplacementId
        {
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> EmballageId
        {
            get { return GetValue(EmballageIdProperty); }
            set { SetValue(EmballageIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> ClientId
        {
            get { return GetValue(ClientIdProperty); }
            set { SetValue(ClientIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<MisesBtFournituresView> Fournitures
        {
            get { return GetValue(FournituresProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeContenant
        {
            get { return GetValue(CodeContenantProperty); }
            set { SetValue(CodeContenantProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> ListeContenantId
        {
            get { return GetValue(ListeContenantIdProperty); }
            set { SetValue(ListeContenantIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MvtStockInstructionView MvtStockInstruction
        {
            get { return GetValue(MvtStockInstructionProperty); }
        }
        #endregion
        #region Accesseurs produit

        /// <summary>
        /// Produit obtenu dans la mise en bouteille en cours
        /// </summary>
        public Produit ProduitObtenu
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitId) == false)
                {
                    BusinessResult error;
                    Produit result = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitId, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Méthode chargée de renvoyer, pour le produit obtenu, le tri à appliquer lors de la récupération du
        /// libellé des produits dans la liste de recherche
        /// </summary>
        public string TriProduitObtenu
        {
            get
            {
                if (ProduitObtenu == null)
                {
                    return string.Empty;
                }

                return ProduitObtenu.Code;
            }
        }

        /// <summary>
        /// Article obtenu
        /// </summary>
        public Article ArticleObtenu
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitId) == false)
                {
                    BusinessResult error;
                    Article result = Module.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(ProduitId, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Famille article liée au produit obtenu
        /// </summary>
        public FamArt FamArtObtenu
        {
            get
            {
                if (ProduitObtenu != null && !GuidHelper.IsNullOrEmpty(ProduitObtenu.FamPdtId))
                {
                    BusinessResult error;
                    FamArt result = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(ProduitObtenu.FamPdtId.Value, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Rubrique VinAlc liée à la famille article
        /// </summary>
        public VinAlc VinAlcObtenu
        {
            get
            {
                if (FamArtObtenu != null && !GuidHelper.IsNullOrEmpty(FamArtObtenu.VinAlcId))
                {
                    BusinessResult error;
                    VinAlc result = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElementParCode(FamArtObtenu.Code, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        public EntityKey ProduitKey
        {
            get { return GetValue(ProduitKeyProperty); }
            set { SetValue(ProduitKeyProperty, value); }
        }

        private void RenseignerProduitKey(MisesBtDetailsView viewDetail)
        {
            ProduitListe produitListe = new ProduitListe();
            if (!GuidHelper.IsNullOrEmpty(ProduitId))
            {
                produitListe.Id = ProduitId;
                produitListe.ProduitInfosListe = new ProduitInfosListe();
                produitListe.ProduitInfosListe.CondiId = GuidHelper.IsNullOrEmpty(CondiId) ? (Guid?)null : CondiId;
            }
            viewDetail.ProduitKey = EntityKey.Create(produitListe);
        }

        #endregion Accesseurs produit

        #region Accesseurs conditionnement

        /// <summary>
        /// Volume du conditionnement obtenu
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("Centilisation")]
        [DependOn("Quantite")]
        public decimal Volume
        {
            get
            {
                return StockRules.ConvQtStockVersVolume((Quantite.GetValueOrDefault()), !string.IsNullOrEmpty(UniteStockId) ? UniteStockId : StockCst.UniteStockCode.Quantite,
                                                                    Conditionnement != null ? Conditionnement.Volume : 0, Emballage != null ? Emballage.QtColis : 0);
            }
        }

        /// <summary>
        /// Centilisation du conditionnement obtenu
        /// </summary>
        [DependOn("CondiId")]
        public decimal Centilisation
        {
            get
            {
                if (Conditionnement == null)
                {
                    return 0;
                }

                return Conditionnement.Volume;
            }
        }

        /// <summary>
        /// Libellé du conditionnement obtenu
        /// </summary>
        [DependOn("CondiId")]
        public string CondiLib
        {
            get
            {
                if (Conditionnement == null)
                {
                    return "";
                }

                return Conditionnement.LibCourt;
            }
        }

        /// <summary>
        /// Conditionnement obtenu
        /// </summary>
        public Conditionnement Conditionnement
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(CondiId) == false)
                {
                    BusinessResult error;
                    Conditionnement result = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(CondiId, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        #endregion Accesseurs conditionnement

        #region Accesseurs emballages

        /// <summary>
        /// Emballage obtenu
        /// </summary>
        public Emballage Emballage
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(EmballageId) == false)
                {
                    BusinessResult error;
                    Emballage result = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).EmballageUIService.DonnerElement(EmballageId.Value, out error);
                    ThrowBusinessResult(error);
                    return result;
                }

                return null;
            }
        }

        #endregion Accesseurs emballages

        #region Accesseurs emplacements défaut

        /// <summary>
        /// Retourne l'emplacement par défaut du produit obtenu sur le dépôt obtenu
        /// </summary>
        public EmplacementDepotDefaut EmplacementParDefaut
        {
            get
            {
                if (ParentView != null && !GuidHelper.IsNullOrEmpty(((MisesBtView)ParentView).ProduitUtiliseDepotId))
                {
                    BusinessResult erreur;
                    EmplacementDepotDefaut result = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).EmplacementDepotDefautUIService.DonnerElement(((MisesBtView)ParentView).ProduitUtiliseDepotId, out erreur);
                    ThrowBusinessResult(erreur);
                    return result;
                }

                return null;
            }
        }

        #endregion Accesseurs emplacements défaut

        #region Libellés

        /// <summary>
        /// Retourne le Libellé court du ProduitObtenu
        /// </summary>
        [DependOn("ProduitId")]
        public string ProduitLib
        {
            get
            {
                if (ProduitObtenu == null)
                {
                    return "";
                }
                return ProduitObtenu.LibCourt;
            }
        }

        #endregion Libellés

        #region Droits d'accès

        /// <summary>
        /// Droit de l'emplacement obtenu
        /// </summary>
        [DependOn("DepotEmplacementDependOn")]
        [DependOn("ProduitId")]
        public RightType EmplacementObtenuCellRightType
        {
            get
            {
                if (ProduitObtenu == null || ((MisesBtView)ParentView).DepotObtenu == null)
                {
                    return RightType.NoAccess;
                }
                else
                {
                    return RightTypeHelper.ReadOnlyToRightType(!(ProduitObtenu.GestionEmplacement && ((MisesBtView)ParentView).DepotObtenu.GestionEmplacement) // Si produit n'utilise pas les emplacement 
                                                               && GuidHelper.IsNullOrEmpty(EmplacementId));                                            // et que l'on a pas d'emplacement inscrit
                }
            }
        }

        /// <summary>
        /// On fait une depedence sur cette variable en mettant a jours le produitKey
        /// car DependOn ne fonctionne pas dans cette situation.
        /// </summary>
        public Boolean DepotEmplacementDependOn
        {
            get
            {
                return GetValue(DepotEmplacementDependOnProperty);
            }
            set
            {
                SetValue(DepotEmplacementDependOnProperty, value);
            }
        }

        /// <summary>
        /// Récupération des paramètres des stocks
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult error;
                ParamStock result = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out error);
                ThrowBusinessResult(error);
                return result;
            }
        }

        /// <summary>
        /// Permet de calculer le degré alcool à partir du triptyque :
        /// Volume/degré volume/volume alcool pur
        /// </summary>
        [DependOn("Volume")]
        public double Degre
        {
            get
            {
                return GetValue(DegreProperty);
            }
            set
            {
                SetValue(DegreProperty, value);
            }
        }

        /// <summary>
        /// Permet de calculer le volume d'alcool pur à partir du triptyque :
        /// Volume/degré volume/volume alcool pur
        /// </summary>
        [DependOn("Volume")]
        [DependOn("Degre")]
        public double VolumeEnAlcoolPur
        {
            get
            {
                double degVin = 0.00;
                if (ParentView != null)
                {
                    degVin = ((MisesBtView)ParentView).Degre.Value;
                }
                return VinAlcRules.CalculerVolumeEnAlcoolPur((double)Volume, degVin);
            }
        }

        public bool EstEnEdition
        {
            get { return GetValue<bool>(EstEnEditionProperty); }
            set { SetValue<bool>(EstEnEditionProperty, value); }
        }

        #region Programmes de visibilité

        /// <summary>
        /// Récupère le droit d'accès au numéro de lot en cours
        /// </summary>
        [DependOn("ProduitId")]
        public RightType LotObtenuRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(ProduitObtenu == null); }
        }

        /// <summary>
        /// Récupère le droit d'accès de la nomenclature en cours
        /// </summary>
        [DependOn("ProduitId")]
        public RightType NomencCellRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(NomencReadOnly); }
        }

        /// <summary>
        /// Récupère le droit d'accès du client en cours
        /// </summary>
        [DependOn("ProduitId")]
        public RightType ClientCellRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(NomencClientReadOnly); }
        }

        private void ChargerNomencReadOnly()
        {
            if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Nomenclature)
                && !GuidHelper.IsNullOrEmpty(ProduitId))
            {
                Boolean itemReadOnly;
                Boolean clientReadOnly;
                BusinessResult errors;
                ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(
                    ProduitId, 
                    ProduitCst.NomencSortie.Mixte.GetDataValue(), 
                    out itemReadOnly, out clientReadOnly,
                    out errors);
                CheckBusinessResult(errors);

                _nomencReadOnly = ! itemReadOnly;
                _nomencClientReadOnly = ! clientReadOnly;
                _nomencVisibiliteProduit = ProduitId;
            }
            else
            {
                _nomencReadOnly = true;
                _nomencClientReadOnly = true;
                _nomencVisibiliteProduit = null;
            }
        }

        public Boolean NomencReadOnly
        {
            get
            {
                if ( GuidHelper.IsNullOrEmpty(ProduitId ))
                {
                    return true;
                }
                else if (!GuidHelper.IsEqual(_nomencVisibiliteProduit, ProduitId))
                {
                    ChargerNomencReadOnly();
                }
                return _nomencReadOnly;
            }
        }

        public Boolean NomencClientReadOnly
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitId))
                {
                    return true;
                }
                else if (!GuidHelper.IsEqual(_nomencVisibiliteProduit, ProduitId))
                {
                    ChargerNomencReadOnly();
                }
                return _nomencClientReadOnly;
            }
        }

        /// <summary>
        /// Détermine si le mode saisie 'fournitures' est possible
        /// </summary>
        public bool FournituresReadOnly
        {
            get
            {
                return GetValue(FournituresReadOnlyProperty);
            }
            set
            {
                if (FournituresReadOnly != value)
                {
                    SetValue(FournituresReadOnlyProperty, value);
                }
            }
        }

        #endregion Programmes de visibilité

        #endregion Droits d'accès

        private void MAJPrixUnitaire()
        {
            if (ParamStock != null
              && ParamStock.ValorisationStock
              && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Calcul
              && ProduitObtenu != null)  // Récupération du prix de revient
            {
                PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(ProduitObtenu.Id);
            }
        }
    }
}
