using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Base;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using System.Windows;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
using System.Globalization;


namespace Lanlavik.GC.GestionCom.Stock.SaisieCapsuleAchat
{
	public class CapsuleAchatView : Lanlavik.Windows.Data.EntityViewBase<CapsuleAchat>
	{
		#region Description des propriétés

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<CapsuleAchat, CapsuleAchatView> CapsuleAchatViewInstance;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid> IdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, ParametreCst.TypeCapsuleEnum> TypeCapsuleProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid?> FournisseurIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, string> NrDaaDsaProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid> DepotIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid> SocieteIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid> MvtStockIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, int?> NrPieceProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, string> CommentaireProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, DateTime?> DtProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, DateTime?> DtSystemeProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid?> MvtComptaMatIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CapsuleAchat, CapsuleAchatView, string> TypeTitreMvtsIdProperty;
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<CapsuleAchat, CapsuleAchatView, CapsuleAchatDetail, CapsuleAchatDetailView> DetailsProperty;

		static CapsuleAchatView()
		{
			CapsuleAchatViewInstance = new EntityInstanceProperty<CapsuleAchat, CapsuleAchatView>();
			IdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid>("Id");
			TypeCapsuleProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, ParametreCst.TypeCapsuleEnum>("TypeCapsule");
			FournisseurIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid?>("FournisseurId");
			NrDaaDsaProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, string>("NrDaaDsa");
			DepotIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid>("DepotId");
			SocieteIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid>("SocieteId");
			MvtStockIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid>("MvtStockId");
			NrPieceProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, int?>("NrPiece");
			CommentaireProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, string>("Commentaire");
			DtProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, DateTime?>("Dt");
			DtSystemeProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, DateTime?>("DtSysteme");
			MvtComptaMatIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, Guid?>("MvtComptaMatId");
			TypeTitreMvtsIdProperty = new EntityValueProperty<CapsuleAchat, CapsuleAchatView, string>("TypeTitreMvtsId");
			DetailsProperty = new EntityListProperty<CapsuleAchat, CapsuleAchatView, CapsuleAchatDetail, CapsuleAchatDetailView>("Details");
			NrDaaDsaProperty.MaxLength = 21;
		}

		#endregion

		#region Constructeur

		public CapsuleAchatView()
		{
			//CapsuleAchatViewInstance
			CapsuleAchatViewInstance.SetDefaultValues += CapsuleAchatViewInstance_SetDefaultValues;
			CapsuleAchatViewInstance.Validating += CapsuleAchatViewInstance_Validating;

			//TypeCapsule
			TypeCapsuleProperty.Changed += TypeCapsuleProperty_Changed;

            //FournisseurId
			FournisseurIdProperty.Changing += FournisseurIdProperty_Changing;
		}

        /// <summary>
        /// Méthode permettant de vérifier si la date de saisie est bien incluse dans une campagne ouverte
        /// </summary>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<CapsuleAchat, CapsuleAchatView> e)
        {
            if (Dt.HasValue)
            {
                List<Guid> revendeurIds = new List<Guid>();
                revendeurIds.Add(DepotId);
                BusinessResult<bool> resultat = 
                    ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(SocieteId, revendeurIds, Dt.Value);
                e.BusinessResult.Merge(resultat);
                if (e.BusinessResult.IsSuccess)
                {
                    if (!resultat.Value)
                    {
                        CapsuleAchat capsule = e.EntityView.Entity;
                        e.BusinessResult.AddError<DateTime>(() => capsule.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
                                                       BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                    }
                }
                
                if (e.BusinessResult.IsSuccess)
                {
                    bool estNotifie;
                    DateTime periodeDrmEnCours;
                    BusinessResult<bool> resultatDRM = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(SocieteId, revendeurIds, Dt.Value, out estNotifie, out periodeDrmEnCours);
                    e.BusinessResult.Merge(resultatDRM);

                    if (e.BusinessResult.IsSuccess)
                    {
                        if (!resultatDRM.Value)
                        {
                            CapsuleAchat capsule = e.EntityView.Entity;
                            if (estNotifie)
                            {
                                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
                                                                                                  periodeDrmEnCours.ToString("MM/yyyy", CultureInfo.CurrentCulture),
                                                                                                  Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                {
                                    e.BusinessResult.AddError<DateTime>(() => capsule.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                                                        BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                                }
                                else
                                {
                                    e.BusinessResult.AddWarning<DateTime>(() => capsule.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                                                                   BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                                }
                            }
                        }
                    }
                }
            }
        }
		#endregion

        #region Méthodes

		private void CapsuleAchatViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CapsuleAchat, CapsuleAchatView> e)
		{
            if (e.EntityView != this)
                return;
            ControlerDateSaisieCampagneEtDrm(e);

			bool pasDroitCreation;

            if (e.EntityView.CatImposableRightType == RightType.Display)
            {
                pasDroitCreation = true;
            }
            else
            {
                pasDroitCreation = false;
            }

			e.BusinessResult.Merge(CapsuleAchatRules.ControlerCapsuleAchat(e.EntityView.UpdatingEntity, pasDroitCreation));
		}

		private void TypeCapsuleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CapsuleAchat, CapsuleAchatView, ParametreCst.TypeCapsuleEnum> e)
		{
            if (Details.Count > 0)
            {
                Details.Clear();
            }

			if (ListeCapsuleEntete.Count <= 8 && ListeCapsuleEntete.Count > 0)
			{
				foreach (Capsule capsule in ListeCapsuleEntete.OrderBy(capsule => capsule.Volume).ToList())
				{
					CapsuleAchatDetail detail = new CapsuleAchatDetail();
					detail.CapsuleId = capsule.Id;
					detail.Id = Guid.NewGuid();
					detail.PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(capsule.Id);

					Details.AddEntity(detail);
				}
				Details.CurrentItem.EndEdit();
			}

			if (e.CurrentValue == ParametreCst.TypeCapsuleEnum.CapsulePerte)
			{
				NrDaaDsa = null;
			}
		}

		private void FournisseurIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CapsuleAchat, CapsuleAchatView, Guid?> e)
		{
            if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                BusinessResult resultatRecuperation;
                var fournisseur = e.EntityView.Module.InstanceFor<TiersDataProvider>().FournisseurUIService.DonnerElement(e.ProposedValue.Value, out resultatRecuperation);
                e.BusinessResult.Merge(resultatRecuperation);

                if (resultatRecuperation.IsSuccess)
                {
                    if (fournisseur.Inutilisable)
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Tiers.TiersInutilisable, BusinessErrorResGestionCom.Tiers.FournisseurInutilisable, fournisseur.Code);
                    }
                }
            }
		}

        private void CapsuleAchatViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CapsuleAchat, CapsuleAchatView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;

            BusinessResult businessResultEntrFiscDefaut;
            
            BusinessResult<DepotSociete> resultTrouveDepotEntree = this.Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(resultTrouveDepotEntree))
            {
                if (resultTrouveDepotEntree.Value != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(resultTrouveDepotEntree.Value.EntrFiscId))
                    {
                        e.NewEntity.DepotId = resultTrouveDepotEntree.Value.DepotId;
                        e.NewEntity.SocieteId = resultTrouveDepotEntree.Value.SocieteId;
                    }
                }
            }

            // Récupération de l'entrepot fiscal du dépot (un depot n'a pas forcément d'entrepot fiscal)
            if (e.NewEntity.DepotId != Guid.Empty && e.NewEntity.SocieteId != Guid.Empty)
            {
                BusinessResult businessResultEntrepot;
                EntrFiscLookup entrFiscLookup = ServiceProviderHelper<IDepotService>.Instance.RenvoyerEntrFiscLookup(e.NewEntity.SocieteId, e.NewEntity.DepotId, out businessResultEntrepot);

                if (!businessResultEntrepot.IsSuccess)
                {
                    AffichageErreurs.Afficher(businessResultEntrepot);
                }
                else
                {
                    if (entrFiscLookup != null)
                    {
                        //on ne peut pas récupérer toute l'entité car la fermeture d'un dépot passe par les entrfisc
                        if (entrFiscLookup.CapsBanal == true)
                        {
                            e.NewEntity.TypeCapsule = ParametreCst.TypeCapsuleEnum.CapsuleBanale;
                        }
                        else if (entrFiscLookup.CapsPerso == true)
                        {
                            e.NewEntity.TypeCapsule = ParametreCst.TypeCapsuleEnum.CapsulePerso;
                        }
                    }
                }
            }

            e.NewEntity.FournisseurId = ServiceProviderHelper<ICapsuleAchatService>.Instance.DerniereCapsuleAchatFournisseurId(out businessResultEntrFiscDefaut);

            if (!GuidHelper.IsNullOrEmpty(e.NewEntity.FournisseurId))
            {
                Fournisseur fournisseur;
                BusinessResult businesResultDonnerElement;
                fournisseur = this.Module.InstanceFor<TiersDataProvider>().FournisseurUIService.DonnerElement(e.NewEntity.FournisseurId.Value, out businesResultDonnerElement);
                ThrowBusinessResult(businesResultDonnerElement);
                if (fournisseur == null || fournisseur.Inutilisable)
                {

                    e.NewEntity.FournisseurId = null;
                }
            }

            if (!businessResultEntrFiscDefaut.IsSuccess)
            {
                AffichageErreurs.Afficher(businessResultEntrFiscDefaut);
            }

            if (ListeCapsuleEntete.Count <= 8)
			{
				foreach (Capsule capsule in ListeCapsuleEntete.OrderBy(capsule => capsule.Volume).ToList())
				{
					CapsuleAchatDetail detail = new CapsuleAchatDetail();
					detail.CapsuleAchatId = e.NewEntity.Id;
					detail.Id = Guid.NewGuid();
					detail.CapsuleId = capsule.Id;
					detail.PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(capsule.Id);
					e.NewEntity.Details.Add(detail);
				}
			}
        }
		#endregion

        #region Propriétés
        public List<Capsule> ListeCapsuleEntete
        {
            get
            {
                BusinessResult businessResult;

                ParametreCst.TypeCapsuleEnum typeCapsule = this.TypeCapsule; 

                List<Capsule> ListeCapsule;

                ListeCapsule = this.Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerListeParType(this.TypeCapsule, out businessResult).ToList().FindAll(capsule => !capsule.Inutilisable);
                ThrowBusinessResult(businessResult);
                if (businessResult.IsSuccess)
                {
                    //Dans le cas d'une capsule banale on rajoute les capsules counterculture (type 1).
                    if (typeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleBanale)
                    {
                        ListeCapsule.AddRange(this.Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerListeParType(ParametreCst.TypeCapsuleEnum.CapsuleCounterCulture, out businessResult).ToList().FindAll(capsule => !capsule.Inutilisable));
                        ThrowBusinessResult(businessResult);
                    }
                } 
                return ListeCapsule;
            }
        }

        [DependOn("TypeCapsule")]
        public Visibility BoutonCapsuleVisibilite
        {
            get 
            {
                if (this.ListeCapsuleEntete != null)
                {
                    if (ListeCapsuleEntete.Count <= 8)
                    {
                        return Visibility.Collapsed;
                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }

            }
        }

        ParamRegion RenvoyerParametreRegional()
        {
            ParamRegion paramRegion = null;
            if (SocieteId != Guid.Empty && DepotId != Guid.Empty)
            {
                BusinessResult resultat;
                paramRegion = ServiceProviderHelper<ILocalisationStockService>.Instance.RenvoyerParamRegion(SocieteId, DepotId, out resultat);

                if (!resultat.IsSuccess)
                {
                    AffichageErreurs.Afficher(resultat);
                }
            }
            return paramRegion;
        }

        [DependOn("TypeCapsule")]
        public RightType NrDaaDsaRightType
        {
            get
            {

                if (TypeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleBanale || TypeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleCounterCulture || TypeCapsule == ParametreCst.TypeCapsuleEnum.CapsulePerso)
                {
                    return RightType.Display;
                }
                return RightType.Modification;
            }
        }

        [DependOn("Details.Count")]
        [DependOn("Details[AnyItems].Quantite")]
        public RightType TypeCapsuleRightType
        {
            get
            {
                if (Details != null)
                {
                    if (Details.Count > 0)
                    {
                        if (Details.Any(detail => detail.Quantite > 0))
                        {
                            return RightType.ReadOnly;
                        }
                        return RightType.Display;
                    }
                }
                return RightType.Display;
            }
        }

        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        [DependOn("TypeCapsule")]
        public RightType CatImposableRightType
        {
            get
            {
                if (this.TypeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleBanale)
                {
                    ParamRegion paramRegion = RenvoyerParametreRegional();
                    if (paramRegion != null)
                    {

                        if (paramRegion.ForceParametres == false && paramRegion.ModePaieCaps == ParametreCst.ModePaieCapsEnum.Capsule)
                        {
                            return RightType.Display;
                        }
                        else
                        {
                            return RightType.Modification;
                        }
                    }
                    else
                    {
                        return RightType.Modification;
                    }
                }
                return RightType.Modification;
            }
        }
		#endregion

		#region Propriétés générées

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.TypeCapsuleEnum TypeCapsule
		{
			get { return GetValue<ParametreCst.TypeCapsuleEnum>(TypeCapsuleProperty); }
			set { SetValue<ParametreCst.TypeCapsuleEnum>(TypeCapsuleProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? FournisseurId
		{
			get { return GetValue<Guid?>(FournisseurIdProperty); }
			set { SetValue<Guid?>(FournisseurIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrDaaDsa
		{
			get { return GetValue<string>(NrDaaDsaProperty); }
			set { SetValue<string>(NrDaaDsaProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get { return GetValue<Guid>(DepotIdProperty); }
			set { SetValue<Guid>(DepotIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get { return GetValue<Guid>(SocieteIdProperty); }
			set { SetValue<Guid>(SocieteIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtStockId
		{
			get { return GetValue<Guid>(MvtStockIdProperty); }
			set { SetValue<Guid>(MvtStockIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NrPiece
		{
			get { return GetValue<int?>(NrPieceProperty); }
			set { SetValue<int?>(NrPieceProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire
		{
			get { return GetValue<string>(CommentaireProperty); }
			set { SetValue<string>(CommentaireProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? Dt
		{
			get { return GetValue<DateTime?>(DtProperty); }
			set { SetValue<DateTime?>(DtProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DtSysteme
		{
			get { return GetValue<DateTime?>(DtSystemeProperty); }
			set { SetValue<DateTime?>(DtSystemeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? MvtComptaMatId
		{
			get { return GetValue<Guid?>(MvtComptaMatIdProperty); }
			set { SetValue<Guid?>(MvtComptaMatIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeTitreMvtsId
		{
			get { return GetValue<string>(TypeTitreMvtsIdProperty); }
			set { SetValue<string>(TypeTitreMvtsIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CapsuleAchatDetailView> Details
		{
			get { return GetValue<ListView<CapsuleAchatDetailView>>(DetailsProperty); }
		}

		#endregion
	}
}
