using System;
using System.CodeDom.Compiler;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieBureauDouanes
{
	public partial class BureauDouanesView
	{
		/// <summary>
		/// Instance propriété concernant les EntitiesView de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<BureauDouanes, BureauDouanesView> BureauDouanesViewInstance;
		/// <summary>
		/// Propriété Adresse de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView> AdresseProperty;
		/// <summary>
		/// Propriété Code de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string> CodeProperty;
		/// <summary>
		/// Propriété Coordonnees de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView> CoordonneesProperty;
		/// <summary>
		/// Propriété GestionRolesTiers de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, RolesTiers, RolesTiersView> GestionRolesTiersProperty;
		/// <summary>
		/// Propriété Id de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Guid> IdProperty;
		/// <summary>
		/// Propriété Inutilisable de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Nullable<bool>> InutilisableProperty;
		/// <summary>
		/// Propriété Nom de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string> NomProperty;
		/// <summary>
		/// Propriété NrBureauDouane de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string> NrBureauDouaneProperty;
		/// <summary>
		/// Propriété Visibilite de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Nullable<bool>> VisibiliteProperty;
		/// <summary>
		/// Propriété Emails de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BureauDouanes, BureauDouanesView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty;
		/// <summary>
		/// Propriété Telephones de BureauDouanes.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BureauDouanes, BureauDouanesView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty;
		static BureauDouanesView()
		{
			BureauDouanesViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<BureauDouanes, BureauDouanesView>();
			AdresseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>("Adresse");
			CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string>("Code");
			CoordonneesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView>("Coordonnees");
			GestionRolesTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanes, BureauDouanesView, RolesTiers, RolesTiersView>("GestionRolesTiers");
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Guid>("Id");
			InutilisableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Nullable<bool>>("Inutilisable");
			NomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string>("Nom");
			NrBureauDouaneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, string>("NrBureauDouane");
			VisibiliteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanes, BureauDouanesView, System.Nullable<bool>>("Visibilite");
			EmailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BureauDouanes, BureauDouanesView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");
			TelephonesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BureauDouanes, BureauDouanesView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
			BureauDouanesViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<BureauDouanes, BureauDouanesView>>(BureauDouanesViewInstance_Validating);
			BureauDouanesViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<BureauDouanes, BureauDouanesView>>(BureauDouanesViewInstance_SetDefaultValues);
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BureauDouanes, BureauDouanesView, string>)(NrBureauDouaneProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NR_BUREAU_DOUANES_TAILLE;
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BureauDouanes, BureauDouanesView, string>)(NomProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NOM_BUREAU_DOUANES_TAILLE;
		}
		/// <summary>
		/// Initialise une nouvelle instance de BureauDouanesView.
		/// </summary>
		public BureauDouanesView()
		{
			CoordonneesViewRules.EtablirTailleChamps();
		}
		private static void BureauDouanesViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<BureauDouanes, BureauDouanesView> e)
		{
			BureauDouanesRules.Initialiser(e.NewEntity);
		}
		private static void BureauDouanesViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<BureauDouanes, BureauDouanesView> e)
		{
			e.EntityView.CheckBusinessResult(BureauDouanesRules.Valider(e.EntityView.UpdatingEntity));
		}
		/// <summary>
		/// Obtient l'instance de propriété BureauDouanes.LibellePays.
		/// </summary>
		[Lanlavik.Data.DependOn("Adresse.Pays")]
		public string LibellePays
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.Adresse.Pays) == true)
				{
					var r = Module.InstanceFor<Lanlavik.GC.Common.PaysUIService>(Lanlavik.GC.Common.PaysUIService.DefaultDescription).DonnerPaysParCodeIso(Adresse.Pays);
					if (CheckBusinessResult(r) == true)
					{
						return r.Value.Libelle;
					}
					return string.Empty;
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de Adresse.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Tiers.AdresseView Adresse { get { return this.GetValue<Lanlavik.CFGIP.General.Tiers.AdresseView>(AdresseProperty); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Code.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code { get { return this.GetValue<string>(CodeProperty); } set { this.SetValue<string>(CodeProperty, value); } }
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de Coordonnees.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Tiers.CoordonneesView Coordonnees { get { return this.GetValue<Lanlavik.CFGIP.General.Tiers.CoordonneesView>(CoordonneesProperty); } }
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de GestionRolesTiers.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RolesTiersView GestionRolesTiers { get { return this.GetValue<RolesTiersView>(GestionRolesTiersProperty); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id { get { return this.GetValue<System.Guid>(IdProperty); } set { this.SetValue<System.Guid>(IdProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Inutilisable.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> Inutilisable { get { return this.GetValue<System.Nullable<bool>>(InutilisableProperty); } set { this.SetValue<System.Nullable<bool>>(InutilisableProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Nom.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Nom { get { return this.GetValue<string>(NomProperty); } set { this.SetValue<string>(NomProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures NrBureauDouane.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrBureauDouane { get { return this.GetValue<string>(NrBureauDouaneProperty); } set { this.SetValue<string>(NrBureauDouaneProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Visibilite.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> Visibilite { get { return this.GetValue<System.Nullable<bool>>(VisibiliteProperty); } set { this.SetValue<System.Nullable<bool>>(VisibiliteProperty, value); } }
		/// <summary>
		/// Obtient l'instance de propriété listes déroulantes en valeurs pures Emails.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails { get { return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView>>(EmailsProperty); } }
		/// <summary>
		/// Obtient l'instance de propriété listes déroulantes en valeurs pures Telephones.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones { get { return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView>>(TelephonesProperty); } }
	}
}
