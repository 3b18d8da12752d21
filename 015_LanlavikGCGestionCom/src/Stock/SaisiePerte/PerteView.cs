using System;
using Lanlavik.ComponentModel;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System.Globalization;


namespace Lanlavik.GC.GestionCom.Stock.SaisiePerte
{
	public class PerteView : EntityViewBase<Perte>
	{
		public static readonly ViewValueProperty<Perte, PerteView, RightType> ContenantRightTypeProperty = new ViewValueProperty<Perte, PerteView, RightType>("ContenantRightType");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Perte, PerteView> PerteViewInstance = new EntityInstanceProperty<Perte, PerteView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, string> CommentaireProperty = new EntityValueProperty<Perte, PerteView, string>("Commentaire");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid> DepotIdProperty = new EntityValueProperty<Perte, PerteView, Guid>("DepotId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, DateTime?> DtProperty = new EntityValueProperty<Perte, PerteView, DateTime?>("Dt");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, DateTime?> DtSystemeProperty = new EntityValueProperty<Perte, PerteView, DateTime?>("DtSysteme");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid> IdProperty = new EntityValueProperty<Perte, PerteView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid?> MiseBtIdProperty = new EntityValueProperty<Perte, PerteView, Guid?>("MiseBtId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid?> DegorgementIdProperty = new EntityValueProperty<Perte, PerteView, Guid?>("DegorgementId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<Perte, PerteView, Guid>("MvtComptaMatId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid> MvtStockIdProperty = new EntityValueProperty<Perte, PerteView, Guid>("MvtStockId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, int?> NrPieceProperty = new EntityValueProperty<Perte, PerteView, int?>("NrPiece");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, string> NrProcesVerbalProperty = new EntityValueProperty<Perte, PerteView, string>("NrProcesVerbal");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, string> ObservationsDRMDematProperty = new EntityValueProperty<Perte, PerteView, string>("ObservationsDRMDemat");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, Guid> SocieteIdProperty = new EntityValueProperty<Perte, PerteView, Guid>("SocieteId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Perte, PerteView, StockCst.TypePerteEnum> TypePerteProperty = new EntityValueProperty<Perte, PerteView, StockCst.TypePerteEnum>("TypePerte");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Perte, PerteView, PerteDetail, PerteDetailView> DetailsProperty = new EntityListProperty<Perte, PerteView, PerteDetail, PerteDetailView>("Details");

        #region RightType properties

        #region NrProcesVerbal

        [DependOn("TypePerte")]
        public RightType NrProcesVerbalRightType
        {
            get
            {
                if (TypePerte == StockCst.TypePerteEnum.Destruct)
                    return RightType.ReadWrite;
                else
                    return RightType.ReadOnly;
            }
        }

        #endregion

        #region Emplacement

        [DependOn("DepotId")]
        public RightType EmplacementRightType
        {
            get
            {
                return DepotGestionEmplacement ? RightType.ReadWrite : RightType.Invisible;
            }
        }

        /// <summary>
        /// Permet de savoir si dans la configuration stock du dépôt il y a un emplacement par défaut ce qui signifie qu'un emplacement est géré
        /// </summary>
        public bool DepotGestionEmplacement
        {
            get
            {
                if (!DepotId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    var emplacementDepotDefaut = stockProvider.EmplacementDepotDefautUIService.DonnerElement(DepotId, out result);
                    base.CheckBusinessResult(result);

                    if (result.IsSuccess && emplacementDepotDefaut != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

        #region Observation

        [DependOn("TypePerte")]
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public RightType ObservationRightType
        {
            get
            {
                if (EntrepotFiscalUtilise != null && EntrepotFiscalUtilise.ParamEntrFiscId.HasValue)
                {
                    var resultParamEntrFisc = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(EntrepotFiscalUtilise.ParamEntrFiscId.Value);
                    if (CheckBusinessResult(resultParamEntrFisc) &&
                        resultParamEntrFisc.Value != null &&
                        resultParamEntrFisc.Value.EstDematDRM)
                    {
                        if (TypePerte == StockCst.TypePerteEnum.Destruct ||
                            (resultParamEntrFisc.Value.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DemaO && TypePerte == StockCst.TypePerteEnum.Expedit))
                        {
                            return RightType.ReadWrite;
                        }
                        else
                        {
                            return RightType.ReadOnly;
                        }
                    }
                    else
                    {
                        return RightType.Invisible;
                    }
                    
                }
                else
                {
                    return RightType.Invisible;
                }
            }
        }

        #endregion

        #region ContenantRightType, TypePerteDouaneAccessible

        public static RightType ContenantRightType
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    return RightType.ReadWrite;

                return RightType.Invisible;
            }
        }

        /// <summary>
        /// Permet de savoir si au moins un produit détaillé est risqué de provoquer un PE lors du mouvement de pertes
        /// </summary>
        [DependOn("Details.Count")]
        public bool TypePerteDouaneAccessible
        {
            get
            {
                bool result = true;

                if (Details.Count > 0)
                {
                    foreach (var detail in Details)
                    {
                        // Si produit logé existe il y a génération de PE donc accés interdit
                        if (detail.EstProduitLoge)
                        {
                            result = false;
                            break;
                        }
                    }
                }

                return result;
            }
        }

        #endregion
        #endregion

        #region EntrepotFiscalUtilise
        /// <summary>
        /// Permet de récupérer l'entrepot fiscal a utiliser pour cette perte
        /// </summary>
        public EntrFisc EntrepotFiscalUtilise
        {
            get
            {
                if (!DepotId.IsNullOrEmpty() && !SocieteId.IsNullOrEmpty())
                {
                    BusinessResult result;

                    var depotSociete = stockProvider.DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, DepotId, out result);

                    if (CheckBusinessResult(result) && depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        BusinessResult resultBis;

                        var entrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out resultBis);
                        result.Merge(resultBis);

                        if (CheckBusinessResult(result) && entrFisc != null)
                        {
                            return entrFisc;
                        }
                    }
                }

                return null;
            }
        }
        #endregion



        public PerteView()
		{
			PerteViewInstance.SetDefaultValues += (sender, e) =>
			{
				e.NewEntity.Id = Guid.NewGuid();

				BusinessResult<DepotSociete> result = Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();
				if (CheckBusinessResult(result) && result.Value != null && !result.Value.EntrFiscId.IsNullOrEmpty())
				{
					e.NewEntity.SocieteId = result.Value.SocieteId;
					e.NewEntity.DepotId = result.Value.DepotId;
				}

				//Initialiser la propriété Date par la date du jour
				e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;

				//Initialiser la propriété TypePerte par défaut
				e.NewEntity.TypePerte = StockCst.TypePerteEnum.Manquant;
			};

			PerteViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Perte, PerteView>>(PerteViewInstance_Validating);

			TypePerteProperty.Changing += (s, e) =>
				{
					// Le numéro du procès verbal n'est conservé que pour une perte de type destruction
					if (e.EntityView == this && e.ProposedValue != StockCst.TypePerteEnum.Destruct && !string.IsNullOrEmpty(this.NrProcesVerbal))
					{
						this.NrProcesVerbal = string.Empty;
					}
				};
		}

		static PerteView()
		{
			ObservationsDRMDematProperty.MaxLength = CommonCst.TailleDonnees.OBSERVATIONS_DEMATDRM_TAILLE;

			TypePerteProperty.Changed += TypePerteProperty_Changed;
		}

		#region EntityEvents

		static void TypePerteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Perte, PerteView, StockCst.TypePerteEnum> e)
		{
			BusinessResult result = new BusinessResult();

			// Controler que l'on ne quitte pas le type de perte élaboration s'il y a un produit BVD dans les détails
			if (e.OldValue == StockCst.TypePerteEnum.Elaboration)
			{
				foreach (PerteDetailView detail in e.EntityView.Details)
				{
					// Si un produit est un BVD => erreur
					if (string.Equals(ProduitCst.IdentifiantProduitDeriveCst.BVD, detail.ProduitDetail.ProduitUtilise.ProduitDeriveId, StringComparison.OrdinalIgnoreCase))
					{
						result.AddError(BusinessErrorKindsGestionCom.Perte.ProduitBVDHorsPerteElaboration, BusinessErrorResGestionCom.Perte.ProduitBVDHorsPerteElaboration, detail.ProduitDetail.ProduitUtilise.Code);
						break;
					}
				}
			}

			// Si erreur remettre la valeur à l'ancienne
			if (!e.EntityView.CheckBusinessResult(result))
				e.EntityView.TypePerte = e.OldValue;
		}

		void PerteViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Perte, PerteView> e)
		{
			if (e.EntityView != this)
				return;
			this.ControlerDateSaisieCampagneEtDrm(e);

			PerteRules.ControlerPerte(e.EntityView.UpdatingEntity, e.EntityView.ObservationRightType, e.BusinessResult);
		}

        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Perte, PerteView> e)
        {
            if (this.Dt.HasValue)
            {
                List<Guid> lstdepotId = new List<Guid>();
                lstdepotId.Add(this.DepotId);
                var result = Lanlavik.ServiceModel.ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, lstdepotId, this.Dt.Value);
                e.BusinessResult.Merge(result);
                if (e.BusinessResult.IsSuccess && result.Value == false)
                {
                    var instance = e.EntityView.Entity;
                    e.BusinessResult.AddError<DateTime>(() => instance.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }

                if (e.BusinessResult.IsSuccess)
                {
                    bool estEnCours;
                    DateTime moisApremierDRMEnCours;
                    var resultIDRMEnCours = Lanlavik.ServiceModel.ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, lstdepotId, this.Dt.Value, out estEnCours, out moisApremierDRMEnCours);
                    e.BusinessResult.Merge(resultIDRMEnCours);
                    if (e.BusinessResult.IsSuccess && resultIDRMEnCours.Value == false)
                    {
                        var instance = e.EntityView.Entity;
                        if (estEnCours == true)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", 
                                moisApremierDRMEnCours.ToString("MM/yyyy", CultureInfo.CurrentCulture), Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError<DateTime>(() => instance.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                                return;
                            }
                            else
                            {
                                e.BusinessResult.AddWarning<DateTime>(() => instance.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }
		#endregion

        #region DataProvider
        private StockDataProvider stockProvider
        {
            get
            {
                //Retourne le dataprovider
                return Module.InstanceFor<StockDataProvider>();
            }
        }

        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return Module.InstanceFor<ParametreComptaMatDataProvider>(); }
        }
        #endregion

        #region AccessibiliteSocieDepotEmplt
        public void AccessibiliteSocieDepotEmplt()
        {
            this.RaisePropertyChanged("Details");
        }

        [DependOn("Details.Count")]
        public RightType SocieDepotEmpltAccessible
        {
            get
            {
                return (Details != null ? Details.Count : 0) < 1 ? RightType.ReadWrite : RightType.ReadOnly;
            }
        }
        #endregion

        #region ParametreStock
        /// <summary>
        /// Permet de chargé le paramétrage du service 
        /// </summary>
        /// <returns> Le paramétrage </returns>
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult result;
                var param = stockProvider.ParamStockUIService.DonnerElement(out result);

                base.ThrowBusinessResult(result);

                return param;
            }
        }
        #endregion

        #region VisibiliteColonnes
        public static RightType MillesimeRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible);
            }
        }

        public static RightType CuveeRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Cuvee).Visible);
            }
        }

        public static RightType AlcoolFortRightType
        {
            get
            {
                return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.AlcoolFort).Visible ? RightType.ReadWrite : RightType.Invisible;
            }
        }

        public static RightType EtatFiscRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.EtatFiscal));
            }
        }
        #endregion

        #region DetentionDroitRightType
        /// <summary>
        /// Propriété permettant de savoir si la colonne en masse/detention est Readonly
        /// </summary>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public RightType DetentionDroitRightType
        {
            get
            {
                //Initialisation résultat
                BusinessResult result = new BusinessResult();

                // Recherche un cheps pour savoir s'il y a une colonne en masse/detention a afficher
                BusinessResult businessStatus;
                var tcheps = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible(out businessStatus).ToList();
                base.ThrowBusinessResult(businessStatus);

                bool findTcheps = false;
                BusinessResult resultVinAlc;
                var tParamVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out resultVinAlc).ToList();
                base.ThrowBusinessResult(resultVinAlc);

                foreach (EntrFisc tchep in tcheps)
                {
                    if (EntrFiscRules.AfficherColonneDetention(tchep, VinAlcRules.EstPaiementMiseBt(tParamVinAlc)))
                    {
                        findTcheps = true;
                        break;
                    }
                }

                if (!findTcheps)
                {
                    base.ThrowBusinessResult(result);
                    return RightType.Invisible;
                }
                return RightTypeHelper.ReadOnlyToRightType(!EntrFiscRules.AfficherColonneDetention(EntrepotFiscalUtilise, VinAlcRules.EstPaiementMiseBt(tParamVinAlc)));
            }
        }

        #endregion DetentionDroitRightType

        #region Propriétés de l'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return base.GetValue<string>(CommentaireProperty); }
            set { base.SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return base.GetValue<Guid>(DepotIdProperty); }
            set { base.SetValue<Guid>(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return base.GetValue<DateTime?>(DtProperty); }
            set { base.SetValue<DateTime?>(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return base.GetValue<DateTime?>(DtSystemeProperty); }
            set { base.SetValue<DateTime?>(DtSystemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MiseBtId
        {
            get { return base.GetValue<Guid?>(MiseBtIdProperty); }
            set { base.SetValue<Guid?>(MiseBtIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DegorgementId
        {
            get { return base.GetValue<Guid?>(DegorgementIdProperty); }
            set { base.SetValue<Guid?>(DegorgementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtComptaMatId
        {
            get { return base.GetValue<Guid>(MvtComptaMatIdProperty); }
            set { base.SetValue<Guid>(MvtComptaMatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return base.GetValue<Guid>(MvtStockIdProperty); }
            set { base.SetValue<Guid>(MvtStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return base.GetValue<int?>(NrPieceProperty); }
            set { base.SetValue<int?>(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrProcesVerbal
        {
            get { return base.GetValue<string>(NrProcesVerbalProperty); }
            set { base.SetValue<string>(NrProcesVerbalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ObservationsDRMDemat
        {
            get { return base.GetValue<string>(ObservationsDRMDematProperty); }
            set { base.SetValue<string>(ObservationsDRMDematProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return base.GetValue<Guid>(SocieteIdProperty); }
            set { base.SetValue<Guid>(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypePerteEnum TypePerte
        {
            get { return base.GetValue<StockCst.TypePerteEnum>(TypePerteProperty); }
            set { base.SetValue<StockCst.TypePerteEnum>(TypePerteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<PerteDetailView> Details
        {
            get { return base.GetValue<ListView<PerteDetailView>>(DetailsProperty); }
        }

        #endregion
    }
}
