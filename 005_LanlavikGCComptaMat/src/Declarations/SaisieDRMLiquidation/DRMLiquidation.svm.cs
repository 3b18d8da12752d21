using System;
using System.Text;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using ISA = Lanlavik.ApplicationResources;

using IPRBERRORKINDS = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.DroitTaxeDouaneType;
using IPRBERRORRES = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.DroitTaxeDouaneType;

using IPERRORKINDSDRM = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.DRMLiquidation;
using IPERRORRESDRM = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.DRMLiquidation;

using IPDRBERRORKINDS = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.DroitTaxeDouane;
using IPDRBERRORRES = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.DroitTaxeDouane;

using IPCATERRORKINDS = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.CategPdtImposable;
using IPCATERRORRES = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.CategPdtImposable;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLiquidation
{
	/// <summary>
	/// Classe de composant gérant la vue des données de l'entité 'DRMLiquidation'.
	/// </summary>
	public class DRMLiquidationView : EntityViewBase<DRMLiquidation>
	{
		/// <summary>
		/// Nom de la ressource du formulaire de saisie de la liquidation
		/// </summary>
		private const string SAISIEDRMLIQUIDATIONFORMRESX = "ComptaMat.Declarations.SaisieDRMLiquidationForm";

		#region Propriétés statiques

		/// <summary>
		/// Propriété 'DRMLiquidationView instance'.
		/// </summary>
		public static readonly EntityInstanceProperty<DRMLiquidation, DRMLiquidationView> DRMLiquidationViewInstance = new EntityInstanceProperty<DRMLiquidation, DRMLiquidationView>();

		/// <summary>
		/// Propriété 'Id'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid> IdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid>("Id");

		/// <summary>
		/// Propriété 'EntrFiscId'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid> EntrFiscIdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid>("EntrFiscId");

		/// <summary>
		/// Propriété 'DRMId'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid> DRMIdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, Guid>("DRMId");

		/// <summary>
		/// Propriété 'CategPdtImposableId'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, string> CategPdtImposableIdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, string>("CategPdtImposableId");

		/// <summary>
		/// Propriété 'TypeDroitId'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, string> TypeDroitIdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, string>("TypeDroitId");

		/// <summary>
		/// Propriété 'DroitTaxeDouaneBaseId'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, string> DroitTaxeDouaneBaseIdProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, string>("DroitTaxeDouaneBaseId");

		/// <summary>
		/// Propriété 'Taux'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal> TauxProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal>("Taux");

		/// <summary>
		/// Propriété 'Montant'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal> MontantProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal>("Montant");

		/// <summary>
		/// Propriété 'Volume'.
		/// </summary>
		public static readonly EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal> VolumeProperty = new EntityValueProperty<DRMLiquidation, DRMLiquidationView, decimal>("Volume");

		#endregion

		/// <summary>
		/// Constructeur : abonnement aux événements de l'instance
		/// </summary>
		public DRMLiquidationView()
		{
			// Both handlers are attached to the shared static instance property, so validation and
			// defaults apply to every DRMLiquidation row shown through this view.
			DRMLiquidationViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DRMLiquidation, DRMLiquidationView>>(DRMLiquidationViewInstance_SetDefaultValues);
			DRMLiquidationViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DRMLiquidation, DRMLiquidationView>>(DRMLiquidationViewInstance_Validating);
		}

		/// <summary>
		/// défini la méthode à appeler lors de l'événement Set Default Values
		/// </summary>
		private void DRMLiquidationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DRMLiquidation, DRMLiquidationView> e)
		{
			// Each new settlement line gets a fresh Id as soon as it is created, before any field
			// is entered.
			e.NewEntity.Id = Guid.NewGuid();
		}

		/// <summary>
		/// Obtention de la région-site concerné
		/// </summary>
		private ParamRegion ParamRegion
		{
			get
			{
				// The parent view must be a DRMLiquidationUIView. With any other parent the "as"
				// cast yields null and reading the region throws.
				return (this.ParentView as DRMLiquidationUIView).ParamRegion;
			}
		}

		/// <summary>
		/// Obtention du mois concerné par la liquidation
		/// </summary>
		private DateTime MoisDeclaration
		{
			get
			{
				// The month being declared comes from the parent screen, so every line is checked
				// against the same month.
				return (this.ParentView as DRMLiquidationUIView).MoisDeclaration;
			}
		}

		/// <summary>
		/// Obtention de l'entreprise concerné
		/// </summary>
		private EntrFisc EntrFisc
		{
			get
			{
				// The fiscal company comes from the parent screen and supplies the tax payment
				// periodicity used by the annualisation checks.
				return (this.ParentView as DRMLiquidationUIView).EntrFisc;
			}
		}

		/// <summary>
		/// Défini la méthode à appeler lors des contrôles liés au changement de valeur d'une propriété des objets DRMLiquidation
		/// </summary>
		private void DRMLiquidationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DRMLiquidation, DRMLiquidationView> e)
		{
			//__ Contrôle du type de droits taxe douane
			if (string.IsNullOrEmpty(this.TypeDroitId))
			{
				// With no tax type, none of the type-specific rules below can run, so only the
				// required-field error is reported for this property.
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TypeDroitIdProperty.Name].Violations.Add(IPRBERRORKINDS.DroitTaxeDouaneTypeObligatoire, BusinessViolationLevel.Error, IPRBERRORRES.DroitTaxeDouaneTypeObligatoire);
			}
			else
			{
				// The comparison ignores case. Every type other than the sugar tax goes through
				// the annualised wine and CRD rules.
				if (!String.Equals(this.TypeDroitId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase))
				{
					//___ Contrôle d'annualisation des Taxes vin et crd
					if (DRMRules.AnnualisationVin(this.EntrFisc.PeriodicitePaieTaxe) == false)
					{
						// A wine or CRD tax line is refused when the company's payment periodicity
						// is not annualised.
						e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TypeDroitIdProperty.Name].Violations.Add(IPERRORKINDSDRM.TaxeNonAnnualisee, BusinessViolationLevel.Error, IPERRORRESDRM.TaxeNonAnnualisee);
					}
					//___ Contrôle de report impossible sur le premier mois
					else if (this.MoisDeclaration.CompareTo(DRMRules.PremierMoisTaxeAnnualiseVin(this.EntrFisc.PeriodicitePaieTaxe, this.MoisDeclaration)) == 0)
					{
						// The first month of the annualised period has nothing to carry forward,
						// so a line entered in that month is refused.
						e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TypeDroitIdProperty.Name].Violations.Add(IPERRORKINDSDRM.PremierMoisTaxeSucreReportImpossible, BusinessViolationLevel.Error, IPERRORRESDRM.PremierMoisTaxeVinReportImpossible);
					}
				}
				else
				{
					//On contrôle que la date de report est supérieure ou égale à la date de débit la plus ancienne en base
					BusinessResult<DateTime?> dateResult = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerDtDroitTaxeDouaneTaxeSucre();
					// The service result is merged first so that a loading failure shows up among
					// the violations.
					e.BusinessResult.Merge(dateResult);
					// The sugar tax rules run only when the reference date loaded. On failure, the
					// only sugar-tax violation left is the merged service error.
					if(dateResult.IsSuccess)
						e.BusinessResult.Merge(DRMRules.ControlerTaxeSucre(e.EntityView.UpdatingEntity, dateResult.Value, this.MoisDeclaration, ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre));
				}
			}

			//___ Contrôle de catégorie produit imposable
			if (string.IsNullOrEmpty(this.CategPdtImposableId))
			{
				// The category is required. An empty value also skips the check against the tax
				// setup below.
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CategPdtImposableIdProperty.Name].Violations.Add(IPCATERRORKINDS.CategPdtImposableObligatoire, BusinessViolationLevel.Error, IPCATERRORRES.CategPdtImposableObligatoire);
			}

			//__ Contrôle de nous de la base de calcul
			if (string.IsNullOrEmpty(this.DroitTaxeDouaneBaseId))
			{
				// The calculation base is required.
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DroitTaxeDouaneBaseIdProperty.Name].Violations.Add(IPDRBERRORKINDS.BaseCalculObligatoire, BusinessViolationLevel.Error, IPDRBERRORRES.BaseCalculObligatoire);
			}

			//__ Contrôle du taux inférieur = 0 
			if (this.Taux == 0)
			{
				// Only an exact zero rate is rejected here.
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TauxProperty.Name].Violations.Add(IPDRBERRORKINDS.MontantInferieurZero, BusinessViolationLevel.Error, IPDRBERRORRES.MontantInferieurZero);
			}

			//__ Vérification que l'on a un tarif lié à ce droit, sinon on ajoute une erreur (uniquement s'il y a des tarifs)
			if ((this.ParentView as DRMLiquidationUIView).ListeDroitTaxe != null
				&& !string.IsNullOrEmpty(this.CategPdtImposableId)
				&& !string.IsNullOrEmpty(this.TypeDroitId)
				&& (this.ParentView as DRMLiquidationUIView).ListeDroitTaxe.Find((t) => { return string.Equals(t.CategPdtImposableId, this.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(t.DroitsTaxesDouaneTypeId, this.TypeDroitId, StringComparison.OrdinalIgnoreCase); }) == null
				)
			{
				// This error sits on the entity rather than on one property because it depends on
				// the category and the type together. It is raised only when the setup list is
				// loaded and both keys are filled. Both keys are matched ignoring case.
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(IPERRORKINDSDRM.TaxeNonParametree, BusinessViolationLevel.Error, ISA.Instance.GetString(SAISIEDRMLIQUIDATIONFORMRESX + ".TaxeNonParametree"));
			}
		}

		#region Propriétés

		/// <summary>
		/// Liste des informations de la propriété 'Id'.
		/// </summary>
		public Guid Id
		{
			get { return base.GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'EntrFiscId'.
		/// </summary>
		public Guid EntrFiscId
		{
			get { return base.GetValue<Guid>(EntrFiscIdProperty); }
			set { SetValue<Guid>(EntrFiscIdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'DRMId'.
		/// </summary>
		public Guid DRMId
		{
			get { return base.GetValue<Guid>(DRMIdProperty); }
			set { SetValue<Guid>(DRMIdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'CategPdtImposableId'.
		/// </summary>
		public string CategPdtImposableId
		{
			get { return base.GetValue<string>(CategPdtImposableIdProperty); }
			set { SetValue<string>(CategPdtImposableIdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'TypeDroitId'.
		/// </summary>
		public string TypeDroitId
		{
			get { return base.GetValue<string>(TypeDroitIdProperty); }
			set { SetValue<string>(TypeDroitIdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'DroitTaxeDouaneBaseId'.
		/// </summary>
		public string DroitTaxeDouaneBaseId
		{
			get { return base.GetValue<string>(DroitTaxeDouaneBaseIdProperty); }
			set { SetValue<string>(DroitTaxeDouaneBaseIdProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'Taux'.
		/// </summary>
		public decimal Taux
		{
			get { return base.GetValue<decimal>(TauxProperty); }
			set { SetValue<decimal>(TauxProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'Montant'.
		/// </summary>
		public decimal Montant
		{
			get { return base.GetValue<decimal>(MontantProperty); }
			set { SetValue<decimal>(MontantProperty, value); }
		}

		/// <summary>
		/// Liste des informations de la propriété 'Volume'.
		/// </summary>
		public decimal Volume
		{
			get { return base.GetValue<decimal>(VolumeProperty); }
			set { SetValue<decimal>(VolumeProperty, value); }
		}

		#endregion
	}
}
