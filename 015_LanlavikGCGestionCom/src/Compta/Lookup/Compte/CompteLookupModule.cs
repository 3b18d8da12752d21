using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Compte
{
	/// <summary>
	/// Représente la logique d'une modale de recherche de comptes de gestion commerciale.
	/// </summary>
	public class CompteLookupModule : UICustomLookupModule<CompteLookupModule, Lanlavik.GC.GestionCom.Compta.Compte, CompteView, EntityKey, CompteParams, CompteParamsView>
	{
		#region Properties
		/// <summary>
		/// Obtient ou définit la valeur de la propriété FiltreSocieteRightType.
		/// </summary>
		public RightType FiltreSocieteRightType
		{
			get
			{
				return GetValue(FiltreSocieteRightTypeProperty);
			}
			set
			{
				SetValue(FiltreSocieteRightTypeProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété TitreLookup.
		/// </summary>
		public string TitreLookup
		{
			get
			{
				return GetValue(TitreLookupProperty);
			}
			set
			{
				SetValue(TitreLookupProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété FiltreEtendu.
		/// </summary>
		public bool FiltreEtendu
		{
			get
			{
				return GetValue(FiltreEtenduProperty);
			}
			set
			{
				SetValue(FiltreEtenduProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété FiltreTousLesComptesVisiblesRightType.
		/// </summary>
		public RightType FiltreTousLesComptesVisiblesRightType
		{
			get
			{
				return GetValue(FiltreTousLesComptesVisiblesRightTypeProperty);
			}
			set
			{
				SetValue(FiltreTousLesComptesVisiblesRightTypeProperty, value);
			}
		}

		/// <summary>
		/// Obtient la valeur de la propriété RafraichirCachesCommand.
		/// </summary>
		public ViewCommand RafraichirCachesCommand
		{
			get
			{
				return GetValue(RafraichirCachesCommandProperty);
			}
		}
		#endregion

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="CompteLookupModule"/>.
		/// </summary>
		public CompteLookupModule()
		{
			// La modale est ouverte sur un nouveau module à chaque fois : le précédent, fermé, est
			// désabonné pour ne pas rester référencé par l'événement statique.
			if (_instanceAbonnee != null)
			{
				CompteParamsView.SocieteProperty.Changed -= _instanceAbonnee.SocieteProperty_Changed;
			}
			_instanceAbonnee = this;
			// The title is recomputed whenever the parameter's company changes, so the dialog
			// heading always follows the selected company.
			CompteParamsView.SocieteProperty.Changed += SocieteProperty_Changed;
		}

		/// <summary>
		/// Module actuellement abonné à l'événement statique de la société.
		/// </summary>
		private static CompteLookupModule _instanceAbonnee;

		/// <summary>
		/// S'exécute lorsque l'utilisateur désire effacer les filtres.
		/// </summary>
		public override void ClearFilters()
		{
			base.ClearFilters();
			
			//Valeurs pour les propriétés sur les filtres par défaut.
			Params.EtalonVisible = false;
			// Clearing filters also hides standard-chart accounts and turns off "all accounts
			// visible", beyond what the base class resets.
			Params.TousLesComptesVisibles = false;
		}
		
		/// <summary>
		/// S'exécute lorsque la propriété Societe du paramètre est modifiée.
		/// </summary>
		/// <param name="sender">L'objet qui raise l'événement.</param>
		/// <param name="e">Les paramètres de l'événement.</param>
		private void SocieteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Compta.CompteParams, CompteParamsView, Guid?> e)
		{
			// Only a change on this module's own parameters concerns it.
			if (!ReferenceEquals(e.EntityView, Params))
			{
				return;
			}

			// A null or empty company gives the title without a company, and so does a failed or
			// empty company lookup.
			if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
			{
				BusinessResult resultat;
				var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(e.CurrentValue.Value, out resultat);
				if (CheckBusinessResult(resultat) && entrepriseFacturante != null)
				{
					TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.CompteLookup.TitreModaleAvecSociete", entrepriseFacturante.Dossier.Code, EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante));
				}
				else
				{
					TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.CompteLookup.TitreModaleSansSociete");
				}
			}
			else
			{
				TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.CompteLookup.TitreModaleSansSociete");
			}
		}

		/// <summary>
		/// S'exécute lorsque la fenêtre de l'espace de contenu est initialisée.
		/// </summary>
		/// <param name="trigger">Le type de déclenchement de l'initialisation de l'espace de contenu.</param>
		/// <param name="param">
		/// Le paramètre facultatif. Lorsque <paramref name="trigger"/> a la valeur
		/// <see cref="InitializeTrigger.Resume"/>, <paramref name="param"/> correspond à la valeur passée lors de
		/// l'appel de la méthode <see cref="ContentArea.NavigateResume"/>.
		/// Lorsque <paramref name="trigger"/> a la valeur <see cref="InitializeTrigger.New"/>, <paramref name="param"/>
		/// correspond à la valeur passée lors de l'appel de la méthode <see cref="ContentArea.NavigateNew"/>.
		/// </param>
		protected override void OnInitialize(InitializeTrigger trigger, ref object param)
		{
			base.OnInitialize(trigger, ref param);
			
			// Only opening for edit or as new sets the default company and the title. Other
			// triggers keep the current values.
			if (trigger == InitializeTrigger.Edit || trigger == InitializeTrigger.New)
			{
				if (GuidHelper.IsNullOrEmpty(Params.Entity.Societe))
				{
					// Without a company, the entry company of the application is used, so the
					// title and later lookups always have one.
					Params.Entity.Societe = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
				}

				BusinessResult resultat;
				var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(Params.Entity.Societe.Value, out resultat);
				if (CheckBusinessResult(resultat) && entrepriseFacturante != null)
				{
					TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.CompteLookup.TitreModaleAvecSociete", entrepriseFacturante.Dossier.Code, EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante));
				}
				else
				{
					TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.CompteLookup.TitreModaleSansSociete");
				}
			}
		}

		/// <inheritdoc/>
		protected override Lanlavik.GC.GestionCom.Compta.Compte KeyToEntity(EntityKey key)
		{
			Requires.NotNull(key, "key");
			if (!ApplicationRules.EstApplicationAutonomeSansCompta(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
			{
				// An incomplete key yields no account instead of an exception, because the casts
				// of Exercice and Societe further down need both to be present.
				if (key["NumeroCompte"] == null || string.IsNullOrEmpty(key["NumeroCompte"].ToString()) || key["Exercice"] == null || key["Societe"] == null)
				{
					return null;
				}

				BusinessResult resultatSociete;
				// The company used for the lookup criteria comes from the parameters, falling back
				// to the entry company. The key's own Societe is only copied onto the account
				// built below.
				var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(RecupererSocieteId(), out resultatSociete);
				if (CheckBusinessResult(resultatSociete) && entrepriseFacturante != null)
				{
					var criteresSelection = new CriteresListeComptes
					{
						Societe = entrepriseFacturante
					};
					var dateTravail = InfosDossierUIContext.DefaultContext.DateTravail;
					var exerciceCompta = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Dossier.Code, dateTravail);
					// When no fiscal year is found at the work date, Exercice stays unset on the
					// criteria rather than failing the lookup.
					if (CheckBusinessResult(exerciceCompta) && exerciceCompta.Value != null)
					{
						criteresSelection.Exercice = exerciceCompta.Value;
					}
					criteresSelection.TypeCompte = Params.TypeCompte;
					criteresSelection.CompteDebut = Params.CompteDebut;
					criteresSelection.CompteFin = Params.CompteFin;
					criteresSelection.IntervalleCompte = Params.IntervalleCompte;
					// Standard-chart accounts are always included here, even when the list hides
					// them, so a typed standard account still validates.
					criteresSelection.ComptesEtalon = true;

					var compteRetour = new Lanlavik.GC.GestionCom.Compta.Compte
					{
						NumeroCompte = key["NumeroCompte"].ToString(),
						Exercice = (int)key["Exercice"],
						Societe = (Guid)key["Societe"]
					};
					var result = InstanceFor<ComptesBusinessDataProvider>().LireCompte(compteRetour, criteresSelection);
					if (result != null && CheckBusinessResult(result))
					{
						if (result.Value != null)
						{
							return result.Value;
						}
						// A null flag counts as false, so a typed number that matches no account
						// is accepted only when new values are explicitly allowed.
						if (Params.AutoriserNouvellesValeurs == true)
						{
							return compteRetour;
						}
					}
				}
				// Any failed business result or missing company also ends here with no account.
				return null;
			}
			else
			{
				// In a standalone application without accounting there is nothing to look up, so
				// the account carries only the typed number.
				return AffecterNumeroCompte(key);
			}
		}

		private Guid RecupererSocieteId()
		{
			if (Params.Societe.HasValue)
			{
				return Params.Societe.Value;
			}
			else
			{
				return InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
			}
		}

		/// <summary>
		/// Affecte le numéro de compte auquel l'utilisateur à accès partir de se clé.
		/// </summary>
		/// <param name="key">La clé.</param>
		private static Lanlavik.GC.GestionCom.Compta.Compte AffecterNumeroCompte(EntityKey key)
		{
			if (key["NumeroCompte"] != null && !string.IsNullOrEmpty(key["NumeroCompte"].ToString()))
			{
				return new Lanlavik.GC.GestionCom.Compta.Compte
				{
					NumeroCompte = key["NumeroCompte"].ToString()
				};
			}
			return null;
		}

		/// <inheritdoc/>
		protected override EntityKey EntityToKey(Lanlavik.GC.GestionCom.Compta.Compte entity)
		{
			// The key is built from the entity as a whole; KeyToEntity reads NumeroCompte,
			// Exercice and Societe back from it.
			EntityKey result = EntityKey.Create(entity);
			return result;
		}

		/// <inheritdoc/>
		protected override IEnumerable<Lanlavik.GC.GestionCom.Compta.Compte> LoadEntities()
		{
			//Récupérer la société en entrée du dossier
			BusinessResult resultatListe;
			var entreprisesFacturantes = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe(out resultatListe);
			// The company filter takes the more restrictive of two rights. It is hidden when the
			// company list fails or holds a single company, and read-only when changing company is
			// forbidden.
			FiltreSocieteRightType = RightTypeHelper.GetMoreRestritive(
				RightTypeHelper.VisibilityToRightType(CheckBusinessResult(resultatListe) && entreprisesFacturantes.Count() > 1),
				RightTypeHelper.ReadOnlyToRightType(Params.Entity.ChangementSocieteInterdit));
			FiltreEtendu = true;
			FiltreTousLesComptesVisiblesRightType = RightTypeHelper.VisibilityToRightType(!Params.Entity.MasquerComptesVisibles);
			// Same fallback as RecupererSocieteId: the parameter's company if set, otherwise the
			// entry company.
			var societeId = Params.Societe.HasValue
							? Params.Societe.Value
							: InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
			BusinessResult resultatSociete;
			var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(societeId, out resultatSociete);
			if (CheckBusinessResult(resultatSociete)
				&& entrepriseFacturante != null)
			{
				var criteresSelection = new CriteresListeComptes
				{
					Societe = entrepriseFacturante
				};
				var dateTravail = InfosDossierUIContext.DefaultContext.DateTravail;
				var exerciceCompta = InstanceFor<ExoComptaSocieUIService>()
					.DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Dossier.Code, dateTravail);
				if (CheckBusinessResult(exerciceCompta)
					&& exerciceCompta.Value != null)
				{
					criteresSelection.Exercice = exerciceCompta.Value;
				}
				// A null TousLesComptesVisibles is treated as false, so range, type and interval
				// filters apply.
				if (Params.TousLesComptesVisibles != true)
				{
					criteresSelection.CompteDebut = Params.CompteDebut;
					criteresSelection.CompteFin = Params.CompteFin;
					criteresSelection.TypeCompte = Params.TypeCompte;
					criteresSelection.IntervalleCompte = Params.IntervalleCompte;
				}
				else
				{
					// With all accounts visible, range and type are left unset and the interval is
					// reset to Inconnu, so no range restriction reaches the read.
					criteresSelection.IntervalleCompte = IntervalleCompteEnum.Inconnu;
				}
				// A null EtalonVisible maps to false, so standard-chart accounts are excluded
				// unless explicitly requested.
				criteresSelection.ComptesEtalon = Params.EtalonVisible == true;
				var comptesResult = InstanceFor<ComptesBusinessDataProvider>().LireListeComptes(criteresSelection);
				if (comptesResult != null && CheckBusinessResult(comptesResult))
				{
					// Accounts are listed in ascending account-number order.
					return comptesResult.Value.OrderBy(comptes => comptes.NumeroCompte).ToList();
				}
				// A failed read gives an empty list rather than null, and so does a missing
				// company below.
				return new List<Lanlavik.GC.GestionCom.Compta.Compte>();
			}
			else
			{
				return new List<Lanlavik.GC.GestionCom.Compta.Compte>();
			}
		}

		/// <inheritdoc/>
		protected override string ViewToText(CompteView view)
		{
			Requires.NotNull(view, "view");
			// The text shown and typed in the lookup field is the account number alone.
			return view.Entity.NumeroCompte;
		}

		/// <inheritdoc/>
		protected override Lanlavik.GC.GestionCom.Compta.Compte UnknownValueToNewEntity(string text)
		{
			BusinessResult resultat;
			// Societe must have a value here, or reading .Value throws. OnInitialize fills it in
			// for the Edit and New triggers.
			var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(Params.Entity.Societe.Value, out resultat);
			CheckBusinessResult(resultat);
			// The result is reported through CheckBusinessResult first, then tested again so that
			// a failure creates no account.
			if (resultat.IsSuccess && entrepriseFacturante != null)
			{
				return new Lanlavik.GC.GestionCom.Compta.Compte
				{
					NumeroCompte = text,
					Societe = Params.Entity.Societe.Value,
					Exercice = Params.Entity.Exercice
				};
			}
			return null;
		}

		/// <summary>
		/// S'exécute lorsque l'utilisateur désire rafraîchir les caches.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void RafraichirCachesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CompteLookupModule> e)
		{
			// Caches are emptied before reloading, so LoadItems reads accounts from the source
			// instead of stale cached ones.
			e.EntityView.InstanceFor<ComptesBusinessDataProvider>().VideCaches();
			// The wait status covers the reload, which now has no cache to draw on.
			Wait.ShowWaitStatus();
			e.EntityView.LoadItems();
		}

		#region 'Déclaration des propriétés et commandes
		/// <summary>
		/// Définit la propriété FiltreSocieteRightType.
		/// </summary>
		public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, RightType> FiltreSocieteRightTypeProperty =
			new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, RightType>(
				@"FiltreSocieteRightType");

		/// <summary>
		/// Définit la propriété TitreLookup.
		/// </summary>
		public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, string> TitreLookupProperty =
			new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, string>(
				@"TitreLookup");

		/// <summary>
		/// Définit la propriété FiltreEtendu.
		/// </summary>
		public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, bool> FiltreEtenduProperty =
			new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, bool>(
				@"FiltreEtendu");

		/// <summary>
		/// Définit la propriété FiltreTousLesComptesVisiblesRightType.
		/// </summary>
		public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, RightType> FiltreTousLesComptesVisiblesRightTypeProperty =
			new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>, CompteLookupModule, RightType>(
				@"FiltreTousLesComptesVisiblesRightType");

		/// <summary>
		/// Définit la commande RafraichirCachesCommand.
		/// </summary>
		public static readonly UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>.ViewCommandProperty<CompteLookupModule> RafraichirCachesCommandProperty =
			new UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Compte, Lanlavik.GC.GestionCom.Compta.CompteParams>.ViewCommandProperty<CompteLookupModule>(@"RafraichirCachesCommand", RafraichirCachesCommandProperty_Execute);
		#endregion
	}
}
