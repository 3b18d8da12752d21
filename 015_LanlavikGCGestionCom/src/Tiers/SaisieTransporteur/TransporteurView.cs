#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur {
	
	
	/// <summary>
	/// View model over the <see cref="T:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.Transporteur" /> entity.
	/// </summary>
	public class TransporteurView : Lanlavik.Windows.Data.EntityViewBase<Transporteur> {
		
		private System.Collections.Generic.List<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> _typeTiersAutorises;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.NonVisible" /> property.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Transporteur>.ViewValueProperty<TransporteurView, bool> NonVisibleProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.OuvrirInfosAcciseCommand" /> property.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Transporteur>.ViewCommandProperty<TransporteurView> OuvrirInfosAcciseCommandProperty;
		
		/// <summary>
		/// Represents the <see cref="T:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.Transporteur" /> entity.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Transporteur, TransporteurView> TransporteurViewInstance;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Code" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string> CodeProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.CodeFormeBT" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string> CodeFormeBTProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Entreprise" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Transporteur, TransporteurView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView> EntrepriseProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Id" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Guid> IdProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Inutilisable" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>> InutilisableProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.LivraisonParNousMeme" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>> LivraisonParNousMemeProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.NbExemplaireBT" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<int>> NbExemplaireBTProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.NrAccise" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string> NrAcciseProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.NrClient" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string> NrClientProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Visibilite" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>> VisibiliteProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Telephones" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Transporteur, TransporteurView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.Emails" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Transporteur, TransporteurView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty;
		
		/// <summary>
		/// Represents <see cref="P:Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.GestionRolesTiers" /> property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Transporteur, TransporteurView, RolesTiers, RolesTiersView> GestionRolesTiersProperty;
		
		static TransporteurView() {
			NonVisibleProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Transporteur>.ViewValueProperty<TransporteurView, bool>("NonVisible", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.AffectsIsDirty);
			OuvrirInfosAcciseCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Transporteur>.ViewCommandProperty<TransporteurView>("OuvrirInfosAcciseCommand", new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<TransporteurView>>(TransporteurView.OuvrirInfosAcciseCommandProperty_Execute));
			TransporteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Transporteur, TransporteurView>();
			CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string>("Code");
			CodeFormeBTProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string>("CodeFormeBT");
			EntrepriseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Transporteur, TransporteurView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView>("Entreprise");
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Guid>("Id");
			InutilisableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>>("Inutilisable");
			LivraisonParNousMemeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>>("LivraisonParNousMeme");
			NbExemplaireBTProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<int>>("NbExemplaireBT");
			NrAcciseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string>("NrAccise");
			NrClientProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, string>("NrClient");
			VisibiliteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Transporteur, TransporteurView, System.Nullable<bool>>("Visibilite");
			TelephonesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Transporteur, TransporteurView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
			EmailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Transporteur, TransporteurView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");
			GestionRolesTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Transporteur, TransporteurView, RolesTiers, RolesTiersView>("GestionRolesTiers");
			TransporteurViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Transporteur, TransporteurView>>(TransporteurView.TransporteurViewInstance_Initialized);
			TransporteurViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Transporteur, TransporteurView>>(TransporteurView.TransporteurViewInstance_Validating);
			NonVisibleProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Transporteur, TransporteurView, bool>>(TransporteurView.NonVisibleProperty_Changed);
			InutilisableProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Transporteur, TransporteurView, System.Nullable<bool>>>(TransporteurView.InutilisableProperty_Changed);
			CodeProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
			CodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
			CodeProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
			NrAcciseProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NR_ACCISE_TAILLE;
			NrClientProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NR_CLIENT_TAILLE;
		}
		
		public TransporteurView() {
			Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView.TypeEntrepriseProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.EntrepriseDescription, Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(this.TypeEntrepriseProperty_Changed);
			this._typeTiersAutorises = new System.Collections.Generic.List<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>() {
					Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Morale,
					Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Physique,
			};
			Lanlavik.GC.Common.Lookup.FormImpressionLookupModule.LookupEvents[CodeFormeBTProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(this.FormImpressionLookupModule_Initialize);
			CoordonneesViewRules.EtablirTailleChamps();
		}
		
		public bool RenduInactif {
			get;
			set;
		}
		
		public bool RenduInvisible {
			get;
			set;
		}
		
		public System.Collections.Generic.List<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> TypeTiersAutorises {
			get {
				return this._typeTiersAutorises;
			}
		}
		
		private void TypeEntrepriseProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.EntrepriseDescription, Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> e) {
			EntrepriseDescriptionViewUIRules.NettoyerEntrepriseDescriptionSelonType(e.EntityView);
		}
		
		private static void TransporteurViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Transporteur, TransporteurView> e) {
			e.EntityView.NonVisible = !e.EntityView.Entity.Visibilite;
		}
		
		private static void TransporteurViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Transporteur, TransporteurView> e) {
			Lanlavik.Data.BusinessResult<ParamGenTiers> businessResult = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>(Lanlavik.GC.Common.UIServiceEntityCacheBase<ParamGenTiersUIService, System.Guid, ParamGenTiers>.DefaultDescription).DonnerElement();
			if ((e.EntityView.CheckBusinessResult(businessResult) == false)) {
				return;
			}
			if ((businessResult.Value != null)) {
				businessResult.Merge(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, businessResult.Value.TypeCodification));
			}
			businessResult.Merge(Lanlavik.GC.Common.Tiers.EntrepriseRules.Valider(e.EntityView.UpdatingEntity, false));
			e.EntityView.CheckBusinessResult(businessResult);
		}
		
		private void FormImpressionLookupModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e) {
			e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypFormBonDeTransport;
		}
		
		private static void NonVisibleProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Transporteur, TransporteurView, bool> e) {
			TransporteurView view = e.EntityView;
			view.Visibilite = !e.CurrentValue;
			view.RenduInvisible = (!e.OldValue && e.CurrentValue);
			bool? inutilisableCurrentValue = view.Inutilisable;
			if (((inutilisableCurrentValue.GetValueOrDefault() == true) 
						&& (inutilisableCurrentValue.HasValue && view.RenduInvisible))) {
				view.Inutilisable = false;
			}
		}
		
		private static void InutilisableProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Transporteur, TransporteurView, System.Nullable<bool>> e) {
			TransporteurView view = e.EntityView;
			view.RenduInactif = (((e.OldValue.GetValueOrDefault() == false) 
						&& (e.OldValue.HasValue && e.CurrentValue.GetValueOrDefault() == true)) 
						&& (e.CurrentValue.HasValue));
			if ((view.NonVisible && view.RenduInactif)) {
				view.NonVisible = false;
			}
		}
		
		/// <summary>
		/// A <see cref="T:System.Boolean" /> value indicating whether the current object is invisible.
		/// </summary>
		public bool NonVisible {
			get {
				return this.GetValue<bool>(NonVisibleProperty);
			}
			set {
				this.SetValue<bool>(NonVisibleProperty, value);
			}
		}
		
		/// <summary>
		/// Opens infos Accise.
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand OuvrirInfosAcciseCommand {
			get {
				return this.GetValue<Lanlavik.Windows.Input.ViewCommand>(OuvrirInfosAcciseCommandProperty);
			}
		}
		
		private static void OuvrirInfosAcciseCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<TransporteurView> e) {
			Lanlavik.Windows.BindingHelper.UpdateSourceFromFocusedElement();
			if ((e.EntityView.CheckBusinessResult(TransporteurRules.VerifierNumeroAcciseTransporteur(e.EntityView.UpdatingEntity)) == true)) {
				Lanlavik.Windows.UIFormProxy<Lanlavik.GC.Gamma.InfosNrAcciseFormProxy>.Instance.ShowModal(e.EntityView.UpdatingEntity.NrAccise);
			}
		}
		
		public static Lanlavik.Windows.Controls.ButtonKinds VerificationNrAcciseButtonKind {
			get {
				if ((Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral 
							&& Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstLogicielViticole)) {
					return Lanlavik.Windows.Controls.ButtonKinds.VerifButton;
				}
				return Lanlavik.Windows.Controls.ButtonKinds.None;
			}
		}
		
		public string CouleurTexteVisibilite {
			get {
				return Lanlavik.GC.Common.CouleurUIHelper.DonnerCouleurTexteInutilisableOuInvisible(this.Entity.Inutilisable, this.Entity.Visibilite);
			}
		}
		
		[Lanlavik.Data.DependOn("Entreprise.Description.Nom")]
		[Lanlavik.Data.DependOn("Entreprise.Description.Prenom")]
		[Lanlavik.Data.DependOn("Entreprise.Description.Titre")]
		[Lanlavik.Data.DependOn("Entreprise.Description.Denomination")]
		[Lanlavik.Data.DependOn("Entreprise.Description.TypeEntreprise")]
		public string LibelleAvecTitre {
			get {
				string libelleTitre = string.Empty;
				Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView entrepriseDescription = this.Entreprise.Description;
				if ((Lanlavik.GuidHelper.IsNullOrEmpty(entrepriseDescription.Titre) == false)) {
					Lanlavik.Data.BusinessResult<Lanlavik.CFGIP.General.Parametres.Tiers.Titre> titre = this.Module.InstanceFor<Lanlavik.CFGIP.General.Parametres.Tiers.ParametresTiersBusinessDataProvider>(Lanlavik.CFGIP.General.Parametres.Tiers.ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Lanlavik.CFGIP.General.Parametres.Tiers.Titre {
								Id = entrepriseDescription.Titre.Value,
							});
					if ((this.CheckBusinessResult(titre) == true)) {
						libelleTitre = titre.Value.Libelle;
					}
				}
				return EntrepriseDescriptionViewUIRules.DonnerTitrePrenomNom(entrepriseDescription, libelleTitre);
			}
		}
		
		public string Libelle {
			get {
				return EntrepriseDescriptionViewUIRules.DonnerPrenomNom(this.Entreprise.Description);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code {
			get {
				return this.GetValue<string>(CodeProperty);
			}
			set {
				this.SetValue<string>(CodeProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeFormeBT {
			get {
				return this.GetValue<string>(CodeFormeBTProperty);
			}
			set {
				this.SetValue<string>(CodeFormeBTProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Tiers.EntrepriseView Entreprise {
			get {
				return this.GetValue<Lanlavik.CFGIP.General.Tiers.EntrepriseView>(EntrepriseProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id {
			get {
				return this.GetValue<System.Guid>(IdProperty);
			}
			set {
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> Inutilisable {
			get {
				return this.GetValue<System.Nullable<bool>>(InutilisableProperty);
			}
			set {
				this.SetValue<System.Nullable<bool>>(InutilisableProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> LivraisonParNousMeme {
			get {
				return this.GetValue<System.Nullable<bool>>(LivraisonParNousMemeProperty);
			}
			set {
				this.SetValue<System.Nullable<bool>>(LivraisonParNousMemeProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NbExemplaireBT {
			get {
				return this.GetValue<System.Nullable<int>>(NbExemplaireBTProperty);
			}
			set {
				this.SetValue<System.Nullable<int>>(NbExemplaireBTProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrAccise {
			get {
				return this.GetValue<string>(NrAcciseProperty);
			}
			set {
				this.SetValue<string>(NrAcciseProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrClient {
			get {
				return this.GetValue<string>(NrClientProperty);
			}
			set {
				this.SetValue<string>(NrClientProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> Visibilite {
			get {
				return this.GetValue<System.Nullable<bool>>(VisibiliteProperty);
			}
			set {
				this.SetValue<System.Nullable<bool>>(VisibiliteProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones {
			get {
				return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView>>(TelephonesProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails {
			get {
				return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView>>(EmailsProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RolesTiersView GestionRolesTiers {
			get {
				return this.GetValue<RolesTiersView>(GestionRolesTiersProperty);
			}
		}
	}
}
