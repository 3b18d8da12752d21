namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants
{
	using Lanlavik.CFGIP.General.Parametres;
	using Lanlavik.CFGIP.General.Parametres.Fonction;
	using Lanlavik.CFGIP.General.Parametres.Regie;
	using Lanlavik.CFGIP.General.Parametres.Tiers;
	using Lanlavik.CFGIP.General.Tiers;
	using Lanlavik.CFGIP.General.UIEntities;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.CodeSequence;
	using Lanlavik.GC.Common.Client;
	using Lanlavik.GC.Common.Contracts;
	using Lanlavik.GC.Common.Tiers;
	using Lanlavik.GC.Common.TypesCommun;
	using Lanlavik.GC.Common.TypesCommun.Pager;
	using Lanlavik.GC.Common.TypesCommun.Tiers;
	using Lanlavik.GC.Common.UI;
	using Lanlavik.GC.Common.UIContracts.Extensions;
	using Lanlavik.GC.Common.UIContracts.Model;
	using Lanlavik.GC.Common.UIContracts.Services;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.GestionCom.Client;
	using Lanlavik.GC.GestionCom.Contracts;
	using Lanlavik.GC.UIContracts.Messaging;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.Pager;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Mvvm;
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Diagnostics.CodeAnalysis;
	using System.Reflection;
	using System.Runtime.Serialization.Json;
	using System.Windows;

	public class RepresentantView : EntityViewBase<Representant>
	{
		#region Constructors.

		static RepresentantView()
		{
			RepresentantViewInstance.SetDefaultValues += RepresentantViewInstance_SetDefaultValues;
			RepresentantViewInstance.Initialized += RepresentantViewInstance_Initialized;
			RepresentantViewInstance.Validating += RepresentantViewInstance_Validating;

			((UpdatablePropertyDescriptor<Representant, RepresentantView, Nullable<Boolean>>)VisibiliteProperty).Changed += VisibiliteProperty_Changed;
			((UpdatablePropertyDescriptor<Representant, RepresentantView, Nullable<Boolean>>)InutilisableProperty).Changed += InutilisableProperty_Changed;
			((UpdatablePropertyDescriptor<Representant, RepresentantView, bool>)NonVisibleProperty).Changed += NonVisibleProperty_Changed;
			((UpdatablePropertyDescriptor<Representant, RepresentantView, string>)NomProperty).Changed += NomProperty_Changed;
			((UpdatablePropertyDescriptor<Representant, RepresentantView, string>)PrenomProperty).Changed += PrenomProperty_Changed;
			((UpdatablePropertyDescriptor<Representant, RepresentantView, Nullable<Guid>>)TitreProperty).Changed += TitreProperty_Changed;

			PersonnePhysiqueViewRules.EtablirTailleChamps();

			((ValuePropertyDescriptor<Representant, RepresentantView, string>)CodeProperty).CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
			((ValuePropertyDescriptor<Representant, RepresentantView, string>)CodeProperty).MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
			((ValuePropertyDescriptor<Representant, RepresentantView, string>)CodeProperty).FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
		}

		#endregion Constructors.

		
		#region static Class Properties.

		public static readonly ViewBase<Representant>.ViewValueProperty<RepresentantView, bool> NonVisibleProperty = new ViewBase<Representant>.ViewValueProperty<RepresentantView, bool>("NonVisible", ViewPropertyOptions.KeepInSync);

		public static readonly ViewBase<Representant>.ViewValueProperty<RepresentantView, string> NomProperty = new ViewBase<Representant>.ViewValueProperty<RepresentantView, string>("Nom");

		public static readonly ViewBase<Representant>.ViewValueProperty<RepresentantView, string> PrenomProperty = new ViewBase<Representant>.ViewValueProperty<RepresentantView, string>("Prenom");

		public static readonly ViewBase<Representant>.ViewValueProperty<RepresentantView, Nullable<Guid>> TitreProperty = new ViewBase<Representant>.ViewValueProperty<RepresentantView, Nullable<Guid>>("Titre");
		#endregion Specific Class Properties.

		#region Specifics event handlers.

		private static void TitreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Nullable<Guid>> e)
		{
			if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
			{
				if (!e.EntityView.PersonnePhysique.Description.IsEditing)
				{
					e.EntityView.PersonnePhysique.Description.BeginEdit();
				}
					
				e.EntityView.PersonnePhysique.Description.Titre = e.CurrentValue;
			}
			else
			{
				if (!e.EntityView.Entreprise.Description.IsEditing)
				{
					e.EntityView.Entreprise.Description.BeginEdit();
				}

				e.EntityView.Entreprise.Description.Titre = e.CurrentValue;
			}
		}

		private static void PrenomProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, string> e)
		{
			if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
			{
				if (!e.EntityView.PersonnePhysique.IsEditing)
				{
					e.EntityView.PersonnePhysique.BeginEdit();
				}

				e.EntityView.PersonnePhysique.Prenom = e.CurrentValue;
			}
			else
			{
				if (!e.EntityView.Entreprise.Description.IsEditing)
				{
					e.EntityView.Entreprise.Description.BeginEdit();
				}

				e.EntityView.Entreprise.Description.Prenom = e.CurrentValue;
			}
		}

		private static void NomProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, string> e)
		{
			if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
			{
				if (!e.EntityView.PersonnePhysique.Description.IsEditing)
				{
					e.EntityView.PersonnePhysique.Description.BeginEdit();
				}
					
				e.EntityView.PersonnePhysique.Description.NomUsage = e.CurrentValue;
			}
			else
			{
				if (!e.EntityView.Entreprise.Description.IsEditing)
				{
					e.EntityView.Entreprise.Description.BeginEdit();
				}

				e.EntityView.Entreprise.Description.Nom = e.CurrentValue;
			}
		}

		private static void VisibiliteProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Boolean?> e)
		{
			if (e.EntityView.Inutilisable == true && e.EntityView.NonVisible)
			{
				e.EntityView.Inutilisable = false;
			}
		}

		private static void InutilisableProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Boolean?> e)
		{
			if (e.EntityView.NonVisible && e.EntityView.Inutilisable == true)
			{
				e.EntityView.NonVisible = false;
			}
		}

		private static void RepresentantViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Representant, RepresentantView> e)
		{
			BusinessResult<ParamGenTiers> parametresResult = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>().DonnerElement();

			if (e.EntityView.CheckBusinessResult(parametresResult)
				&& parametresResult.Value != null)
			{				
				e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, parametresResult.Value.TypeCodification));

				if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					e.EntityView.CheckBusinessResult(PersonnePhysiqueRules.Valider(e.EntityView.UpdatingEntity));
				}
				else
				{
					e.EntityView.CheckBusinessResult(EntrepriseRules.Valider(e.EntityView.UpdatingEntity, false));
				}
			}
		}

		private static void RepresentantViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<Representant, RepresentantView> e)
		{
			e.EntityView.NonVisible = !e.EntityView.Entity.Visibilite;

			if (e.EntityView.PersonnePhysique != null
				|| e.EntityView.Entreprise != null)
			{
				if (e.EntityView.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					e.EntityView.Nom = e.EntityView.PersonnePhysique.Description.NomUsage;
					e.EntityView.Prenom = e.EntityView.PersonnePhysique.Prenom;
					e.EntityView.Titre = e.EntityView.PersonnePhysique.Description.Titre;
				}
				else
				{
					if (e.EntityView.TypeDenomination == TypeDenomination.EntrepriseIncomplete)
					{
						e.EntityView.Nom = e.EntityView.Entreprise.Description.Nom;
						e.EntityView.Prenom = e.EntityView.Entreprise.Description.Prenom;
					}
					else
					{
						e.EntityView.Nom = e.EntityView.Entreprise.Description.Denomination;
					}

					e.EntityView.Titre = e.EntityView.Entreprise.Description.Titre;
				}
			}
		}

		private static void RepresentantViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Representant, RepresentantView> e)
		{
			RepresentantRules.InitialiserRepresentant(e.NewEntity);
		}
		#endregion Specifics event handlers.

		#region Business Class Properties.

		#region NonVisible

		public bool NonVisible
		{
			get
			{
				return this.GetValue(NonVisibleProperty);
			}
			set
			{
				this.SetValue(NonVisibleProperty, value);
			}
		}

		private static void NonVisibleProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<Representant, RepresentantView, bool> e)
		{
			e.EntityView.Visibilite = !e.CurrentValue;
		}
		#endregion NonVisible

		#region TitrePrenomNom

		[DependOn("Titre"), DependOn("Prenom"), DependOn("Nom"), DependOn("Entreprise.Description.Denomination")]
		public string TitrePrenomNom
		{
			get
			{
				BusinessResult<string> result;

				if (this.TypeDenomination == TypeDenomination.EntrepriseComplete)
				{
					result = PersonnePhysiqueRules.ObtenirTitrePrenomNom(this.Titre, this.Prenom, this.Entreprise.Description.Denomination, (new ParametresTiersBusinessDataProvider())
																										.LireTitre);
				}
				else
				{
					result = PersonnePhysiqueRules.ObtenirTitrePrenomNom(this.Titre, this.Prenom, this.Nom, (new ParametresTiersBusinessDataProvider())
																						.LireTitre);
				}

				if(this.CheckBusinessResult(result))
				{
					return result.Value;
				}
				else
				{
					return String.Empty;
				}
			}
		}
		#endregion TitrePrenomNom

		#region DataContextEntreprisePersonnePhysique

		[DependOn("TypeDenomination")]
		public AdresseView DataContextEntreprisePersonnePhysique
		{
			get
			{
				if (this.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					return this.PersonnePhysique.Description.Adresse;
				}
				else
				{
					return this.Entreprise.Description.AdresseSiegeSocial;
				}
			}
		}
		#endregion DataContextEntreprisePersonnePhysique

		#region DataContextCoordonnees

		[DependOn("TypeDenomination")]
		public CoordonneesView DataContextCoordonnees
		{
			get
			{
				if (this.TypeDenomination == TypeDenomination.PersonnePhysique)
				{
					return this.PersonnePhysique.Coordonnees;
				}
				else
				{
					return this.Entreprise.Coordonnees;
				}
			}
		}
		#endregion DataContextCoordonnees

		#region Nom

		public string Nom
		{
			get
			{
				return this.GetValue(NomProperty);
			}
			set
			{
				this.SetValue(NomProperty, value);
			}
		}
		#endregion Nom

		#region Prenom

		public string Prenom
		{
			get
			{
				return this.GetValue(PrenomProperty);
			}
			set
			{
				this.SetValue(PrenomProperty, value);
			}
		}
		#endregion Prenom

		#region Titre

		public Nullable<Guid> Titre
		{
			get
			{
				return this.GetValue(TitreProperty);
			}
			set
			{
				this.SetValue(TitreProperty, value);
			}
		}
		#endregion Titre
		#endregion Business Class Properties.

		#region Auto generated static members.

		/// <summary>
		/// Represents the <see cref="RepresentantViewInstance" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Representant, RepresentantView> RepresentantViewInstance = new EntityInstanceProperty<Representant, RepresentantView>();

		/// <summary>
		/// Represents the translatable <see cref="Code" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Representant, RepresentantView, System.String> CodeProperty = new EntityValueProperty<Representant, RepresentantView, System.String>("Code");

		/// <summary>
		/// Represents the <see cref="Id" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Representant, RepresentantView, System.Guid> IdProperty = new EntityValueProperty<Representant, RepresentantView, System.Guid>("Id");

		/// <summary>
		/// Represents the translatable <see cref="Inutilisable" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Representant, RepresentantView, System.Nullable<System.Boolean>> InutilisableProperty = new EntityValueProperty<Representant, RepresentantView, System.Nullable<System.Boolean>>("Inutilisable");

		/// <summary>
		/// Represents the translatable <see cref="Visibilite" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Representant, RepresentantView, System.Nullable<System.Boolean>> VisibiliteProperty = new EntityValueProperty<Representant, RepresentantView, System.Nullable<System.Boolean>>("Visibilite");

		/// <summary>
		/// Represents the <see cref="PersonnePhysique" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView> PersonnePhysiqueProperty = new EntityReferenceProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>("PersonnePhysique");

		/// <summary>
		/// Represents the <see cref="Telephones" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Representant, RepresentantView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new EntityListProperty<Representant, RepresentantView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");

		/// <summary>
		/// Represents the translatable <see cref="GestionRolesTiers" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Representant, RepresentantView, RolesTiers, RolesTiersView> GestionRolesTiersProperty = new EntityReferenceProperty<Representant, RepresentantView, RolesTiers, RolesTiersView>("GestionRolesTiers");

		/// <summary>
		/// Represents the translatable <see cref="ParamCommi" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Representant, RepresentantView, RepresentantParamCommi, RepresentantParamCommiView> ParamCommiProperty = new EntityReferenceProperty<Representant, RepresentantView, RepresentantParamCommi, RepresentantParamCommiView>("ParamCommi");

		/// <summary>
		/// Represents the <see cref="Emails" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Representant, RepresentantView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new EntityListProperty<Representant, RepresentantView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");

		/// <summary>
		/// Represents the <see cref="Entreprise" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView> EntrepriseProperty = new EntityReferenceProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView>("Entreprise");

		/// <summary>
		/// Represents the translatable <see cref="TypeDenomination" /> property description.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> TypeDenominationProperty = new EntityValueProperty<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>("TypeDenomination");

		#endregion Auto generated static members.

		#region Auto generated members.

		/// <summary>
		/// Gets or sets the translatable <see cref="Code" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Code
		{
			get
			{
				return this.GetValue(CodeProperty);
			}

			set
			{
				this.SetValue(CodeProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Id" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}

			set
			{
				this.SetValue(IdProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the translatable <see cref="Inutilisable" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Inutilisable
		{
			get
			{
				return this.GetValue(InutilisableProperty);
			}

			set
			{
				this.SetValue(InutilisableProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the translatable <see cref="Visibilite" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Visibilite
		{
			get
			{
				return this.GetValue(VisibiliteProperty);
			}

			set
			{
				this.SetValue(VisibiliteProperty, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="PersonnePhysique" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView PersonnePhysique
		{
			get
			{
				return this.GetValue(PersonnePhysiqueProperty);
			}
		}

		/// <summary>
		/// Gets the <see cref="Telephones" /> view.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<Lanlavik.GC.Common.TelephoneView> Telephones
		{
			get
			{
				return GetValue(TelephonesProperty);
			}
		}

		/// <summary>
		/// Gets the <see cref="GestionRolesTiers" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RolesTiersView GestionRolesTiers
		{
			get
			{
				return this.GetValue(GestionRolesTiersProperty);
			}
		}

		/// <summary>
		/// Gets the translatable <see cref="ParamCommi" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RepresentantParamCommiView ParamCommi
		{
			get
			{
				return this.GetValue(ParamCommiProperty);
			}
		}

		/// <summary>
		/// Gets the <see cref="Emails" /> view.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<Lanlavik.GC.Common.EmailView> Emails
		{
			get
			{
				return GetValue(EmailsProperty);
			}
		}

		/// <summary>
		/// Gets the <see cref="Entreprise" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Tiers.EntrepriseView Entreprise
		{
			get
			{
				return this.GetValue(EntrepriseProperty);
			}
		}

		/// <summary>
		/// Gets or sets the translatable <see cref="TypeDenomination" /> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination TypeDenomination
		{
			get
			{
				return this.GetValue(TypeDenominationProperty);
			}

			set
			{
				this.SetValue(TypeDenominationProperty, value);
			}
		}
		#endregion Auto generated members.
	}
}
