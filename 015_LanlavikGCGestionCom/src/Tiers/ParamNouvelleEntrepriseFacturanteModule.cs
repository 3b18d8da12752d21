/*
 * Runs a dialog that collects the settings for a new invoicing company copied from a reference
 * company. These settings are the reference company id, one or two fiscal years with their start
 * and end dates, and the code entered for the new company. The static constructor hooks a
 * default-values handler and a validation handler onto the shared instance property, so every
 * module instance gets the same prefilled dates and the same checks. The calling form must pass
 * the code through InitialiserCodeNouvelleEntreprise before the dialog opens. Computed properties
 * read the reference id, the code and the single-year flag, and declare their dependencies with
 * DependOn.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres pour créer une entreprise facturante nouvelle copie d'une souche
    /// </summary>
    public class ParamNouvelleEntrepriseFacturanteModule : UICustomModule<GC.GestionCom.Tiers.ParamNouvelleEntrepriseFacturanteUI>
    {
        /// <summary>
        /// Attaché la vue des propriétés. Cet objet dynamique permet d'être toujours à la racine de l'entité FVM.
        /// </summary>
        public static readonly EntityInstanceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteModule> ParamNouvelleEntrepriseFacturanteUIViewInstance =
            new EntityInstanceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteModule>();

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ParamNouvelleEntrepriseFacturanteModule() : base(UIModuleBaseOptions.NotNotifyEditing) { }

        #endregion

        #region Champs et propriétés fonctionnelles

        /// <summary>
        /// Paramètres de l'entreprise facturante
        /// </summary>
        public ParamNouvelleEntrepriseFacturanteView ParametresEntreprise
        {
            // Read-only here: the view is reached through ParametresEntrepriseProperty, and the
            // module exposes no setter for it.
            get { return GetValue(ParametresEntrepriseProperty); }
        }

        /// <summary>
        /// Référence pour l'accès à la vue paramètres de l'entreprise facturante
        /// </summary>    
        public static readonly EntityReferenceProperty<ParamNouvelleEntrepriseFacturanteModule, ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView>
            ParametresEntrepriseProperty = new EntityReferenceProperty<ParamNouvelleEntrepriseFacturanteModule, ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView>("ParametresEntreprise");

        /// <summary>
        /// Code entreprise saisi par l'utilisateur
        /// </summary>    
        public string CodeNouvelleEntreprise
        {
            // The setter goes through SetValue, which is the normal edit path, unlike the write
            // done by InitialiserCodeNouvelleEntreprise.
            get { return GetValue(CodeNouvelleEntrepriseProperty); }
            set { SetValue(CodeNouvelleEntrepriseProperty, value); }
        }

        /// <summary>
        /// Référence pour l'accès à la code de la nouvelle entreprise facturante
        /// </summary>    
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturanteModule, string> CodeNouvelleEntrepriseProperty = new EntityValueProperty<ParamNouvelleEntrepriseFacturanteModule, string>("CodeNouvelleEntreprise");

        #endregion

        #region Evènements des vues

        /// <summary>
        /// Abonnement aux évènements de la vue ParamNouvelleEntrepriseFacturanteUI
        /// </summary>
        static ParamNouvelleEntrepriseFacturanteModule()
        {
            // Attached in the static constructor, so each handler is registered once for the type
            // rather than once per module instance.
            ParamNouvelleEntrepriseFacturanteUIViewInstance.SetDefaultValues += ParamNouvelleEntrepriseFacturanteUIViewInstance_SetDefaultValues;
            ParamNouvelleEntrepriseFacturanteUIViewInstance.Validating += ParamNouvelleEntrepriseFacturanteUIViewInstance_Validating;
        }

        /// <summary>
        /// Validation de la vue
        /// </summary>
        private static void ParamNouvelleEntrepriseFacturanteUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteModule> e)
        {
            // Violations are gathered in one result and reported together at the end, so the user
            // sees every failing rule at once instead of only the first.
            BusinessResult resultat = new BusinessResult();

            // A null or empty Guid means no reference company was chosen; the error is bound to
            // the EntrepriseReferenceId field so it appears on that input.
            if (GuidHelper.IsNullOrEmpty(e.EntityView.ParametresEntreprise.EntrepriseReferenceId))
            {
                resultat.AddError(() => e.EntityView.UpdatingEntity.ParametresEntreprise.EntrepriseReferenceId, BusinessErrorKindsGestionCom.EntrepriseFacturante.EntrepriseReferenceObligatoire, BusinessErrorResGestionCom.EntrepriseFacturante.EntrepriseReferenceObligatoire);
            }

            // The comparison is strict: a first year whose start equals its end is rejected as
            // well as one whose dates are reversed.
            if (e.EntityView.UpdatingEntity.ParametresEntreprise.DateDebutExo1 >= e.EntityView.UpdatingEntity.ParametresEntreprise.DateFinExo1)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.EntrepriseFacturante.Exercice1OrdreDatesIncorrect, BusinessErrorResGestionCom.EntrepriseFacturante.Exercice1OrdreDatesIncorrect);
            }

            // The second year's dates are checked only when two years are requested; with
            // CreerUnSeulExercice set, whatever is in those fields is ignored.
            if (!e.EntityView.UpdatingEntity.ParametresEntreprise.CreerUnSeulExercice && e.EntityView.UpdatingEntity.ParametresEntreprise.DateDebutExo2 >= e.EntityView.UpdatingEntity.ParametresEntreprise.DateFinExo2)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.EntrepriseFacturante.Exercice2OrdreDatesIncorrect, BusinessErrorResGestionCom.EntrepriseFacturante.Exercice2OrdreDatesIncorrect);
            }

            // Contiguity is tested only when no earlier rule failed, so it never compares dates
            // already known to be out of order.
            if (!resultat.HasViolations() && !e.EntityView.UpdatingEntity.ParametresEntreprise.CreerUnSeulExercice)
            {
                // The second year must start exactly one day after the first ends. For example, a
                // first year ending 31 December requires the second to start on 1 January. Any gap
                // or overlap, even of one day, fails.
                if (e.EntityView.UpdatingEntity.ParametresEntreprise.DateDebutExo2 != e.EntityView.UpdatingEntity.ParametresEntreprise.DateFinExo1.AddDays(1))
                {
                    // The message receives both dates in short format, so the user can see which
                    // two dates disagree.
                    resultat.AddError(BusinessErrorKindsGestionCom.EntrepriseFacturante.ExercicesNonContigus
                        , BusinessErrorResGestionCom.EntrepriseFacturante.ExercicesNonContigus, e.EntityView.UpdatingEntity.ParametresEntreprise.DateFinExo1.ToShortDateString(), e.EntityView.UpdatingEntity.ParametresEntreprise.DateDebutExo2.ToShortDateString());
                }
            }

            e.EntityView.CheckBusinessResult(resultat);
        }

        #endregion

        #region Setteurs valeurs par défaut
        /// <summary>
        /// Valeurs par défaut de la vue
        /// </summary>
        private static void ParamNouvelleEntrepriseFacturanteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteModule> e)
        {
            // New ids are generated for both the UI entity and its parameters object each time
            // default values are set.
            e.NewEntity.Id = Guid.NewGuid();

            #region Paramètres entreprise facturante
            // The parameters object must exist before any of its fields below are assigned.
            e.NewEntity.ParametresEntreprise = new ParamNouvelleEntrepriseFacturante();

            e.NewEntity.ParametresEntreprise.Id = Guid.NewGuid();

            //Si l'entreprise de l'application est renseignée
            if (!GuidHelper.IsNullOrEmpty(UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId))
            {
                //On sélectionne cette entreprise par défaut et on force une écriture dans la vue
                e.NewEntity.ParametresEntreprise.EntrepriseReferenceId = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
                e.IsRecordable = true;
            }

            // Two years are the default, so the second-year fields start out visible (see
            // VisibiliteExo2).
            e.NewEntity.ParametresEntreprise.CreerUnSeulExercice = false;

            //Par défaut 2 exercices hermétiques à l'année
            e.NewEntity.ParametresEntreprise.DateDebutExo1 = new DateTime(DateTime.Today.Year - 1, 1, 1);
            // The order matters because each date is derived from the previous one. In year Y, the
            // first year runs from 1 January Y-1 to 31 December Y-1, and the second from 1 January
            // Y to 31 December Y. These defaults pass the contiguity rule in validation.
            e.NewEntity.ParametresEntreprise.DateDebutExo2 = e.NewEntity.ParametresEntreprise.DateDebutExo1.AddYears(1);
            e.NewEntity.ParametresEntreprise.DateFinExo1 = e.NewEntity.ParametresEntreprise.DateDebutExo2.AddDays(-1);
            e.NewEntity.ParametresEntreprise.DateFinExo2 = e.NewEntity.ParametresEntreprise.DateFinExo1.AddYears(1);
            #endregion
        }
        #endregion

        #region Propriétés calculées

        /// <summary>
        /// Libellé de l'entreprise de référence
        /// </summary>
        [DependOn("ParametresEntreprise.EntrepriseReferenceId")]
        public string RaisonSocialeEntrepriseReference
        {
            get
            {
                string libelle = string.Empty;
                BusinessResult<EntrepriseFacturante> resultat;

                // Each read calls the service with the current reference id; nothing is cached, so
                // the name follows every change of that id.
                resultat = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.ParametresEntreprise.EntrepriseReferenceId);
                if (resultat.IsSuccess && resultat.Value != null)
                {
                    // The result stays an empty string when the lookup fails or returns no
                    // company.
                    libelle = EntrepriseFacturanteRules.DonnerRaisonSociale(resultat.Value);
                }

                return libelle;
            }
        }

        /// <summary>
        /// Message informatif sur l'utilisation de l'entreprise référence
        /// </summary>
        public string InformationsEntrepriseReferenceReprises
        {
            get
            {
                // The text comes from the application resources, with the code entered for the new
                // company passed along with the resource key.
                return string.Format(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieEntrepriseFacturante.ParamNouvelleEntrepriseFacturante.InformationsEntrepriseReferenceReprises", this.CodeNouvelleEntreprise));
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        ///Met à jour le code de la nouvelle entreprise
        /// </summary>
        /// <param name="code">Le code de la nouvelle entreprise</param>
        public void InitialiserCodeNouvelleEntreprise(string code)
        {
            // This write bypasses the edit path used by the CodeNouvelleEntreprise setter. The
            // form calls it just before showing the dialog.
            SetValueWithoutEdit(CodeNouvelleEntrepriseProperty, code);
        }

        /// <summary>
        /// Visibilité des paramètres du deuxième exercice
        /// </summary>
        [DependOn("ParametresEntreprise.CreerUnSeulExercice")]
        public Visibility VisibiliteExo2
        {
            get
            {
                Visibility visibilite = Visibility.Visible;
                // Reads the flag from UpdatingEntity; hiding the second year here matches
                // validation, which skips those dates when only one year is created.
                if (ParametresEntreprise.UpdatingEntity.CreerUnSeulExercice)
                {
                    visibilite = Visibility.Collapsed;
                }

                return visibilite;
            }
        }

        #endregion


    }
}
