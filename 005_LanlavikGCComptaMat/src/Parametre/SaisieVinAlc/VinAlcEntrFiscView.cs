using System.Linq;
using System;
using Lanlavik;
using Lanlavik.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.UIServices;
using Lanlavik.Windows.Rights.Infragistics;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;


namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc {
    /// <remarks>Vue sur l'entité métier <see cref="VinAlcEntrFisc"/>.</remarks>
    public class VinAlcEntrFiscView : EntityViewBase<VinAlcEntrFisc> {
        /// <summary>Instance du champ associé à la propriété de la classe EntityView correspondant à l'entité gérée par cette EntityView.</summary>
        public static readonly EntityInstanceProperty<VinAlcEntrFisc, VinAlcEntrFiscView> VinAlcEntrFiscViewInstance = new EntityInstanceProperty<VinAlcEntrFisc, VinAlcEntrFiscView>();

        /// <summary>PropertyDescription de la propriété EntrFiscId.</summary>
        public static readonly EntityValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, Guid> EntrFiscIdProperty = new EntityValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, Guid>("EntrFiscId");
        /// <summary>Identifiant unique de l'entreprise fiscale.
        /// </summary>
        public Guid EntrFiscId {
            // The setter goes through the view's property store, so changing this raises the
            // change notification that RaisonSocialeSociete depends on.
            get { return this.GetValue<Guid>(EntrFiscIdProperty); }
            set { this.SetValue(EntrFiscIdProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété DtFinProduction.</summary>
        public static readonly EntityValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, DateTime?> DtFinProductionProperty = new EntityValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, DateTime?>("DtFinProduction");
        /// <summary>Date de fin de production de l'exploitation.
        /// </summary>
        public DateTime? DtFinProduction {
            get { return this.GetValue<DateTime?>(DtFinProductionProperty); }
            set { this.SetValue(DtFinProductionProperty, value); }
        }

        /// <summary>Le provider pour les requêtes sur le module de paramétrage Vin et alcool. Propriété à usage interne uniquement.</summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider { get { return Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); } }

        /// <summary>
        /// Le provider pour les requêtes sur le module commun.
        /// </summary>
        private CommonDataProvider CommonDataProvider { get { return Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription); } }

        /// <summary>
        /// Données de l'entreprise fiscale courante.
        /// </summary>
        private EntrFisc EntrFisc {
            get {
                BusinessResult busResult;
                // An empty or null id short-circuits before any lookup. The list is fetched here
                // to test membership, and busResult must report success before the entity is
                // returned.
                if (!GuidHelper.IsNullOrEmpty(this.EntrFiscId) && ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out busResult).Any(e => e.Id == this.EntrFiscId) && busResult.IsSuccess) {
                    // Violations on an otherwise successful fetch are raised as an exception
                    // rather than returning a possibly partial entity.
                    if (busResult.HasViolations()) { this.ThrowBusinessResult(busResult); }

                    // The list is fetched a second time to take the match; First cannot throw here
                    // because Any just found the same id.
                    return ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out busResult).First(e => e.Id == this.EntrFiscId);
                }

                // Null covers an empty id, an id absent from the list and a failed fetch alike.
                return null;
            }
        }

        private EntrepriseFacturante Societe {
            get {
                BusinessResult busResult;

                // Reading EntrFisc repeats its full lookup, including the double fetch, each time
                // it is referenced in this condition and the next line.
                if (EntrFisc != null && CommonDataProvider.EntrepriseFacturanteUIService.DonnerListe(out busResult).Any(s => s.Id == this.EntrFisc.SocieteId)) {
                    // First is guarded by the Any above on the same SocieteId.
                    return CommonDataProvider.EntrepriseFacturanteUIService.DonnerListe(out busResult).First(s => s.Id == this.EntrFisc.SocieteId);
                }

                // Null when there is no current tax entity or its company is not in the list.
                return null;
            }
        }

        /// <summary>Enregistre tous les évènements une seule fois pour le type.</summary>
        static VinAlcEntrFiscView() {

            // The handlers are attached once to the static property descriptions and run on the
            // view that raised the event.
            VinAlcEntrFiscViewInstance.Validating += (s, e) => e.EntityView.VinAlcEntrFiscViewInstance_Validating(s, e);
            VinAlcEntrFiscViewInstance.Initialized += (s, e) => e.EntityView.VinAlcEntrFiscViewInstance_Initialized(s, e);
            JamaisUtiliseProperty.Changed += (s, e) => e.EntityView.JamaisUtiliseProperty_Changed(s, e);
            DtFinProductionVisuelleProperty.Changed += (s, e) => e.EntityView.DtFinProductionVisuelleProperty_Changed(s, e);
        }

        /// <summary>Exécute le constructeur par défaut.</summary>
        public VinAlcEntrFiscView() {
        }

        /// <summary>
        /// Initialise une instance une fois l'initialisation complète des propriétés relatives à l'entité liée.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VinAlcEntrFiscViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinAlcEntrFisc, VinAlcEntrFiscView> e) {
            // The stored sentinel date for "never used" is turned into the check box state and is
            // never copied into the displayed date, so the user sees an empty date instead of the
            // sentinel.
            if (DRMRules.EstDtFinProductionJamaisUtilise(e.EntityView.DtFinProduction )) {
                e.EntityView.JamaisUtilise = true;
            }
            else {
                e.EntityView.DtFinProductionVisuelle = e.EntityView.DtFinProduction;
            }
        }

        /// <summary>
        /// Action à réaliser lors du changement de la valeur de DtFinProductionVisuelleProperty.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DtFinProductionVisuelleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlcEntrFisc, VinAlcEntrFiscView, DateTime?> e) {
            // A real date entered by the user clears "never used" and becomes the stored value.
            if (DtFinProductionVisuelle != null) {
                if (JamaisUtilise) {
                    // Setting this fires JamaisUtiliseProperty_Changed; its false branch leaves
                    // DtFinProduction alone because the displayed date is no longer null.
                    JamaisUtilise = false;
                }
                DtFinProduction = DtFinProductionVisuelle;
            }
            else {
                // Clearing the displayed date stores the sentinel when "never used" is checked,
                // otherwise null, so the stored value always matches the check box.
                if (JamaisUtilise) {
                    DtFinProduction = ParametreCst.DtJamaisUtilise;
                }
                else {
                    DtFinProduction = null;
                }
            }
        }

        /// <summary>
        /// Action à réaliser lors du changement de la valeur de JamaisUtilise.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JamaisUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlcEntrFisc, VinAlcEntrFiscView, Boolean> e) {
            if (JamaisUtilise) {
                if (DtFinProductionVisuelle != null) {
                    // Clearing the displayed date re-enters
                    // DtFinProductionVisuelleProperty_Changed, which with JamaisUtilise true
                    // stores the sentinel; the next line stores it again regardless.
                    DtFinProductionVisuelle = null;
                }
                DtFinProduction = ParametreCst.DtJamaisUtilise;
            }
            else {
                // Only a sentinel value is cleared when unchecking, so a real date already chosen
                // is kept.
                if (DtFinProductionVisuelle == null && DRMRules.EstDtFinProductionJamaisUtilise(DtFinProduction)) {
                    DtFinProduction = null;
                }
            }
        }

        /// <summary>
        /// Vérifier les propriétés de l'entité une fois toutes les validations individuelles de propriété effectuées.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VinAlcEntrFiscViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<VinAlcEntrFisc, VinAlcEntrFiscView> e) {
            // The tax entity is required; the error is attached to EntrFiscId even though its code
            // and message name the end-of-production date.
            if (e.EntityView.EntrFiscId.IsNullOrEmpty()) {
                e.BusinessResult.EntitiesRef[e.EntityView].PropertiesRef[EntrFiscIdProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.VinAlcObligatoire.DtFinProductionEntrFiscObligatoire,
                                                                                                                  BusinessViolationLevel.Error,
                                                                                                                  BusinessErrorResComptaMat.VinAlc.DtFinProductionEntrFiscObligatoire);
            }
        }

        /// <summary>
        /// Raison sociale de la société courante.
        /// </summary>
        [DependOn("EntrFiscId")]
        public String RaisonSocialeSociete {
            // Null whenever Societe cannot be resolved, which includes an empty EntrFiscId.
            get { return Societe != null ? EntrepriseFacturanteRules.DonnerRaisonSociale(Societe) : null; }
        }

        /// <summary>PropertyDescription de la propriété JamaisUtilise.</summary>
        public static readonly ViewValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, Boolean> JamaisUtiliseProperty = new ViewValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, Boolean>("JamaisUtilise", ViewPropertyOptions.AllowSavingWhileSessionReadOnly);
        /// <summary>Indique si la date de fin de production est Jamais utilisée ou pas.
        /// </summary>
        public Boolean JamaisUtilise {
            // View-only value, not part of the entity; it is derived on initialization from the
            // sentinel in DtFinProduction.
            get { return this.GetValue<Boolean>(JamaisUtiliseProperty); }
            set { this.SetValue(JamaisUtiliseProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété DtFinProductionVisuelle.</summary>
        public static readonly ViewValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, DateTime?> DtFinProductionVisuelleProperty = new ViewValueProperty<VinAlcEntrFisc, VinAlcEntrFiscView, DateTime?>("DtFinProductionVisuelle", ViewPropertyOptions.AllowSavingWhileSessionReadOnly);
        /// <summary>Date à afficher comme date de fin de production pour l'exploitation.
        /// </summary>
        public DateTime? DtFinProductionVisuelle {
            // View-only value shown in the form; the stored date is DtFinProduction, kept in step
            // by the change handlers.
            get { return this.GetValue<DateTime?>(DtFinProductionVisuelleProperty); }
            set { this.SetValue(DtFinProductionVisuelleProperty, value); }
        }
    }
}
