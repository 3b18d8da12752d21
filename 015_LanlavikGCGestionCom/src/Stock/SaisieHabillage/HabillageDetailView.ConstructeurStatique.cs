/*
 * Sets up the data-binding view over a HabillageDetail entity and the business reactions that
 * follow edits to it. The static constructor first creates one descriptor per exposed value,
 * reference or child-list property, then attaches validation, default-value, initialization,
 * change and changing handlers to them. Every handler is static and reaches the affected view
 * through e.EntityView, so the shared descriptors serve all view instances. A user change to the
 * used packaging can align the dressed packaging for bulk products and then pick a default used
 * lot. A user change to the degree is checked against the fiscal label before being applied.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage {
	using Common = Lanlavik.GC.Common;
	#region HabillageDetailView View Class

	/// <summary>
	/// HabillageDetailView View Class.
	/// </summary>
	public partial class HabillageDetailView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.HabillageDetail> {

	#region Constructors

		/// <summary>
		/// Static constructor. This constructor initializes property descriptors and add default event handlers.
		/// </summary>
		static HabillageDetailView() {
			// Property descriptors
			ProduitUtiliseKeyProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, Lanlavik.Data.EntityKey>("ProduitUtiliseKey", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Bindable);
			// The two Key descriptors are view-side values (ViewValueProperty), not entity fields,
			// and are Bindable; both are made nullable at the end of the constructor.
			ProduitHabilleKeyProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, Lanlavik.Data.EntityKey>("ProduitHabilleKey", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Bindable);
			// EstEnEdition is a view-only bool built from the nested
			// ViewBase<HabillageDetail>.ViewValueProperty type, which takes only the view and
			// value types.
			EstEnEditionProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.HabillageDetail>.ViewValueProperty<HabillageDetailView, bool>("EstEnEdition", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Bindable);
			// Describes the whole entity instance rather than one field; its Validating,
			// SetDefaultValues and Initialized events receive handlers below.
			HabillageDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView>();
			// Each EntityValueProperty is typed by entity, view and value type and is built from
			// the property name string; Nullable value types let the field hold no value.
			AppositionModeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>("AppositionModeId");
			AppositionSeuleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<bool>>("AppositionSeule");
			CapsuleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("CapsuleId");
			CapsuleLotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("CapsuleLotId");
			ClientIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("ClientId");
			// CondiHabilleId and CondiUtiliseId are plain Guid, not nullable, so their change
			// handlers receive Guid values and GuidHelper.IsEqual compares two non-null ids.
			CondiHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>("CondiHabilleId");
			CondiUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>("CondiUtiliseId");
			CuveeUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("CuveeUtiliseId");
			EmplacementHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("EmplacementHabilleId");
			EmplacementUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("EmplacementUtiliseId");
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>("Id");
			LotHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("LotHabilleId");
			LotUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("LotUtiliseId");
			MillesimeUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("MillesimeUtiliseId");
			// A reference property pairs the referenced MvtStockInstruction entity with the view
			// type used to expose it, taken from the SaisieOrdreFabrication namespace.
			MvtStockInstructionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, Lanlavik.GC.GestionCom.Stock.MvtStockInstruction, Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication.MvtStockInstructionView>("MvtStockInstruction");
			NomencHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("NomencHabilleId");
			NomencUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>("NomencUtiliseId");
			PdtUtiliseDetentionDroitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>("PdtUtiliseDetentionDroitId");
			ProduitHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>("ProduitHabilleId");
			ProduitUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>("ProduitUtiliseId");
			PuHabilleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>("PuHabille");
			QtHabilleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>("QtHabille");
			QtUtiliseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>("QtUtilise");
			UniteStockHabilleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>("UniteStockHabilleId");
			UniteStockUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>("UniteStockUtiliseId");
			// Child list property: each HabillageFourniture item of the detail is exposed through
			// its own HabillageFournitureView.
			FournitureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView>("Fourniture");
			// Degre is a nullable double; its display format and Changing check are configured
			// further down.
			DegreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>("Degre");
			// Set default events handlers
			HabillageDetailViewInstance.Validating += HabillageDetailViewInstance_Validating;
			// Handlers are attached only after every descriptor above has been assigned, because
			// subscribing to a static field that is still null would throw during type
			// initialization.
			HabillageDetailViewInstance.SetDefaultValues += HabillageDetailViewInstance_SetDefaultValues;
			HabillageDetailViewInstance.Initialized += HabillageDetailViewInstance_Initialized;
			// Changed handlers run after the new value has been applied to the view, and each
			// handler inspects e.PropertyChangeTrigger itself to tell user edits from other
			// changes.
			ProduitUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>>(ProduitUtiliseIdProperty_Changed);
			ProduitHabilleIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>>(ProduitHabilleIdProperty_Changed);
			CondiHabilleIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>>(CondiHabilleIdProperty_Changed);
			CuveeUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(CuveeUtiliseIdProperty_Changed);
			MillesimeUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(MillesimeUtiliseIdProperty_Changed);
			CondiUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>>(CondiUtiliseIdProperty_Changed);
			AppositionModeIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>>(AppositionModeIdProperty_Changed);
			LotUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(LotUtiliseIdProperty_Changed);
			EmplacementHabilleIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(EmplacementHabilleIdProperty_Changed);
			QtHabilleProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>>(QtHabilleProperty_Changed);
			UniteStockUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>>(UniteStockUtiliseIdProperty_Changed);
			EmplacementUtiliseIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(EmplacementUtiliseIdProperty_Changed);
			PdtUtiliseDetentionDroitIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string>>(PdtUtiliseDetentionDroitIdProperty_Changed);
			AppositionSeuleProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<bool>>>(AppositionSeuleProperty_Changed);
			CapsuleIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(CapsuleIdProperty_Changed);
			CapsuleLotIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(CapsuleLotIdProperty_Changed);
			IdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Guid>>(IdProperty_Changed);
			NomencHabilleIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(NomencHabilleIdProperty_Changed);
			ClientIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<System.Guid>>>(ClientIdProperty_Changed);
			// Key descriptors are marked nullable after construction so a missing produit key is
			// accepted as a value.
			ProduitHabilleKeyProperty.IsNullable = true; // KEY
			ProduitUtiliseKeyProperty.IsNullable = true; // KEY
			// Changing handlers, unlike Changed ones, run with e.ProposedValue before the value is
			// stored, so they can check it beforehand.
			PuHabilleProperty.Changing += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>>(PuHabilleProperty_Changing);
			DegreProperty.Changing += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>>>(DegreProperty_Changing);
			// Degree is displayed with a four-decimal format, and FixedDecimal keeps that decimal
			// count fixed.
			DegreProperty.FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
			DegreProperty.FixedDecimal = true;
			LotHabilleIdProperty.MaxLength = 13;
			LotUtiliseIdProperty.MaxLength = 13;
		}

	#endregion

		/// <summary>
		/// Checks a proposed degree against the fiscal label of the used wine or alcohol product
		/// and reports the outcome through the view.
		/// </summary>
		private static void DegreProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, System.Nullable<double>> e) {
			// Accumulates the lookup result and the degree control result so a single
			// CheckBusinessResult call at the end reports both.
			Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();
			// Only user-typed degrees are controlled; programmatic or loaded values skip the
			// lookup, and an empty result is reported.
			if (e.PropertyChangeTrigger == Lanlavik.Windows.Data.PropertyDescription.PropertyChangeTrigger.User) {
				// Looks up the fiscal label element named by VinAlcUtilise.DematLibelleFiscal
				// through the module's service; this path reads VinAlcUtilise without a null
				// check, so a used product must be set before the user edits the degree.
				var dRMDematLibelleFiscalResult = e.EntityView.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.DRMDematLibelleFiscalUIService>(Lanlavik.GC.ComptaMat.Parametre.DRMDematLibelleFiscalUIService.DefaultDescription).DonnerElement(e.EntityView.VinAlcUtilise.DematLibelleFiscal);
				businessResult.Merge(dRMDematLibelleFiscalResult);
				// When the lookup fails or finds no label, no degree control runs and only the
				// lookup outcome is reported.
				if (businessResult.IsSuccess && dRMDematLibelleFiscalResult.Value != null) {
					// The control receives the proposed (not yet applied) degree, stock
					// parameters, the product's type and quality ids and the found label; its
					// result is merged with the lookup result.
					businessResult.Merge(Lanlavik.GC.GestionCom.Stock.HabillageRules.ControlerDegreHabillageDetail(e.ProposedValue, e.EntityView.ParamStock, e.EntityView.VinAlcUtilise.TypeVinAlcId, e.EntityView.VinAlcUtilise.QualiteAlcId, dRMDematLibelleFiscalResult.Value));
				}
			}
			// Called on every trigger, so non-user changes also pass through it with the empty
			// result.
			e.EntityView.CheckBusinessResult(businessResult);
		}

		#region Méthodes sur application de la propriété [CondiUtilise.Id]
		/// <summary>
		/// Reacts to a new used packaging: first aligns the dressed packaging for bulk dressed
		/// products, then refreshes the default used lot; both steps run only for user changes.
		/// </summary>
		private static void CondiUtiliseIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, Guid> e) {
			#region Gestion du condtionnement habillé vrac (champagne) 
			// MAJ du condi habille si le produit utilise est vrac (champagne ou cidre) pour égaliser le condi habille a condi Utilise
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.User
				&& e.EntityView.ProduitHabille != null
				&& string.Equals(e.EntityView.ProduitHabille.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)
				&& !Lanlavik.GuidHelper.IsEqual(e.EntityView.CondiHabilleId, e.EntityView.CondiUtiliseId)) {
				// Example: dressed product of the bulk wine/alcohol type, used packaging set to X
				// while dressed packaging is Y, so dressed packaging becomes X; if both are
				// already equal nothing is written.
				e.EntityView.CondiHabilleId = e.EntityView.CondiUtiliseId;
			}
			#endregion
			#region Actualisation du lot utilisé par déaut
			// Runs after the alignment above, so the lot is chosen once the packaging values are
			// settled.
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.User) {
				e.EntityView.ActualiserLotUtiliseParDefaut();
			}
			#endregion
		}

		/// <summary>
		/// Picks a default used lot when the used product falls in the champagne context; it
		/// returns without change when the wine/alcohol product, its INAO appellation or the used
		/// packaging is missing.
		/// </summary>
		private void ActualiserLotUtiliseParDefaut() {
			if (VinAlcUtilise == null || !VinAlcUtilise.InaoAppelationId.HasValue || CondiUtilise == null) {
				return;
			}

			// Fetches the appellation element for the product's appellation id;
			// CheckBusinessResult reports a failure but does not stop the method, and its Value is
			// passed on regardless.
			var testInaoAppellationResult = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.INAOAppellationUIService>(Lanlavik.GC.ComptaMat.Parametre.INAOAppellationUIService.DefaultDescription).DonnerElement(VinAlcUtilise.InaoAppelationId.Value);
			CheckBusinessResult(testInaoAppellationResult);

			// The champagne-context rule receives the used product, its wine/alcohol data, the
			// appellation, the packaging, and a flag that is true when either the autonomous or
			// the standard cellar register module is active in the current file context.
			var isProduitContexteChampagneResult = Lanlavik.GC.GestionCom.Produits.ProduitRules.EstProduitContexteChampagneRCA(ProduitUtilise, VinAlcUtilise, testInaoAppellationResult.Value, Lanlavik.Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || Lanlavik.Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, CondiUtilise);
			if (CheckBusinessResult(isProduitContexteChampagneResult) && isProduitContexteChampagneResult.Value) {
				// Asks the product UI rules for the default lot matching the used product and
				// packaging, passing false as the first argument.
				var determinerLotParDefautResult = Produits.UIRules.ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(false, ProduitUtiliseId, CondiUtiliseId, Module);
				// Assigns only when a lot was found and it differs from the current LotUtiliseId,
				// so an unchanged lot causes no write.
				if (CheckBusinessResult(determinerLotParDefautResult) && determinerLotParDefautResult.Value != null && !Equals(LotUtiliseId, determinerLotParDefautResult.Value.Id)) {
					// Opens an edit on the view when none is in progress, so the lot assignment
					// happens inside an edit.
					if (!IsEditing) {
						BeginEdit();
					}
					LotUtiliseId = determinerLotParDefautResult.Value.Id;
				}
			}
		}
		#endregion

		#region Règle metier sur l'onglet Nomenclature
		/// <summary>
		/// Reacts to any change of the used product's duty status, user-triggered or not.
		/// </summary>
		private static void PdtUtiliseDetentionDroitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string> e) {

			// Uses string ==, an ordinal case-sensitive comparison, unlike the case-insensitive
			// product type test above; only an exact Acquitte code matches.
			if (e.EntityView.PdtUtiliseDetentionDroitId == Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Acquitte) {
				// Duty-paid products get the no-affixing mode; for other statuses the current
				// AppositionModeId is kept.
				e.EntityView.AppositionModeId = Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.SansApposition;
			}
		}
		#endregion
	}

	#endregion

}
