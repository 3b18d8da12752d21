using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.DependOn;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Rule;
using Lanlavik.Data.Validation;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.InfosDossier.Rules;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.Client;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers.Views;
using Lanlavik.Rights;
using Lanlavik.Validation;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.UI;
using Lanlavik.GC.Interop.Entities.GestionCom;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers
{
	public class FamilleTiersUIView : EntityViewBase<FamilleTiersUI>
	{
		public TiersDataProvider TiersProvider => base.Module.InstanceFor(DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription);

		[DependOn("FamilleTiers.Libelle")]
		public string LibelleFamilleTiers
		{
			get
			{
				return FamilleTiers.Libelle;
			}
		}

		[DependOn("FamilleTiers.DepotId")]
		public string DepotIdLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!FamilleTiers.DepotId.IsNullOrEmpty())
					{
						BusinessResult<Depot> businessResult = base.Module.InstanceFor(Lanlavik.GC.Common.UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription).DonnerElement(FamilleTiers.DepotId.Value);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Nom;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleTiers.CategorieTarifaire")]
		public string CategorieTarifaireLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.CategorieTarifaire))
					{
						BusinessResult<CategorieTarifaireInterop> businessResult = base.Module.InstanceFor(DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription).CategorieTarifaireUIService.DonnerElement(FamilleTiers.CategorieTarifaire);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleTiers.ModeReglement")]
		public string ModeReglementLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.ModeReglement))
					{
						BusinessResult<ModeReglement> businessResult = base.Module.InstanceFor(Lanlavik.GC.Common.DataProviderGCBase<ReglementDataProvider, Lanlavik.GC.GestionCom.Reglements.ReglementRequetesCache>.DefaultDescription).ModeReglementUIService.DonnerElement(FamilleTiers.ModeReglement);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleTiers.TypeFacturationPort")]
		public string TypeFacturationPortLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.TypeFacturationPort))
					{
						BusinessResult<TypeFacturationPort> businessResult = TiersProvider.TypeFacturationPortUIService.DonnerElement(FamilleTiers.TypeFacturationPort);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleUniquementFournisseur")]
		public Visibility VisibiliteCptPrimeur
		{
			get
			{
				if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || FamilleUniquementFournisseur == Visibility.Collapsed)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		public static Visibility VisibiliteTypeFamilleTiers
		{
			get
			{
				if (FamilleTiersUIRules.EstNotionTypeFamilleVisible())
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public static Visibility VisibilitePlusieursEntreprises => Visibility.Collapsed;

		public Visibility VisibiliteTaxes
		{
			get
			{
				BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Documents.Taxe>> businessResult = base.Module.InstanceFor(Lanlavik.GC.Common.UIAncServiceCacheBase<TaxeUIService, string, Lanlavik.GC.GestionCom.Documents.Taxe>.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.FamilleTiers, TypeTaxeEnum.Acquise);
				if (CheckBusinessResult(businessResult))
				{
					if (!businessResult.Value.IsNullOrEmpty())
					{
						return Visibility.Visible;
					}
					return Visibility.Collapsed;
				}
				return Visibility.Collapsed;
			}
		}

		[DependOn("FamilleUniquementFournisseur")]
		public Visibility VisibiliteRepresentants
		{
			get
			{
				if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRepresentantsActif || FamilleUniquementFournisseur == Visibility.Collapsed)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		public Visibility VisibilitePlusieursDepots
		{
			get
			{
				BusinessResult<IEnumerable<Depot>> businessResult = base.Module.InstanceFor(DataProviderGCBase<StockDataProvider, Lanlavik.GC.GestionCom.Stock.StockRequetesCache>.DefaultDescription).DepotUIService.DonnerListe();
				if (CheckBusinessResult(businessResult))
				{
					List<Depot> list = new List<Depot>(businessResult.Value);
					if (list.Count > 1)
					{
						return Visibility.Visible;
					}
					return Visibility.Collapsed;
				}
				return Visibility.Collapsed;
			}
		}

		[DependOn("FamilleTiers.FamilleClient")]
		[DependOn("FamilleTiers.FamilleFournisseur")]
		public Visibility FamilleUniquementFournisseur
		{
			get
			{
				if (FamilleTiers.FamilleClient != null && !FamilleTiers.FamilleClient.Value && FamilleTiers.FamilleFournisseur != null && FamilleTiers.FamilleFournisseur.Value)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		[DependOn("FamilleTiers.TypeRegroupementBL")]
		public string BonDeLivraisonLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.TypeRegroupementBL))
					{
						BusinessResult<TypeRegroupementDocument> businessResult = TiersProvider.TypeRegroupementDocumentUIService.DonnerElement(FamilleTiers.TypeRegroupementBL);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleTiers.TypeRegroupementCM")]
		public string BonDeCommandeLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.TypeRegroupementCM))
					{
						BusinessResult<TypeRegroupementDocument> businessResult = TiersProvider.TypeRegroupementDocumentUIService.DonnerElement(FamilleTiers.TypeRegroupementCM);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		[DependOn("FamilleTiers.TypeRegroupementRS")]
		public string BonDeReservationLibelle
		{
			get
			{
				string result = string.Empty;
				if (FamilleTiers != null)
				{
					if (!string.IsNullOrEmpty(FamilleTiers.TypeRegroupementRS))
					{
						BusinessResult<TypeRegroupementDocument> businessResult = TiersProvider.TypeRegroupementDocumentUIService.DonnerElement(FamilleTiers.TypeRegroupementRS);
						if (CheckBusinessResult(businessResult) && businessResult.Value != null)
						{
							result = businessResult.Value.Libelle;
						}
					}
				}
				return result;
			}
		}

		public static Visibility VisibiliteBonDeLivraison
		{
			get
			{
				if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		[DependOn("FamilleUniquementFournisseur")]
		public Visibility VisibiliteDevis
		{
			get
			{
				if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleDevisActif || FamilleUniquementFournisseur == Visibility.Collapsed)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		[DependOn("FamilleUniquementFournisseur")]
		public Visibility VisibiliteResevation
		{
			get
			{
				if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif || FamilleUniquementFournisseur == Visibility.Collapsed)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		public static Visibility VisibiliteCommande
		{
			get
			{
				if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		[DependOn("FamilleTiers.FamilleFournisseur")]
		public Visibility VisibiliteCompteFournisseur => BoolToVisibility(FamilleTiers.FamilleFournisseur ?? false);

		[DependOn("FamilleTiers.FamilleFournisseur")]
		public Visibility VisibiliteRadicalFournisseur => BoolToVisibility(FamilleTiers.FamilleFournisseur ?? false);

		[DependOn("IsAdded")]
		[DependOn("IsAdding")]
		public RightType CodeRightType
		{
			get
			{
				if (!IsAdded && !IsAdding)
				{
					return RightType.ModificationCreation;
				}
				return RightType.Modification;
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public FamilleTiersView FamilleTiers => GetValue(FamilleTiersProperty);

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TaxeUIView> Taxes => GetValue(TaxesProperty);

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<EntrepriseFacturanteView> Entreprises => GetValue(EntreprisesProperty);

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<FormeDocumentTiersUIView> FormesDocumentsUI => GetValue(FormesDocumentsUIProperty);

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FamilleTiersUI, FamilleTiersUIView> FamilleTiersUIViewInstance = new EntityInstanceProperty<FamilleTiersUI, FamilleTiersUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<FamilleTiersUI, FamilleTiersUIView, FamilleTiers, FamilleTiersView> FamilleTiersProperty = new EntityReferenceProperty<FamilleTiersUI, FamilleTiersUIView, FamilleTiers, FamilleTiersView>("FamilleTiers");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<FamilleTiersUI, FamilleTiersUIView, Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView> TaxesProperty = new EntityListProperty<FamilleTiersUI, FamilleTiersUIView, Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView>("Taxes");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<FamilleTiersUI, FamilleTiersUIView, EntrepriseFacturante, EntrepriseFacturanteView> EntreprisesProperty = new EntityListProperty<FamilleTiersUI, FamilleTiersUIView, EntrepriseFacturante, EntrepriseFacturanteView>("Entreprises");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<FamilleTiersUI, FamilleTiersUIView, FormeDocumentTiersUI, FormeDocumentTiersUIView> FormesDocumentsUIProperty = new EntityListProperty<FamilleTiersUI, FamilleTiersUIView, FormeDocumentTiersUI, FormeDocumentTiersUIView>("FormesDocumentsUI");

		static FamilleTiersUIView()
		{
			FamilleTiersUIViewInstance.SetDefaultValues += FamilleTiersUIViewInstance_SetDefaultValues;
			FamilleTiersUIViewInstance.Validating += FamilleTiersUIViewInstance_Validating;
		}

		public FamilleTiersUIView()
		{
			EntrepriseFacturanteView.EntrepriseFacturanteViewInstance.Initialized += EntrepriseFacturanteViewInstance_Initialized;
		}

		private void EntrepriseFacturanteViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<EntrepriseFacturante, EntrepriseFacturanteView> e)
		{
			if (FamilleTiers.Entreprises.Contains(e.EntityView.Id) || !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
			{
				e.EntityView.EstSelectionne = true;
			}
		}

		private static void FamilleTiersUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FamilleTiersUI, FamilleTiersUIView> e)
		{
			e.EntityView.FamilleTiers.Entreprises.Clear();
			foreach (EntrepriseFacturanteView entreprise in e.EntityView.Entreprises)
			{
				if (entreprise.EstSelectionne)
				{
					e.EntityView.FamilleTiers.Entreprises.Add(entreprise.Id);
				}
			}
		}

		private static void FamilleTiersUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiersUI, FamilleTiersUIView> e)
		{
			if (e.EntityView.Entreprises.IsEmpty())
			{
				BusinessResult<IEnumerable<EntrepriseFacturante>> businessResult = e.EntityView.Module.InstanceFor(Lanlavik.GC.Common.UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription).DonnerListe();
				if (e.EntityView.CheckBusinessResult(businessResult))
				{
					e.NewEntity.Entreprises.AddRange(businessResult.Value);
				}
			}
			BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Documents.Taxe>> businessResult2 = e.EntityView.Module.InstanceFor(Lanlavik.GC.Common.UIAncServiceCacheBase<TaxeUIService, string, Lanlavik.GC.GestionCom.Documents.Taxe>.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Tiers, TypeTaxeEnum.Acquise);
			if (e.EntityView.CheckBusinessResult(businessResult2) && !businessResult2.Value.IsNullOrEmpty())
			{
				e.NewEntity.Taxes.AddRange(FamilleTiersUIRules.ListeTaxeVersListeTaxeUI(businessResult2.Value));
			}
		}
	}
}
