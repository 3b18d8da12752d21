using System;
using System.Collections.Generic;
using System.Linq;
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
using System.Windows;
using Lanlavik.Compta.External.ComptaGenerale.TVAs;
using Lanlavik.Compta.External.Common;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Lookup for VAT codes keyed by their code string. It is filtered through TvaParams and scoped
    /// to one company and the fiscal year at the working date.
    /// </summary>
    public class TvaLookupModule : UICustomLookupModule<TvaLookupModule, TaxeValeurAjoutee, TaxeValeurAjouteeView, string, TvaParams, TvaParamsView>
    {

        #region Descriptions

        /// <summary>
        /// Droit sur le filtre société.
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, RightType> FiltreSocieteRightTypeProperty = new ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, RightType>("FiltreSocieteRightType");

        /// <summary>
        /// Droit sur le filtre afficher toutes les tva.
        /// </summary>
        public static readonly ViewBase<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>>.ViewValueProperty<TvaLookupModule, Visibility> VisibiliteFiltreAfficherToutesLesTvaProperty = new ViewBase<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>>.ViewValueProperty<TvaLookupModule, Visibility>("VisibiliteFiltreAfficherToutesLesTva", Visibility.Visible);

        /// <summary>
        /// Description TitreLookup
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, string> TitreLookupProperty = new ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, string>("TitreLookup");

        /// <summary>
        /// Description FiltreEtendu
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, bool> FiltreEtenduProperty = new ViewValueProperty<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>, TvaLookupModule, bool>(nameof(FiltreEtendu));

        /// <summary>
        /// Description RafraichirCachesCommand
        /// </summary>
        public static readonly ViewBase<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>>.ViewCommandProperty<TvaLookupModule> RafraichirCachesCommandProperty = new ViewBase<UILookupModuleEntity<TaxeValeurAjoutee, TvaParams>>.ViewCommandProperty<TvaLookupModule>("RafraichirCachesCommand", RafraichirCachesCommandProperty_Execute);

        #endregion



        #region Lifetime

        /// <summary>
        /// Initializes a new instance of the <see cref="TvaLookupModule"/> class.
        /// </summary>
        public TvaLookupModule()
            : base()
        {
            // La modale est ouverte sur un nouveau module à chaque fois : le précédent, fermé, est
            // désabonné pour ne pas rester référencé par l'événement statique.
            if (_instanceAbonnee != null)
            {
                TvaParamsView.SocieteProperty.Changed -= _instanceAbonnee.SocieteProperty_Changed;
            }
            _instanceAbonnee = this;
            // Gere le setter de la Societe dans le context
            TvaParamsView.SocieteProperty.Changed += SocieteProperty_Changed;
        }

        /// <summary>
        /// Module actuellement abonné à l'événement statique de la société.
        /// </summary>
        private static TvaLookupModule _instanceAbonnee;

        #endregion



        #region methodes virtuelles

        /// <summary>
        /// Modifie le comportement natif pour désactiver les params inutiles dans la lookup et pour mettre les valeurs par
        /// </summary>
        public override void ClearFilters()
        {
            // After the base reset, the reference codes and the "all codes" filter are switched
            // off again, so a cleared filter lists only the requested type.
            base.ClearFilters();
            Params.EtalonVisible = false;
            Params.AfficherToutesLesTva = false;
        }

        /// <summary>
        /// Modifie le comportement natif pour changer le titre de la modale associé à la societe et mettre l'exercice à 0
        /// </summary>
        private void SocieteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TvaParams, TvaParamsView, Guid?> e)
        {
            // Only a change on this module's own parameters concerns it.
            if (!ReferenceEquals(e.EntityView, Params))
            {
                return;
            }

            // le titre de la modale devient : "Tva - Société" en changeant la societe
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<EntrepriseFacturante> resSociete = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(e.CurrentValue.Value);
                // A company that cannot be read, or comes back null, falls back to the title
                // without a company instead of failing.
                if (CheckBusinessResult(resSociete) && resSociete.Value != null)
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TvaLookup.TitreModaleAvecSociete", resSociete.Value.Dossier.Code, EntrepriseFacturanteRules.DonnerRaisonSociale(resSociete.Value));
                else
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TvaLookup.TitreModaleSansSociete");
            }
            else
            {
                TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TvaLookup.TitreModaleSansSociete");
            }

            // Changing the company resets the fiscal year to 0, because a year chosen for the
            // previous company does not belong to the new one.
            Params.Exercice = 0;
        }

        protected override TaxeValeurAjoutee KeyToEntity(string key)
        {
            TaxeValeurAjoutee tva = null;
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Reads with the reference flag off (false) and the requested type, so a typed key
                // resolves only among the codes that type covers.
                BusinessResult<CriteresListeTva> resParam = DonnerParamLectureTVA(false, Params.TypeTva);
                if (CheckBusinessResult(resParam) && resParam.Value != null)
                {
                    BusinessResult<TaxeValeurAjoutee> resLecTva = InstanceFor<TvaBusinessDataProvider>().LireTva(key, resParam.Value);
                    if (CheckBusinessResult(resLecTva) && resLecTva.Value != null)
                        tva = resLecTva.Value;
                }
            }
            // Returns null for a blank key or any failed read.
            return tva;
        }

        protected override string ViewToText(TaxeValeurAjouteeView view)
        {
            // The text shown for a selected row is its code, the same string used as the key.
            return view.Entity.Code;
        }

        /// <summary>
        /// Hook à ouveride si un traitement doit être effectuer avant la validation de la saisie
        /// /// =========================
        /// TA 47730 TVA sociétaire - Lot 7
        /// ---
        /// Je mets à jour les TVA issue des différents tiers
        /// </summary>
        protected override void BeforeValidate()
        {
            // si une tva etalon est selectionnée
            foreach (string key in SelectedKeys)
            {
                // The read criteria always ask for the reference flag (true). When
                // FiltrerToutesLesTvaInterdit is not true, the lookup reads with
                // TypeTVA.TVAReference whatever Params.TypeTva holds. That way a picked reference
                // code can be found even if the list showed only company codes.
                BusinessResult<CriteresListeTva> resParam = DonnerParamLectureTVA(true, Params.FiltrerToutesLesTvaInterdit == true ? Params.TypeTva : TypeTVA.TVAReference);
                if (CheckBusinessResult(resParam) && resParam.Value != null)
                {
                    BusinessResult<TaxeValeurAjoutee> resLecTva = InstanceFor<TvaBusinessDataProvider>().LireTva(key, resParam.Value);
                    // A company copy is requested only for a code that reads back as a reference
                    // code (EstTVAEtalon). Keys that fail to read, or that are already company
                    // codes, are passed by without any error.
                    if (CheckBusinessResult(resLecTva) && resLecTva.Value != null && resLecTva.Value.EstTVAEtalon)
                    {
                        // The company falls back to the company the application was entered with
                        // when the params hold none. This is the same rule as in
                        // DonnerParamLectureTVA, so the copy is created for the company whose
                        // fiscal year was just read.
                        Guid societe = Params.Societe.HasValue ? Params.Societe.Value : UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
                        TVACreationParamV1 param = new TVACreationParamV1() { CodeTva = key, EntrepriseId = societe, ExerciceId = resParam.Value.Exercice.Id };
                        // TA 47730 TVA sociétaire V1 ---
                        // Je mets à jour le manager de la TVA sélectionnée
                        SimpleBusinessResultV2<TVAV1> boucleTVAManager = ServiceModel.ServiceProvider.Instance.GetService<ITvaServiceV2>().CreerTvaEnAutomatique(Common.ExternalServices.ExternalServicesHelper.ExternalContextV1, param);
                        BusinessResult resultatErreur = new BusinessResult();
                        // The external result is merged into a plain BusinessResult under the
                        // external service error kind, so CheckBusinessResult can report a failed
                        // creation like any other business error.
                        resultatErreur.Merge(boucleTVAManager, BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);
                        // The caches are only cleared when the external creation succeeded. The
                        // new company code and its accounts are then read fresh on the next lookup
                        // instead of from the stale cache.
                        if (CheckBusinessResult(resultatErreur))
                        {
                            InstanceFor<TvaBusinessDataProvider>().VideCaches();
                            InstanceFor<ComptesBusinessDataProvider>().VideCaches();
                        }
                    }
                }
            }
        }

        #endregion

        #region Privees

        private BusinessResult<CriteresListeTva> DonnerParamLectureTVA(bool afficherEtalon, TypeTVA typeTVA)
        {
            BusinessResult<CriteresListeTva> result = new BusinessResult<CriteresListeTva>();

            // On donne la societe a prendre en compte
            Guid societe = Params.Societe.HasValue ? Params.Societe.Value : UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;

            // On recherche la societe
            BusinessResult<EntrepriseFacturante> resSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societe);
            result.Merge(resSociete);

            // Results are merged as they go, so a failure reading the company stops the fiscal
            // year lookup and its error stays in the returned result.
            if (result.IsSuccess && resSociete.Value != null)
            {
                // Et l'exercice de la societe pour la date de travail
                DateTime dateExo = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
                // The fiscal year is the one containing the working date, or else the last open
                // one. Its Id becomes ExerciceId when a reference code is copied.
                BusinessResult<ExoComptaSocie> resExo = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(resSociete.Value.Dossier.Code, dateExo);
                result.Merge(resExo);

                // Value stays null on any failure or a missing fiscal year. Every caller checks
                // both IsSuccess and Value before use.
                if (result.IsSuccess && resExo.Value != null)
                {
                    result.Value = new CriteresListeTva() { Exercice = resExo.Value, Societe = resSociete.Value, TVAEtalon = afficherEtalon, TypeTva = typeTVA };
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Droit sur le filtre société.
        /// </summary>
        public RightType FiltreSocieteRightType
        {
            get { return (RightType)GetValue(FiltreSocieteRightTypeProperty); }
            set { SetValue(FiltreSocieteRightTypeProperty, value); }
        }

        /// <summary>
        /// Droit sur le filtre afficher toutes les tva.
        /// </summary>
        public Visibility VisibiliteFiltreAfficherToutesLesTva
        {
            get { return (Visibility)GetValue(VisibiliteFiltreAfficherToutesLesTvaProperty); }
            set { SetValue(VisibiliteFiltreAfficherToutesLesTvaProperty, value); }
        }

        /// <summary>
        /// Titre de la lookup TVA dépendant de la société sélectionné. Par défaut "Tva - nomDossier - RaisonSoc".
        /// </summary>
        public string TitreLookup
        {
            get { return GetValue(TitreLookupProperty); }
            set { SetValue(TitreLookupProperty, value); }
        }

        /// <summary>
        /// Surcharge de la méthode permetant d'initialiser le titre de la fenêtre.
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            base.OnInitialize(trigger, ref param);

            // The title is only set on opening and on refresh. Other triggers leave the current
            // title as it is.
            if (trigger == InitializeTrigger.LookupOpening || trigger == InitializeTrigger.Refresh)
            {
                #region TA 47730 TVA sociétaire - Lot 7 : je mets la société en  mandataire par défaut si il n'y en a pas
                // When no company is given, the company the application was entered with is used.
                // This must happen before the read below, which takes Societe.Value.
                if (GuidHelper.IsNullOrEmpty(Params.Entity.Societe))
                    Params.Entity.Societe = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
                #endregion
                BusinessResult<EntrepriseFacturante> resSociete = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(Params.Entity.Societe.Value);
                if (CheckBusinessResult(resSociete) && resSociete.Value != null)
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TvaLookup.TitreModaleAvecSociete", resSociete.Value.Dossier.Code, EntrepriseFacturanteRules.DonnerRaisonSociale(resSociete.Value));
                else
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TvaLookup.TitreModaleSansSociete");
            }
        }

        /// <summary>
        /// Permet d'afficher la fenêtre sans son bandeau haut de filtrage
        /// </summary>
        public bool FiltreEtendu
        {
            get { return GetValue(FiltreEtenduProperty); }
            set { SetValue(FiltreEtenduProperty, value); }
        }

        /// <summary>
        /// Permet de charger la liste des tva modifiée
        /// </summary>
        protected override IEnumerable<TaxeValeurAjoutee> LoadEntities()
        {
            // Starts empty so that every failed read below shows an empty list rather than null.
            IEnumerable<TaxeValeurAjoutee> listeTva = new List<TaxeValeurAjoutee>();

            // On recherche si il y a plusieurs sociétés dans le dossier
            BusinessResult<IEnumerable<EntrepriseFacturante>> resSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            // With no companies in the file the list stays empty and none of the filter rights are
            // updated.
            if (CheckBusinessResult(resSociete) && !resSociete.Value.IsNullOrEmpty())
            {
                // The company filter is hidden when the file has only one company, and read-only
                // when ChangementSocieteInterdit is set. The more restrictive of the two rights
                // wins.
                FiltreSocieteRightType = RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(resSociete.IsSuccess && resSociete.Value.Count() > 1), RightTypeHelper.ReadOnlyToRightType(Params.Entity.ChangementSocieteInterdit));
                FiltreEtendu = true;

                // On essaye de donner les autres paramètres pour lire la liste
                bool tvaEtalon = Params.EtalonVisible.HasValue && Params.EtalonVisible.Value;
                // AfficherToutesLesTva widens the list to reference codes; otherwise the type
                // requested by the caller is used.
                TypeTVA typeTva = Params.AfficherToutesLesTva.HasValue && Params.AfficherToutesLesTva.Value ? TypeTVA.TVAReference : Params.TypeTva;

                //on cache afficher toutes les tva si elle est interdite
                if (Params.FiltrerToutesLesTvaInterdit != null)
                    if (Params.FiltrerToutesLesTvaInterdit.Value) VisibiliteFiltreAfficherToutesLesTva = Visibility.Collapsed;


                BusinessResult<CriteresListeTva> resParam = DonnerParamLectureTVA(tvaEtalon, typeTva);
                if (CheckBusinessResult(resParam) && resParam.Value != null)
                {
                    // On va chercher la liste des tva
                    BusinessResult<List<TaxeValeurAjoutee>> resListeTva = InstanceFor<TvaBusinessDataProvider>().LireListeTva(resParam.Value);
                    // An empty or failed read leaves the empty list in place.
                    if (CheckBusinessResult(resListeTva) && !resListeTva.Value.IsNullOrEmpty())
                    {
                        if (string.IsNullOrWhiteSpace(Params.Compte))
                        {
                            // On trie la liste des tva bien sûr
                            listeTva = resListeTva.Value.OrderBy(item => item.Code);
                        }
                        else
                        {
                            // Only applied when an account is given: keeps codes whose account
                            // equals Params.Compte, ignoring case, and that
                            // TVARules.EstTvaApplicable accepts for Params.Date. Sorting runs
                            // before the filter, so the kept codes stay in code order.
                            listeTva = resListeTva.Value.OrderBy(item => item.Code).Where(item => string.Equals(Params.Compte, item.Identification.Compte, StringComparison.OrdinalIgnoreCase) && TVARules.EstTvaApplicable(item, Params.Date));
                        }
                    }
                }
            }

            return listeTva;
        }

        /// <summary>
        /// Rafraichir les caches
        /// </summary>
        public ViewCommand RafraichirCachesCommand
        {
            get { return GetValue(RafraichirCachesCommandProperty); }
        }

        private static void RafraichirCachesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TvaLookupModule> e)
        {
            // Both caches are emptied before reloading; otherwise LoadItems would serve the cached
            // codes and accounts again.
            e.EntityView.InstanceFor<TvaBusinessDataProvider>().VideCaches();
            e.EntityView.InstanceFor<ComptesBusinessDataProvider>().VideCaches();
            Wait.ShowWaitStatus();
            // The list is reloaded through the normal path, so LoadEntities runs again with the
            // current params.
            e.EntityView.LoadItems(false, null);
        }
    }
}
