using System;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Journal
{
    /// <summary>
    /// Classe de la lookup pour la sélection d'un journal.
    /// </summary>
    public class JournalLookupModule : UICustomLookupModule<JournalLookupModule, Lanlavik.GC.GestionCom.Compta.Journal, JournalView, string, JournalParams, JournalParamsView>
    {
        #region Constructeur

        /// <summary>
        /// Constructeur de la classe <see cref="JournalLookupModule"/>.
        /// </summary>
        public JournalLookupModule()
        {
            // The handler is registered on a static property description, so it fires for every
            // change of the company filter while this module exists; it acts only on this module's
            // own filter and resets the fiscal year chosen for the previous company.
            JournalParamsView.SocieteProperty.Changed += SocieteProperty_Changed;
        }

        #endregion

        #region Méthodes Publiques
        /// <summary>
        /// On supprime les paramètres des critères.
        /// </summary>
        public override void ClearFilters()
        {
            // The base clears the generic filters; the reference-journal and all-types flags are
            // reset to false afterwards so that a cleared list hides reference journals and keeps
            // the journal type restriction.
            base.ClearFilters();
            Params.EtalonVisible = false;
            Params.AfficherTousLesJournaux = false;
        }
        #endregion

        #region Méthodes Overrides de UILookupModule<Journal, JournalView, string, JournalParams>

        /// <summary>
        /// Permet de retourner l'entité correspondante à la clé [Lanlavik.Windows.Lookups.UILookupModule.New], 
        /// utilisée pour le lookup ou la combo [ne pas retourner null].
        /// </summary>
        /// <param name="key">Clé du journal.</param>
        /// <returns>Le journal correspondant à la clé [ne pas retourner null si non trouvé,
        /// retourner un objet dont seul la valeur de clé renseignée]. Retourner null si la clé passée
        /// pour argument correspond au [Lanlavik.Windows.Lookups.UILookupModule.New].</returns>
        protected override Lanlavik.GC.GestionCom.Compta.Journal KeyToEntity(string key)
        {
            // A null or empty key means no journal, so null is returned without querying.
            if (String.IsNullOrEmpty(key))
                return null;
            CriteresListeJournaux criteres = new CriteresListeJournaux();

            // Without an explicit company, the company the application was entered with is used,
            // so a key resolves against the same company the list shows by default.
            criteres.EntrepriseFacturanteId = Params.Societe.HasValue ? Params.Societe.Value : InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            DateTime date = InfosDossierUIContext.DefaultContext.DateTravail;
            // The fiscal year is the one containing the working date, or otherwise the last open
            // one; if none is found or the result fails, Exercice stays unset and the read is not
            // limited to a year.
            BusinessResult<ExoComptaSocie> resultat = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription)
                                                     .DonnerExerciceADateOuDernierExerciceOuvert(criteres.EntrepriseFacturanteId, date);
            if (CheckBusinessResult(resultat) && resultat.Value != null)
            {
                criteres.Exercice = resultat.Value;
            }
            // Reference journals are always included here, even when the list hides them, so a
            // code already stored on a record still resolves to its journal.
            criteres.JournauxEtalon = true;

            BusinessResult<Lanlavik.GC.GestionCom.Compta.Journal> lecture = InstanceFor<JournalBusinessDataProvider>(JournalBusinessDataProvider.DefaultDescription)
                                                                           .LireJournal(new Lanlavik.GC.GestionCom.Compta.Journal { Code = key }, criteres);
            // Merging carries any message from the fiscal year lookup into the final result before
            // it is checked.
            lecture.Merge(resultat);
            CheckBusinessResult(lecture);
            // When the read finds nothing or fails, a journal carrying only the key is returned.
            return lecture.Value ?? new Lanlavik.GC.GestionCom.Compta.Journal { Code = key };
        }

        /// <summary>
        /// Chargements des journaux.
        /// </summary>
        /// <returns>Les journaux trouvés suivant les critères.</returns>
        protected override System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Compta.Journal> LoadEntities()
        {
            CriteresListeJournaux criteres = new CriteresListeJournaux();

            criteres.EntrepriseFacturanteId = Params.Societe.HasValue ? Params.Societe.Value : InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            DateTime date = InfosDossierUIContext.DefaultContext.DateTravail;
            BusinessResult<ExoComptaSocie> resultat = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription)
                                                     .DonnerExerciceADateOuDernierExerciceOuvert(criteres.EntrepriseFacturanteId, date);
            if (CheckBusinessResult(resultat) && resultat.Value != null)
            {
                criteres.Exercice = resultat.Value;
            }

            // A null EtalonVisible counts as false, so reference journals are excluded unless
            // explicitly requested.
            criteres.JournauxEtalon = Params.EtalonVisible.HasValue && Params.EtalonVisible.Value;

            BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Compta.Journal>> lecture = InstanceFor<JournalBusinessDataProvider>(JournalBusinessDataProvider.DefaultDescription)
                                                                           .LireListeJournaux(criteres);
            CheckBusinessResult(lecture);
            System.Collections.Generic.List<Lanlavik.GC.GestionCom.Compta.Journal> resultFiltre = lecture.Value;
            if (resultFiltre != null)
            {
                // Monthly journals are hidden when the flag is null or false; for example with
                // JournauxMensuelsVisibles unset, a list of journals A (monthly) and B keeps only
                // B.
                if (!Params.JournauxMensuelsVisibles.HasValue || !Params.JournauxMensuelsVisibles.Value)
                {
                    resultFiltre = resultFiltre.Where(j => !j.EstMensuel).ToList();
                }

                
                // A TypeJournal of 0 means no type restriction, and AfficherTousLesJournaux
                // overrides any set type.
                if (!Params.AfficherTousLesJournaux.GetValueOrDefault() && Params.TypeJournal != 0)
                {
                    resultFiltre = resultFiltre.Where(j => j.TypeJournal == Params.TypeJournal).ToList();
                }

                    // Sorting by code gives a stable display order regardless of the order the
                    // provider returns.
                    return resultFiltre.OrderBy(j => j.Code);
                
            }
            // A failed or empty read yields an empty list rather than null, so the lookup always
            // has a sequence to bind.
            return new System.Collections.Generic.List<Lanlavik.GC.GestionCom.Compta.Journal>();
        }

        /// <summary>
        /// Traduit la represénatation avec les données utilisées pour la lookup.
        /// </summary>
        /// <param name="view">Représentation avec les journaux.</param>
        /// <returns>Le code du journal.</returns>
        protected override string ViewToText(JournalView view)
        {
            return view.Entity.Code;
        }

        /// <summary>
        /// Contrôle dynamique de l'affichage du filtre sur la société.
        /// </summary>
        /// <param name="trigger">Evènement déclencheur de l'initialisation de la lookup.</param>
        /// <param name="param">Paramètre de la lookup.</param>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            base.OnInitialize(trigger, ref param);

            // The company, title and filter rights are computed only when the lookup opens or
            // initializes, not on other triggers.
            if (trigger == InitializeTrigger.Open || trigger == InitializeTrigger.Initialize)
            {
                // Defaulting the company here makes the title and the later loads use the same
                // company as KeyToEntity and LoadEntities fall back to.
                if (Params.Entity.Societe.IsNullOrEmpty())
                    Params.Entity.Societe = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;

                BusinessResult resEntrepriseFacturante;
                EntrepriseFacturante entrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(Params.Entity.Societe.Value, out resEntrepriseFacturante);
                if (CheckBusinessResult(resEntrepriseFacturante) && entrepriseFacturante != null)
                {
                    // The title shows the company's folder code and its corporate name; if the
                    // company cannot be read it falls back to the title without company.
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.JournalLookup.TitreModaleAvecSociete",
                                                                            entrepriseFacturante.Dossier.Code,
                                                                            EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante));
                }
                else
                {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.JournalLookup.TitreModaleSansSociete");
                }

                BusinessResult resListeSocietes;
                var listeSocietes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out resListeSocietes);
                // The company filter is shown only when more than one company is available, and is
                // read-only when changing company is forbidden; the more restrictive of the two
                // rights wins. ChangementSocieteInterdit must have a value here, since .Value is
                // read directly.
                FiltreSocieteRightType = RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(CheckBusinessResult(resListeSocietes) && listeSocietes.Count() > 1),
                                                                           RightTypeHelper.ReadOnlyToRightType(Params.ChangementSocieteInterdit.Value));

                // The extended filter panel is opened on each open or initialize.
                FiltreEtendu = true;
            }
        }

        #endregion

        #region Propriétés bindées

        /// <summary>
        /// Get/Set : le rightType du filtre sur society
        /// </summary>
        public RightType FiltreSocieteRightType
        {
            get { return GetValue(FiltreSocieteRightTypeProperty); }
            set { SetValue(FiltreSocieteRightTypeProperty, value); }
        }

        /// <summary>
        /// Lookup
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, RightType> FiltreSocieteRightTypeProperty =
            new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, RightType>("FiltreSocieteRightType");

        /// <summary>
        /// Get/Set : Le nom de la lookup
        /// </summary>
        public string TitreLookup
        {
            get { return GetValue(TitreLookupProperty); }
            set { SetValue(TitreLookupProperty, value); }
        }

        /// <summary>
        /// Lookup
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, string> TitreLookupProperty =
            new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, string>("TitreLookup");
        private void SocieteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JournalParams, JournalParamsView, Guid?> e)
        {
            // Only a change on this module's own parameters concerns it.
            if (!ReferenceEquals(e.EntityView, Params))
            {
                return;
            }

            // An empty or null company gives the title without company; otherwise the company is
            // read and the title rebuilt as on open.
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                BusinessResult resEntrepriseFacturante;
                EntrepriseFacturante entrepriseFacturante = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription)
                                                                .EntrepriseFacturanteUIService.DonnerElement(e.CurrentValue.Value, out resEntrepriseFacturante);
                if (CheckBusinessResult(resEntrepriseFacturante) && entrepriseFacturante != null)
                {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.JournalLookup.TitreModaleAvecSociete",
                                                                            entrepriseFacturante.Dossier.Code,
                                                                            EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante));
                }
                else
                {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.JournalLookup.TitreModaleSansSociete");
                }
            }
            else
            {
                TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.JournalLookup.TitreModaleSansSociete");
            }

            // The fiscal year is reset to 0 because a year chosen for the previous company does
            // not apply to the new one.
            Params.Exercice = 0;
        }

        /// <summary>
        /// Get/Set : Booléen pour savoir si le mode de filtre est étendu ou pas
        /// </summary>
        public bool FiltreEtendu
        {
            get { return GetValue(FiltreEtenduProperty); }
            set { SetValue(FiltreEtenduProperty, value); }
        }

        /// <summary>
        /// Lookup
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, bool> FiltreEtenduProperty =
            new ViewValueProperty<UILookupModuleEntity<Lanlavik.GC.GestionCom.Compta.Journal, JournalParams>, JournalLookupModule, bool>("FiltreEtendu");
        #endregion
        #region RafraichirCachesCommand

        /// <summary>
        /// Commande pour Rafraichir les caches des journaux
        /// </summary>
        public ViewCommand RafraichirCachesCommand { get { return GetValue(RafraichirCachesCommandProperty); } }

        /// <summary>
        /// Commande pour Rafraichir les caches des journaux
        /// </summary>
        public static readonly ViewCommandProperty<JournalLookupModule> RafraichirCachesCommandProperty =
            new ViewCommandProperty<JournalLookupModule>("RafraichirCachesCommand", RafraichirCachesCommandProperty_Execute);

        private static void RafraichirCachesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<JournalLookupModule> e)
        {
            // Caches are emptied before reloading; otherwise LoadItems could return the same stale
            // journals.
            e.EntityView.InstanceFor<JournalBusinessDataProvider>(JournalBusinessDataProvider.DefaultDescription
                              ).VideCaches();
            Wait.ShowWaitStatus();
            e.EntityView.LoadItems();
        }
        #endregion
    }
}
