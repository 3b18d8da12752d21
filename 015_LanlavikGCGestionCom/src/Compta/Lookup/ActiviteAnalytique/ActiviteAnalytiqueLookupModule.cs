/*
 * Serves the lookup dialog for analytic activities. It resolves a billing company from the
 * parameters, falling back to the application's default entry company. With that company and its
 * current or last open fiscal year it builds list criteria and loads activities, keeping only
 * assignable ones ordered by activity then split. On opening, OnInitialize fills a missing company
 * id, computes the title and decides whether the company filter is visible. LoadEntities
 * recomputes that filter right, tightened by the parameters' company-change lock. A handler on the
 * static SocieteId definition keeps the title in step with the chosen company, and a command
 * empties the provider caches before reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.ActiviteAnalytique
{
	using ActiviteAnalytique = Lanlavik.GC.GestionCom.Compta.ActiviteAnalytique;

	/// <summary>
	/// Modèle de modale d'activités analytiques.
	/// </summary>
	public class ActiviteAnalytiqueLookupModule : UICustomLookupModule<ActiviteAnalytiqueLookupModule, ActiviteAnalytique, ActiviteAnalytiqueView, EntityKey, ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView>
	{
        #region Initialisation

		public ActiviteAnalytiqueLookupModule() {
            // The handler is attached to a static property definition and holds this instance only
            // weakly; it detaches itself once the instance has been collected.
            WeakReference<ActiviteAnalytiqueLookupModule> moduleFaible = new WeakReference<ActiviteAnalytiqueLookupModule>(this);
            // Declared as null first so the lambda can refer to itself and unsubscribe once its
            // module is gone.
            EventHandler<UpdatablePropertyChangedEventArgs<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, Nullable<Guid>>> gestionnaire = null;
            gestionnaire = (sender, e) => {
                ActiviteAnalytiqueLookupModule module;
                if (moduleFaible.TryGetTarget(out module)) {
                    module.SocieteIdProperty_Changed(sender, e);
                }
                else {
                    ActiviteAnalytiqueParamsView.SocieteIdProperty.Changed -= gestionnaire;
                }
            };
            // The Changed event belongs to the static property definition, so it is raised for
            // every ActiviteAnalytiqueParamsView instance, not only for this module's Params.
            ActiviteAnalytiqueParamsView.SocieteIdProperty.Changed += gestionnaire;
        }

        #endregion

        #region Méthodes

        #region Méthodes de l'infrastructure

        /// <inheritdoc />
        public override void ClearFilters() {
            // The base reset runs first, then EtalonVisible is forced to false. LoadEntities
            // treats false and null alike, so standard activities are hidden again after a clear.
            base.ClearFilters();

            Params.EtalonVisible = false;
        }
        
		/// <inheritdoc />
		protected override void OnInitialize(InitializeTrigger trigger, ref Object param) {
			base.OnInitialize(trigger, ref param);

            // Only the lookup-opening trigger computes the default company, title and filter
            // right; other triggers run the base initialisation alone.
            if (trigger == InitializeTrigger.LookupOpening) {
                // A missing or empty company id is replaced on the underlying entity by the
                // application's default entry company, so the title below and later loads have a
                // company to work with.
                if (Params.Entity.SocieteId.IsNullOrEmpty()) {
                    Params.Entity.SocieteId = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
                }

                #region Calcul du titre
                // The company is read to build the title from its dossier code and corporate name.
                BusinessResult<EntrepriseFacturante> resultatDonnerElement = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(Params.Entity.SocieteId.Value);
                Boolean resultatDonnerElementOK = CheckBusinessResult(resultatDonnerElement);

                // If the read fails or finds nothing, the generic title without a company is used
                // instead.
                if (resultatDonnerElementOK && resultatDonnerElement.Value != null) {
                    TitreLookup = ApplicationResources.Instance.GetString(
                        "GestionCom.Compta.ActiviteAnalytiqueLookup.TitreModaleAvecSociete",
                        resultatDonnerElement.Value.Dossier.Code,
                        EntrepriseFacturanteRules.DonnerRaisonSociale(resultatDonnerElement.Value)
                    );
                }
                else {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.ActiviteAnalytiqueLookup.TitreModaleSansSociete");
                }
                #endregion

                #region Calcul du filtre entreprise facturante
                BusinessResult<IEnumerable<EntrepriseFacturante>> resultatDonnerListe = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe();
                // IsSuccess is checked before Value is enumerated, so a failed call counts as
                // false. With one company the flag is false, and with three it is true, so the
                // filter is shown only when there is a choice to make.
                FiltreSocieteRightType = RightTypeHelper.VisibilityToRightType(resultatDonnerListe.IsSuccess && resultatDonnerListe.Value.Count() > 1);
                // Asks the view to show the full set of filters.
                FiltreEtendu = true;
                #endregion
            }
			
		}

        /// <inheritdoc />
        protected override IEnumerable<ActiviteAnalytique> LoadEntities() {
            #region Calcul du filtre entreprise facturante
            BusinessResult<IEnumerable<EntrepriseFacturante>> resultatDonnerListe = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe();
            // Same company-count rule as at opening, repeated on each load so the right follows
            // the current list of companies.
            RightType droitUtilisateur = RightTypeHelper.VisibilityToRightType(resultatDonnerListe.IsSuccess && resultatDonnerListe.Value.Count() > 1);
            // A second right comes from the parameters' ChangementSocieteInterdit flag, treated as
            // read-only.
            RightType droitTechnique = RightTypeHelper.ReadOnlyToRightType(Params.Entity.ChangementSocieteInterdit);
            // The stricter right wins. With several companies the user right is visible, but a
            // forbidden change still makes the filter read-only.
            FiltreSocieteRightType = RightTypeHelper.GetMoreRestritive(droitUtilisateur, droitTechnique);
            FiltreEtendu = true;
            #endregion

            #region Contrôle de validité des entrées
            // A missing or empty SocieteId falls back to the application's default entry company;
            // the parameter itself is left unchanged.
            Guid idEntrepriseFacturante = Params.SocieteId.IsNullOrEmpty() ? Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId : Params.SocieteId.Value;
            BusinessResult<EntrepriseFacturante> resultatDonnerElement = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(idEntrepriseFacturante);
            Boolean resultatDonnerElementOK = CheckBusinessResult(resultatDonnerElement);
            #endregion
            
			// When the company cannot be resolved, the lookup shows an empty list and no
			// activities are queried.
			if (resultatDonnerElementOK && resultatDonnerElement.Value != null) {
                #region Calcul du corps de la méthode
                CriteresListeActivitesAnalytiques criteres = new CriteresListeActivitesAnalytiques();
                criteres.Societe = resultatDonnerElement.Value;

                //// Valeurs par défaut si non spécifiées
                BusinessResult<ExoComptaSocie> resultatDonnerExercice = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(idEntrepriseFacturante);
                // If no fiscal year is found, Exercice stays unset and the criteria are still
                // sent.
                if (CheckBusinessResult(resultatDonnerExercice) && resultatDonnerExercice.Value != null) {
                    criteres.Exercice = resultatDonnerExercice.Value;
                }
                // A null EtalonVisible counts as false, so standard activities appear only when
                // explicitly requested.
                criteres.ActivitesEtalon = Params.EtalonVisible.HasValue && Params.EtalonVisible.Value;

                BusinessResult<List<ActiviteAnalytique>> resultatLireListeActivitesAnalytiques = InstanceFor<ActiviteAnalytiqueBusinessDataProvider>().LireListeActivitesAnalytiques(criteres);
                // The result is checked, yet Value is still read below. A failed read with a null
                // value yields an empty list rather than an exception.
                CheckBusinessResult(resultatLireListeActivitesAnalytiques);
                if (resultatLireListeActivitesAnalytiques.Value != null) {
                    // Only assignable activities are kept, sorted by Activite then Decoupe: (A,2),
                    // (A,1), (B,1) become (A,1), (A,2), (B,1). The query is deferred and runs when
                    // the caller enumerates it.
                    return resultatLireListeActivitesAnalytiques.Value.Where(item => item.EstActiviteAffectable).OrderBy(item => item.Activite).ThenBy(item => item.Decoupe);
                }
                else {
                    return new List<ActiviteAnalytique>();
                }
                #endregion
			}
			else {
				return new List<ActiviteAnalytique>();
			}
        }

		/// <inheritdoc />
		protected override ActiviteAnalytique KeyToEntity(EntityKey key) {
            #region Contrôle de validité des entrées
            // A key without an "Activite" entry resolves to no entity, and no service is called.
            if (key["Activite"] == null) {
				return null;
			}
			
			// Company resolution mirrors LoadEntities, so a key is read against the same company
			// as the list.
			Guid idEntrepriseFacturante = Params.SocieteId.IsNullOrEmpty() ? Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId : Params.SocieteId.Value;
            BusinessResult<EntrepriseFacturante> resultatDonnerElement = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(idEntrepriseFacturante);
            Boolean resultatDonnerElementOK = CheckBusinessResult(resultatDonnerElement);
            #endregion

            if (resultatDonnerElementOK && resultatDonnerElement.Value != null) {
                #region Calcul du corps de la méthode
                CriteresListeActivitesAnalytiques criteres = new CriteresListeActivitesAnalytiques();
                criteres.Societe = resultatDonnerElement.Value;

                //// Valeurs par défaut si non spécifiées
                BusinessResult<ExoComptaSocie> resultatDonnerExercice = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(idEntrepriseFacturante);
                if (CheckBusinessResult(resultatDonnerExercice) && resultatDonnerExercice.Value != null) {
                    criteres.Exercice = resultatDonnerExercice.Value;
                }
                // Unlike LoadEntities, standard activities are always included here. A key
                // pointing at a standard activity therefore still resolves when the list hides
                // them.
                criteres.ActivitesEtalon = true;

                // A probe entity holding only the key parts; Decoupe stays null when the key has
                // no "Decoupe" entry.
                ActiviteAnalytique activiteAnalytique = new ActiviteAnalytique() { Activite = key["Activite"].ToString(), Decoupe = (key["Decoupe"] != null ? key["Decoupe"].ToString() : null) };

                BusinessResult<ActiviteAnalytique> resultatLireActiviteAnalytique = InstanceFor<ActiviteAnalytiqueBusinessDataProvider>().LireActiviteAnalytique(activiteAnalytique, criteres);
                CheckBusinessResult(resultatLireActiviteAnalytique);
                // Returned even when the check failed, so callers may receive null.
                return resultatLireActiviteAnalytique.Value;
                #endregion
            }
            else {
                // An unresolved company makes every key resolve to null.
                return null;
            }
        }

        /// <inheritdoc />
        protected override EntityKey EntityToKey(ActiviteAnalytique entity) {
            return EntityKey.Create(entity);
        }

        /// <inheritdoc />
        protected override String ViewToText(ActiviteAnalytiqueView view) {
            // The label is the text shown for the selected activity.
            return view.Entity.Libelle;
        }
        #endregion

        /// <summary>
        /// Méthode appelée lors du changement de la valeur de la propriété "SocieteId" par l'utilisateur.
        /// </summary>
        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, Nullable<Guid>> e) {
            // Only a change on this module's own parameters concerns its title.
            if (!ReferenceEquals(e.EntityView, Params)) {
                return;
            }

            #region Calcul du titre
            // A null or empty company id goes straight to the generic title without querying the
            // service.
            if (!e.CurrentValue.IsNullOrEmpty()) {
                BusinessResult<EntrepriseFacturante> resultatDonnerElement = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(e.CurrentValue.Value);
                if (CheckBusinessResult(resultatDonnerElement) && resultatDonnerElement.Value != null) {
                    TitreLookup = ApplicationResources.Instance.GetString(
                        "GestionCom.Compta.ActiviteAnalytiqueLookup.TitreModaleAvecSociete",
                        resultatDonnerElement.Value.Dossier.Code,
                        EntrepriseFacturanteRules.DonnerRaisonSociale(resultatDonnerElement.Value)
                    );
                }
                else {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.ActiviteAnalytiqueLookup.TitreModaleSansSociete");
                }
            }
            else {
                TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.ActiviteAnalytiqueLookup.TitreModaleSansSociete");
            }
            #endregion
        }
		#endregion

		#region Propriétés personnalisées

        /// <summary>
        /// Définition de la propriété "TitreLookup".
        /// </summary>
		public static readonly ViewValueProperty<ActiviteAnalytiqueLookupModule, String> TitreLookupProperty = new ViewValueProperty<ActiviteAnalytiqueLookupModule, String>("TitreLookup");

		/// <summary>
        /// Titre de la modale (en tenant compte de l'entreprise facturante).
        /// </summary>
		public String TitreLookup {
			get {
				return GetValue(TitreLookupProperty);
			}
			set {
				SetValue(TitreLookupProperty, value);
			}
		}

        /// <summary>
        /// Définition de la propriété "FiltreSocieteRightType"
        /// </summary>
        public static readonly ViewValueProperty<ActiviteAnalytiqueLookupModule, RightType> FiltreSocieteRightTypeProperty = new ViewValueProperty<ActiviteAnalytiqueLookupModule, RightType>("FiltreSocieteRightType");
        
        /// <summary>
        /// Droits d'accès au filtre entrprise facturante.
        /// </summary>
        public RightType FiltreSocieteRightType {
            get {
                return GetValue(FiltreSocieteRightTypeProperty);
            }
            set {
                SetValue(FiltreSocieteRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Définition de la propriété "FiltreEtendu"
        /// </summary>
        public static readonly ViewValueProperty<ActiviteAnalytiqueLookupModule, Boolean> FiltreEtenduProperty = new ViewValueProperty<ActiviteAnalytiqueLookupModule, Boolean>("FiltreEtendu");
        
        /// <summary>
        /// Affichage ou non de tous les filtres.
        /// </summary>
        public Boolean FiltreEtendu {
            get {
                return GetValue(FiltreEtenduProperty);
            }
            set {
                SetValue(FiltreEtenduProperty, value);
            }
        }

		/// <summary>
		/// Définition de la propriété "RafraichirCachesCommand"
		/// </summary>
		public static readonly ViewCommandProperty<ActiviteAnalytiqueLookupModule> RafraichirCachesCommandProperty = new ViewCommandProperty<ActiviteAnalytiqueLookupModule>(
			"RafraichirCachesCommand",
			RafraichirCachesCommandProperty_Execute
		);
		
		/// <summary>
		/// Rafraichit les caches de la page courante avant de charger les entités.
		/// </summary>
		public ViewCommand RafraichirCachesCommand {
			get {
				return GetValue(RafraichirCachesCommandProperty);
			}
		}

		#endregion

		#region Méthodes des propriétés personnalisées

        private static void RafraichirCachesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ActiviteAnalytiqueLookupModule> e) {
			// Caches are emptied before the reload so that LoadItems reads fresh data instead of
			// cached lists. The static handler reaches its module through e.EntityView.
			e.EntityView.InstanceFor<ActiviteAnalytiqueBusinessDataProvider>().ViderCaches();
			// The wait indicator is shown before the reload, which calls the company, fiscal-year
			// and activity services again.
			Lanlavik.Wait.ShowWaitStatus();
			e.EntityView.LoadItems();
		}

		#endregion
	}
}
