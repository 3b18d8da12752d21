/*
 * Wraps a collaborator entity for editing in a WPF screen: static property descriptors bind each
 * field, and handlers wired once in the static constructor keep linked flags consistent as the
 * user edits. Two view-only flags sit beside the entity: NonVisible mirrors the inverse of
 * Visibilite, and EstUtilisateur, set on load from whether UtilisateurId is present, drives
 * UtilisateurGC. The Inutilisable and Visibilite change handlers make a change that turns one of
 * "unusable" or "hidden" on turn the other off. Validation checks the code against the tiers
 * parameters' codification, and after validation the GC and CO user flags are cleared unless
 * EstUtilisateur is set. Computed Visibility properties show or hide parts of the form from these
 * flags, dossier options and the logged-in login.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Contracts.Service.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Contracts.Service.SaisieCollaborateurs;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.GC.GestionCom.Entities.Tiers.ParametresTiers;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.UIService.Service.SaisieCollaborateurs;
// using Lanlavik.GC.GestionCom.Windows.Module.Tiers; (a namespace that, once declared, would hide Lanlavik.Windows from the GestionCom files that write Windows.X; nothing is taken from it)
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs
{
	public class CollaborateurGCView : EntityViewBase<CollaborateurGC>
	{
		#region ViewProperties

		/// <summary>
		/// View-only flag with no entity field behind it; AffectsIsDirty makes a change to it mark
		/// the view as modified. Its change handler writes the inverse into Visibilite, so ticking
		/// it hides the collaborator.
		/// </summary>
		public static readonly ViewValueProperty<CollaborateurGCView, bool> NonVisibleProperty =
			new ViewValueProperty<CollaborateurGCView, bool>("NonVisible", ViewPropertyOptions.AffectsIsDirty);

		/// <summary>
		/// View-only flag, false by default, telling whether the collaborator is an application
		/// user; it is derived on load from UtilisateurId and, when changed, resets UtilisateurGC.
		/// </summary>
		public static readonly ViewValueProperty<CollaborateurGCView, bool> EstUtilisateurProperty =
			new ViewValueProperty<CollaborateurGCView, bool>("EstUtilisateur", false, ViewPropertyOptions.AffectsIsDirty);

		#endregion

		#region EntityProperties

		/// <summary>
		/// Instance-level descriptor whose events (default values, initialized, validating,
		/// validated) the static constructor subscribes to; each handler reaches the concrete view
		/// or new entity through its event args.
		/// </summary>
		public static readonly EntityInstanceProperty<CollaborateurGC, CollaborateurGCView> CollaborateurGCViewInstance =
			new EntityInstanceProperty<CollaborateurGC, CollaborateurGCView>();

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, string> CodeProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, string>("Code");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, decimal?> CoutRevientProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, decimal?>("CoutRevient");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, CommonCst.DroitSaisieCollaborateurEnum> DroitSaisieProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, CommonCst.DroitSaisieCollaborateurEnum>("DroitSaisie");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid?> FonctionCollaborateurIdProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid?>("FonctionCollaborateurId");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid> IdProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid>("Id");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?> InutilisableProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?>("Inutilisable");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, string> MotDePasseProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, string>("MotDePasse");

		/// <summary>
		/// Bound as a list of primitive Guids rather than child views, so RolesIds exposes a plain
		/// IList.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<CollaborateurGC, CollaborateurGCView, Guid> RolesIdsProperty =
			new EntityListPrimitiveProperty<CollaborateurGC, CollaborateurGCView, Guid>("RolesIds");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?> UtilisateurCOProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?>("UtilisateurCO");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?> UtilisateurGCProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?>("UtilisateurGC");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid?> UtilisateurIdProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, Guid?>("UtilisateurId");

		public static readonly EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?> VisibiliteProperty =
			new EntityValueProperty<CollaborateurGC, CollaborateurGCView, bool?>("Visibilite");

		/// <summary>
		/// Reference and list descriptors wrap related entities in their own view types; the
		/// matching properties at the end of the class have getters only.
		/// </summary>
		public static readonly EntityReferenceProperty<CollaborateurGC, CollaborateurGCView, RolesTiers, RolesTiersView> GestionRolesTiersProperty =
			new EntityReferenceProperty<CollaborateurGC, CollaborateurGCView, RolesTiers, RolesTiersView>("GestionRolesTiers");

		public static readonly EntityReferenceProperty<CollaborateurGC, CollaborateurGCView, PersonnePhysique, PersonnePhysiqueView> PersonnePhysiqueProperty =
			new EntityReferenceProperty<CollaborateurGC, CollaborateurGCView, PersonnePhysique, PersonnePhysiqueView>("PersonnePhysique");

		public static readonly EntityListProperty<CollaborateurGC, CollaborateurGCView, Email, EmailView> EmailsProperty =
			new EntityListProperty<CollaborateurGC, CollaborateurGCView, Email, EmailView>("Emails");

		public static readonly EntityListProperty<CollaborateurGC, CollaborateurGCView, Telephone, TelephoneView> TelephonesProperty =
			new EntityListProperty<CollaborateurGC, CollaborateurGCView, Telephone, TelephoneView>("Telephones");

		#endregion

		#region Constructor

		/// <summary>
		/// Runs once per type, so every handler is static and shared by all instances; each one
		/// acts on the instance passed in e.EntityView or e.NewEntity.
		/// </summary>
		static CollaborateurGCView()
		{
			CollaborateurGCViewInstance.SetDefaultValues += CollaborateurGCViewInstance_SetDefaultValues;
			CollaborateurGCViewInstance.Initialized += CollaborateurGCViewInstance_Initialized;
			CollaborateurGCViewInstance.Validating += CollaborateurGCViewInstance_Validating;
			CollaborateurGCViewInstance.Validated += CollaborateurGCViewInstance_Validated;

			InutilisableProperty.Changed += InutilisableProperty_Changed;
			VisibiliteProperty.Changed += VisibiliteProperty_Changed;
			NonVisibleProperty.Changed += NonVisibleProperty_Changed;
			EstUtilisateurProperty.Changed += EstUtilisateurProperty_Changed;
			UtilisateurGCProperty.Changed += UtilisateurGCProperty_Changed;


			// Validation des tailles de champs UI en fonction des tailles de champs en base de données
			// Cet appel est à la fin de ce constructeur uniquement pour des raisons d'optimisation de code :
			// il garantit que l'appel est fait 1 seule fois au lancement de l'UI alors que CollaborateurGCView est instancié plusieurs milliers de fois dans un gros
			// dossier.
			PersonnePhysiqueViewRules.EtablirTailleChamps();

      // Code input is forced to upper case, capped at the tiers code length and filtered to the
      // allowed characters; the login comparisons further down are made against this value.
      CodeProperty.CharacterCasing = CharacterCasing.Upper;
      CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
      CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
			// Cost price cannot go below zero and is shown with the fixed-point "F" format.
			CoutRevientProperty.MinValue = 0;
			CoutRevientProperty.FormatText = "F";
		}


		#endregion

		/// <summary>
		/// Runs after validation: when EstUtilisateur is off, both user flags are forced to false,
		/// so a record that is not a user keeps neither GC nor CO access; when it is on, the flags
		/// are written back unchanged.
		/// </summary>
		private static void CollaborateurGCViewInstance_Validated(object sender,
			EntityInstancePropertyValidatedEventArgs<CollaborateurGC, CollaborateurGCView> e)
		{
			e.EntityView.UtilisateurGC = e.EntityView.EstUtilisateur ? e.EntityView.UtilisateurGC : false;
			e.EntityView.UtilisateurCO = e.EntityView.EstUtilisateur ? e.EntityView.UtilisateurCO : false;
		}

		/// <summary>
		/// Reads CurrentValue.Value, so UtilisateurGC is expected never to change to null. Ticking
		/// GC access on a user clears Inutilisable.
		/// </summary>
		private static void UtilisateurGCProperty_Changed(object sender,
			UpdatablePropertyChangedEventArgs<CollaborateurGC, CollaborateurGCView, bool?> e)
		{
			DecocherInutilisableSiCocheUtilisateurGC(e.EntityView.EstUtilisateur, e.CurrentValue.Value, e.EntityView);
		}

		/// <summary>
		/// In a cuve-only setup, ticking EstUtilisateur turns GC access on automatically; in every
		/// other case, including unticking, UtilisateurGC is reset to false, so outside cuve-only
		/// the GC box has to be ticked again by hand. Setting UtilisateurGC here also raises its
		/// own change handler.
		/// </summary>
		private static void EstUtilisateurProperty_Changed(object sender,
			UpdatablePropertyChangedEventArgs<CollaborateurGC, CollaborateurGCView, bool> e)
		{
			if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) && e.CurrentValue)
			{
				e.EntityView.UtilisateurGC = true;
			}
			else
			{
				e.EntityView.UtilisateurGC = false;
			}

			DecocherInutilisableSiCocheUtilisateurGC(e.CurrentValue, e.EntityView.UtilisateurGC.Value, e.EntityView);
		}

		/// <summary>
		/// Only clears Inutilisable, never sets it, so an active GC user cannot stay unusable.
		/// Example: EstUtilisateur true and UtilisateurGC true give Inutilisable false; if either
		/// is false, Inutilisable keeps its value.
		/// </summary>
		private static void DecocherInutilisableSiCocheUtilisateurGC(bool estUtilisateurCoche, bool utilisateurGCCoche, CollaborateurGCView collaborateur)
		{
			if (estUtilisateurCoche && utilisateurGCCoche)
			{
				collaborateur.Inutilisable = false;
			}
		}

		/// <summary>
		/// Applies the shared defaults from CollaborateurGCRules first, then, in a cuve-only setup,
		/// enables GC access on the new entity, the same choice EstUtilisateurProperty_Changed
		/// makes when the user box is ticked there.
		/// </summary>
		private static void CollaborateurGCViewInstance_SetDefaultValues(object sender,
			EntityInstancePropertySetDefaultValuesEventArgs<CollaborateurGC, CollaborateurGCView> e)
		{
			CollaborateurGCRules.Initialiser(e.NewEntity);

			if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
			{
				e.NewEntity.UtilisateurGC = true;
			}
		}

		/// <summary>
		/// Builds the view-only flags from the loaded entity: NonVisible is the inverse of
		/// Visibilite and EstUtilisateur is true exactly when a UtilisateurId is linked.
		/// </summary>
		private static void CollaborateurGCViewInstance_Initialized(object sender,
			EntityInstancePropertyInitializedEventArgs<CollaborateurGC, CollaborateurGCView> e)
		{
			e.EntityView.NonVisible = !e.EntityView.Entity.Visibilite;
			e.EntityView.EstUtilisateur = e.EntityView.UtilisateurId.HasValue;
		}

		/// <summary>
		/// Reads the general tiers parameters through the module's UI service; if that read fails
		/// or returns no value, neither the code nor the person data is checked. Otherwise the code
		/// is checked against the parameters' TypeCodification and the person rules run on the
		/// entity being updated, each result going through CheckBusinessResult.
		/// </summary>
		private static void CollaborateurGCViewInstance_Validating(object sender,
			EntityInstancePropertyValidatingEventArgs<CollaborateurGC, CollaborateurGCView> e)
		{
			BusinessResult<ParamGenTiers> result =
				e.EntityView.Module.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();

			if (e.EntityView.CheckBusinessResult(result) && result.Value != null)
			{
				e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, result.Value.TypeCodification));
				e.EntityView.CheckBusinessResult(PersonnePhysiqueRules.Valider(e.EntityView.UpdatingEntity));
			}
		}
		
		/// <summary>
		/// Both old and new values are read with .Value, so Inutilisable is expected to be non-null
		/// on both sides of a change.
		/// </summary>
		private static void InutilisableProperty_Changed(object sender,
			UpdatablePropertyChangedEventArgs<CollaborateurGC, CollaborateurGCView, bool?> e)
		{
			CollaborateurGCView collaborateur = e.EntityView;
			
			// RenduInutilisable is true only for a false to true change and RenduUtilisable only
			// for true to false; they describe the last change, not the current value.
			collaborateur.RenduInutilisable = !e.OldValue.Value && e.CurrentValue.Value;
			collaborateur.RenduUtilisable = e.OldValue.Value && !e.CurrentValue.Value;

			// Making a hidden collaborator unusable shows it again. Trace: NonVisible true,
			// Inutilisable goes false to true, NonVisible becomes false, its handler sets
			// Visibilite true, and the Visibilite handler sees no true to false change, so the
			// cascade stops.
			if (collaborateur.NonVisible && collaborateur.RenduInutilisable)
			{
				collaborateur.NonVisible = false;
			}
		}

		private static void VisibiliteProperty_Changed(object sender,
			UpdatablePropertyChangedEventArgs<CollaborateurGC, CollaborateurGCView, bool?> e)
		{
			CollaborateurGCView collaborateur = e.EntityView;
			// RenduNonVisible is true only when Visibilite goes from true to false.
			collaborateur.RenduNonVisible = e.OldValue.Value && !e.CurrentValue.Value;

			// Hiding an unusable collaborator makes it usable again. Trace: Inutilisable true,
			// NonVisible ticked, Visibilite goes true to false, Inutilisable becomes false, and
			// its handler sees a true to false change, so it only sets RenduUtilisable and leaves
			// NonVisible as it is.
			if (collaborateur.Inutilisable == true
			    && collaborateur.RenduNonVisible)
			{
				collaborateur.Inutilisable = false;
			}
		}
		
		/// <summary>
		/// Set only by the Inutilisable change handler; it keeps its value until the next change of
		/// Inutilisable.
		/// </summary>
		public bool RenduInutilisable { get; private set; }

		public bool RenduUtilisable { get; private set; }
		
		public bool NonVisible
		{
			get => GetValue(NonVisibleProperty);
			set => SetValue(NonVisibleProperty, value);
		}

		private static void NonVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CollaborateurGC, CollaborateurGCView, bool> e)
		{
			e.EntityView.Visibilite = !e.CurrentValue;
		}

		/// <summary>
		/// Set only by the Visibilite change handler to record whether the last change hid the
		/// collaborator.
		/// </summary>
		public bool RenduNonVisible { get; private set; }

		/// <summary>
		/// The DependOn paths name the title, first name and usage name of the linked person, the
		/// fields this display name is built from.
		/// </summary>
		[DependOn(nameof(CollaborateurGC.PersonnePhysique) + "." + nameof(PersonnePhysique.Description) + "." +
		          nameof(PersonnePhysiqueDescription.Titre))]
		[DependOn(nameof(CollaborateurGC.PersonnePhysique) + "." + nameof(PersonnePhysique.Prenom))]
		[DependOn(nameof(CollaborateurGC.PersonnePhysique) + "." + nameof(PersonnePhysique.Description) + "." +
		          nameof(PersonnePhysiqueDescription.NomUsage))]
		public string TitrePrenomNom
		{
			get
			{
				if (this.PersonnePhysique == null || this.PersonnePhysique.Description == null)
				{
					return string.Empty;
				}

				// A new parameters data provider is created on each read and its LireTitre method
				// is passed in to resolve the title; a failed result falls back to an empty
				// string.
				BusinessResult<string> titre = PersonnePhysiqueRules.ObtenirTitrePrenomNom(PersonnePhysique.Description.Titre, PersonnePhysique.Prenom, PersonnePhysique.Description.NomUsage,
					new ParametresTiersBusinessDataProvider().LireTitre);

				if (CheckBusinessResult(titre))
				{
					return titre.Value;
				}

				return string.Empty;
			}
		}

		public bool EstUtilisateur
		{
			get => GetValue(EstUtilisateurProperty);
			set => SetValue(EstUtilisateurProperty, value);
		}

		/// <summary>
		/// The roles grid appears only for a user with GC access, and only when the dossier has the
		/// rights-management option.
		/// </summary>
		[DependOn(nameof(EstUtilisateur))]
		[DependOn(nameof(UtilisateurGC))]
		public Visibility VisibiliteTableauRoles
		{
			get
			{
				if (EstUtilisateurGC() 
					&& InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Uses the default string.Equals, which is ordinal and case-sensitive, so Code, typed in
		/// upper case, has to match the logged-in login exactly.
		/// </summary>
		[DependOn(nameof(EstUtilisateur))]
		public Visibility VisibiliteBoutonMotDePasse
		{
			get
			{
				//L'utilisateur login doit correspondre à l'utilisateur sélectionné pour pouvoir modifier son mot de passe
				if (EstUtilisateur && string.Equals(this.Code, ClientContext.Current.AuthenticatedUser.Login))
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Static and without DependOn, so it depends only on the dossier's planning module flag,
		/// which it reads on every access.
		/// </summary>
		public static Visibility VisibiliteCoutRevient
		{
			get
			{
				if (InfosDossierUIContext.DefaultContext.PossedeModuleTravPlanningActif)
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Same GC-user test as the roles grid, combined with the dossier's consultation post
		/// option.
		/// </summary>
		[DependOn(nameof(EstUtilisateur))]
		[DependOn(nameof(UtilisateurGC))]
		public Visibility VisibiliteRadioButtonsDroitSaisieConsultation
		{
			get
			{
				if (EstUtilisateurGC() && InfosDossierUIContext.DefaultContext.PossedeOptionPosteConsultActive)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// True only when EstUtilisateur is on and UtilisateurGC is true; a null UtilisateurGC
		/// counts as false.
		/// </summary>
		private bool EstUtilisateurGC()
		{
			if (this.EstUtilisateur)
			{
				if (this.UtilisateurGC != null)
				{
					return this.UtilisateurGC.Value;
				}
			}
			return false;
		}

		/// <summary>
		/// In a cuve-only setup the group box is shown only on the collaborator whose code matches
		/// the logged-in login; otherwise it shows for any user.
		/// </summary>
		[DependOn(nameof(EstUtilisateur))]
		public Visibility VisibiliteGroupBoxUtilisateurApplication
		{
			get
			{
				if (this.EstUtilisateur)
				{
					if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
						|| string.Equals(Code, ClientContext.Current.AuthenticatedUser.Login, StringComparison.Ordinal))
					{
						return Visibility.Visible;
					}
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Same rule as the password button: shown only on a user record whose code equals the
		/// logged-in login exactly.
		/// </summary>
		[DependOn(nameof(EstUtilisateur))]
		public Visibility VisibiliteBoutonGererSignature
		{
			get
			{
				//Bouton de gestion de la signature visible si l'utilisateur login correspond à l'utilisateur sélectionné
				if (this.EstUtilisateur && string.Equals(Code, ClientContext.Current.AuthenticatedUser.Login))
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		#region EntityValues

		/// <summary>
		/// Entity-backed accessors read and write through their descriptors; a write to
		/// Inutilisable, UtilisateurGC or Visibilite therefore runs the change handler wired in the
		/// static constructor.
		/// </summary>
		public string Code
		{
			get => GetValue(CodeProperty);
			set => SetValue(CodeProperty, value);
		}

		public decimal? CoutRevient
		{
			get => GetValue(CoutRevientProperty);
			set => SetValue(CoutRevientProperty, value);
		}

		public CommonCst.DroitSaisieCollaborateurEnum DroitSaisie
		{
			get => GetValue(DroitSaisieProperty);
			set => SetValue(DroitSaisieProperty, value);
		}

		public Guid? FonctionCollaborateurId
		{
			get => GetValue(FonctionCollaborateurIdProperty);
			set => SetValue(FonctionCollaborateurIdProperty, value);
		}

		public Guid Id
		{
			get => GetValue(IdProperty);
			set => SetValue(IdProperty, value);
		}

		public bool? Inutilisable
		{
			get => GetValue(InutilisableProperty);
			set => SetValue(InutilisableProperty, value);
		}

		public string MotDePasse
		{
			get => GetValue(MotDePasseProperty);
			set => SetValue(MotDePasseProperty, value);
		}

		public IList<Guid> RolesIds
		{
			get => GetValue(RolesIdsProperty);
			set => SetValue(RolesIdsProperty, value);
		}

		public bool? UtilisateurCO
		{
			get => GetValue(UtilisateurCOProperty);
			set => SetValue(UtilisateurCOProperty, value);
		}

		public bool? UtilisateurGC
		{
			get => GetValue(UtilisateurGCProperty);
			set => SetValue(UtilisateurGCProperty, value);
		}

		public Guid? UtilisateurId
		{
			get => GetValue(UtilisateurIdProperty);
			set => SetValue(UtilisateurIdProperty, value);
		}

		public bool? Visibilite
		{
			get => GetValue(VisibiliteProperty);
			set => SetValue(VisibiliteProperty, value);
		}

		/// <summary>
		/// Related views have no setter; the roles, person and contact lists are edited through the
		/// views these getters return.
		/// </summary>
		public RolesTiersView GestionRolesTiers
		{
			get => GetValue(GestionRolesTiersProperty);
		}

		public PersonnePhysiqueView PersonnePhysique
		{
			get => GetValue(PersonnePhysiqueProperty);
		}

		public ListView<EmailView> Emails
		{
			get => GetValue(EmailsProperty);
		}

		public ListView<TelephoneView> Telephones
		{
			get => GetValue(TelephonesProperty);
		}

		#endregion
	}
}
