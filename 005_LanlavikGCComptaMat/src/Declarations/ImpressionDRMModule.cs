/*
 * Prepares and coordinates the printing of a DRM declaration and its related documents, keeping
 * the screen's edition options consistent with each other. The constructor loads the declaration
 * visibility list, hooks handlers onto many entity-view properties and lookups, loads parameters,
 * subscribes to a modification notifier and finally may prompt the user to switch to
 * dematerialised DRM. The handlers mostly cascade one checkbox or date onto related flags, such as
 * turning paper balance printing off when dematerialised printing is chosen.
 * ChargerDRMImpotEspagne fills the data provider's Spanish tax balance list, either from a fresh
 * service load or from balance iterations already cached in that provider. ModuleEnErreur reports
 * whether any error-level violation exists at module or property level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IP.WebServices.Model;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.AutoControles;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Marquage.Internal;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Marquage;
using Lanlavik.GC.Common.UI.ProposerGenererDossierExport;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Declarations.ListeTitre;
using Lanlavik.GC.ComptaMat.Declarations.Lookup;
using Lanlavik.GC.ComptaMat.Marquage.Lookup;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.ComptaMat.UI;
using Lanlavik.GC.ComptaMat.UIContracts;
using Lanlavik.GC.Cuverie.Marquage.Lookup;
using Lanlavik.GC.Cuverie.UIContracts;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Marquage.Lookup;
using Lanlavik.GC.GestionCom.UIContracts;
using Lanlavik.Net;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.UI;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module d'impression d'une DRM
    /// </summary>
    public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
    {
        #region Définitions de propriétés

        /// <summary>
        /// Chemin du fichier PDF.
        /// </summary>
        private string _cheminFichierPDF = null;

        /// <summary>
        /// Indique un chargement de l'historique du mois de la DRM.
        /// </summary>
        private bool _isChargementHistoDuMoisDRM = false;

        /// <summary>
        /// DRM Demandant le chargement
        /// </summary>
        private ImpressionDRMUIParametre _impressionDRMUIParametre = null;

        /// <summary>
        /// Sélection avancée sur les vins et alcools
        /// </summary>
        private bool selectionAvanceeVinAlc;

        /// <summary>
        /// Sélection avancée sur les modes de circulation
        /// </summary>
        private bool selectionAvanceeCircu;

        /// <summary>
        /// Indique si le module comporte au moins une violation de niveau erreur
        /// </summary>
        private bool ModuleEnErreur
        {
            // Warnings and other non-error levels never count. With no violations at all, both
            // scans are skipped or empty and the result is false.
            get
            {
                bool enErreur = false;
                foreach (BusinessViolation violation in this.Violations)
                {
                    if (violation.Level == BusinessViolationLevel.Error)
                    {
                        enErreur = true;
                        break;
                    }
                }
                // Property-level violations are scanned only when no module-level error was found,
                // so one error anywhere is enough to stop.
                if (!enErreur)
                {
                    // Only the violation collection used as the key is inspected; the boolean
                    // value of each pair plays no part in the result.
                    foreach (KeyValuePair<BusinessViolationCollection, bool> violationsPropriete in this.PropertiesViolations)
                    {
                        foreach (BusinessViolation violation in violationsPropriete.Key)
                        {
                            if (violation.Level == BusinessViolationLevel.Error)
                            {
                                enErreur = true;
                                break;
                            }
                        }
                        // The inner break only leaves the loop over one property's violations;
                        // this second break stops the scan over the remaining properties.
                        if (enErreur)
                            break;
                    }
                }
                return enErreur;
            }
        }
        #endregion

        #region Constantes

        /// <summary>
        /// Clé des libelles de la classe InpressionDRMForm.resx
        /// </summary>
        private const string IMPRESSIONDRMFORMRESX = "ComptaMat.Declarations.ImpressionDRMForm";

        #endregion

        /// <summary>
        /// State d'initialisation des edition de BALANCE
        /// </summary>
        private readonly State _InitialiserEditeBalance = new State("InitialiserEditeBalance");

        /// <summary>
        /// Liste de Selection Mode de circulation Lanlavik.GC.GestionCom.Divers.
        /// </summary>
        List<string> listeSelectionModeCircu = new List<string>();

        /// <summary>
        /// Liste de Selection Vin Alc Lanlavik.GC.GestionCom.Divers.
        /// </summary>
        List<Guid> listeSelectionVinAlc = new List<Guid>();

        /// <summary>
        /// Liste des lib CIEL en DRM
        /// </summary>
        readonly List<DRMBalanceIterationMAJLIBCIEL> listeIterationLibCIEL = new List<DRMBalanceIterationMAJLIBCIEL>();

        /// <summary>
        /// Liste des lib CIEL en DRM
        /// </summary>
        readonly List<DRMLibCielDouanes> listeDRMLibCielDouanes = new List<DRMLibCielDouanes>();

        /// <summary>
        /// Identifiant du marquage d'edition
        /// </summary>
        private Guid marquageEditionId = Guid.Empty;

        /// <summary>
        /// Module d'impression d'une DRM.
        /// </summary>
        public ImpressionDRMModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The declaration visibility list is loaded first, before any handler is attached or
            // any parameter is read below.
            VisibiliteComptaMatUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.Declaration);

            ImpressionDRMUIViewInstance.SetDefaultValues += ImpressionDRMUIViewInstance_SetDefaultValues;

            this.Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            // Several subscriptions use Changing events, which fire before the new value is
            // applied, while the Changed events fire after it.
            RepertoireFichierDematDRMProperty.Changing += this.RepertoireFichierDematDRMProperty_Changing;
            TypeEditionProperty.Changed += this.TypeEditionProperty_Changed;
            EditBalanceProperty.Changed += this.EditBalanceProperty_Changed;
            DtFinDeclarationProperty.Changing += this.DtFinDeclarationProperty_Changing;
            EditBalanceDematProperty.Changed += this.EditBalanceDematProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.EntrFiscIdProperty.Changed += this.EntrFiscIdProperty_Changed;
            // The four balance copy flags (declarant, customs and both interprofession copies)
            // share a single handler.
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.BalanceDeclarantEditeProperty.Changed += this.BalanceExemplaireEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.BalanceDouaneEditeProperty.Changed += this.BalanceExemplaireEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.BalanceInterprof1EditeProperty.Changed += this.BalanceExemplaireEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.BalanceInterprof2EditeProperty.Changed += this.BalanceExemplaireEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.RegistreESEditeProperty.Changed += this.RegistreESEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.ListeDAADSAEditeProperty.Changed += this.ListeDAADSAEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.AnivinEditeProperty.Changed += this.AnivinEditeProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView.DAIEditeProperty.Changed += this.DAIEditeProperty_Changed;
            ImpressionDRMUIEditionHistoLookupModule.LookupEvents[EditeLeIdProperty].Initialize += this.ImpressionDRMModule_Initialize;
            // Declares the selected edition-history identifier as non-nullable.
            EditeLeIdProperty.IsNullable = false;
            EntityViewBase<ImpressionDRMUIMoisHisto>.IsSelectedProperty.Changed += this.IsSelectedProperty_Changed;
            EditeLeIdProperty.Changed += this.EditeLeIdProperty_Changed;
            DRMPortailDematLookupModule.LookupEvents[PortailEditionDematDRMProperty].Initialize += this.ImpressionDRMModule_LookupPortailDematInitialize;
            // Parameters are loaded only after the handlers above are attached, so any property
            // set during loading already goes through them.
            this.ChargerParametre();
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.ImpressionDRMUIRegistreAgriView.EstEntreeAgriEspProperty.Changing += this.EstEntreeAgriEspProperty_Changing;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.ImpressionDRMUIRegistreAgriView.EstSortieAgriEspProperty.Changing += this.EstSortieAgriEspProperty_Changing;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.ImpressionDRMUIRegistreDouaneView.EstEntreeDouaneEspProperty.Changed += this.EstEntreeDouaneEspProperty_Changed;
            Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.ImpressionDRMUIRegistreDouaneView.EstSortieDouaneEspProperty.Changed += this.EstSortieDouaneEspProperty_Changed;
            DtFinDeclarationDouaneEspProperty.Changing += this.DtFinDeclarationDouaneEspProperty_Changing;
            DtFinDeclarationAgriEspProperty.Changing += this.DtFinDeclarationAgriEspProperty_Changing;

            // Registers for input-modification notifications published under the
            // ModificationsSaisie notifier description.
            InstanceFor<UINotifier<ModificationsSaisieNotifierEventArgs>>(NotifierDescriptions.ModificationsSaisieNotifierDescription)
                .Notified += this.ImpressionDRMModule_Notified;

            // Runs last because it reads EstDRMDemat and the parameter data provider, and its
            // dialog can end by invalidating caches and reloading the history.
            this.AvertissementSiDematDRMNonActive();
        }

        /// <summary>
        /// Charger les liste pour les edition en XML
        /// </summary>
        private void ChargerDRMImpotEspagne(out BusinessResult businessResult)
        {
            // The out result is always assigned here but stays empty. Errors from the iteration
            // load are handled through CheckBusinessResult instead of being returned to the
            // caller.
            businessResult = new BusinessResult();

            //liste de sortie
            List<DRMBalanceIterationBALAN> lstIterationBALANEspagne = null;
            // These locals exist only to receive the service's out values. Only the balance list
            // is used afterwards; the other lists are discarded when the method returns.
            List<DRMBalanceIterationCAPSU> lstIterationCAPSUEspagne = null;
            List<CritereTriIterationRG> lstCritereTriCAPSUEspagne = null;
            List<DRMBalanceIterationCAPSUDemat> lstIterationCAPSUDematEspagne = null;
            List<DRMBalanceIterationLIQUID> lstIterationLIQUIDEspagne = null;
            List<DRMBalanceIterationCONTRAT> lstIterationCONTRATEspagned = null;
            List<DRMBalanceIterationVINBQ> lstIterationVINBQEspagne = null;
            List<CritereTriIterationRG> lstCritereTriVINBQEspagne = null;
            List<DRMBalanceIterationNAPUR> lstIterationNAPUREspagne = null;
            List<DRMListeTitreIterationTITREMVT> lstIterationTITREMVTEspagne = null;
            List<DRMLiquidation> lstDRMLiquidationEspagne = null;
            List<DRMAnivinIterationANIVIN> lstIterationANIVINEspagne = null;
            List<ImpressionMvtComptaMatDetail> liListeDetailEspagne = null;

            BusinessResult resultImpressionDRMIterations = null;
            DRMPlageTitreMouvement plageAncienTitre = null;

            // A fresh load happens when the fiscal entity declares tax monthly or when no balance
            // iterations are cached yet. Otherwise the cached balance is reused. Example: a
            // non-monthly declarant with 12 cached balance lines gets those 12 lines appended to
            // the Spanish list, and the cached sort criteria are shared.
            if (EntrFisc.PeriodDeclarImpot == ParametreCst.PeriodDeclarImpotEnum.Mensuelle || DRMBalanceDataProvider.BalanceIterationBalan.Count == 0)
            {
                // Loads every DRM iteration kind for the Impot_Espagne edition of the edited DRM's
                // fiscal entity up to DtFinDeclaration. It passes the current marking id, the
                // inverse of Provisoire, and the advanced wine/alcohol and circulation-mode
                // selections.
                new ImpressionDRMUIService().ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum.Impot_Espagne, ExoComptaNegociant, DRMEdite.EntrFiscId, DtFinDeclaration, this.marquageEditionId, !Provisoire
                                                                  , out lstIterationBALANEspagne
                                                                  , out lstIterationCAPSUEspagne, out lstCritereTriCAPSUEspagne, out lstIterationCAPSUDematEspagne, out lstIterationLIQUIDEspagne, out lstDRMLiquidationEspagne
                                                                  , out lstIterationCONTRATEspagned
                                                                  , out lstIterationVINBQEspagne, out lstCritereTriVINBQEspagne
                                                                  , out lstIterationNAPUREspagne
                                                                  , out lstIterationTITREMVTEspagne
                                                                  , out lstIterationANIVINEspagne, out liListeDetailEspagne
                                                                  , this.selectionAvanceeCircu, this.listeSelectionModeCircu
                                                                  , this.selectionAvanceeVinAlc, this.listeSelectionVinAlc
                                                                  , out plageAncienTitre
                                                                  , out resultImpressionDRMIterations
                                                                  , null);
                // The return value of the check is not tested, so the balance lines below are
                // appended whatever the outcome.
                this.CheckBusinessResult(resultImpressionDRMIterations);

                // AddRange appends to the provider's list without clearing it first, so entries
                // already present stay in front of the new ones.
                DRMBalanceDataProvider.BalanceIterationBalanImpotEspagne.AddRange(lstIterationBALANEspagne);

                // After a fresh load the sort criteria cache starts as a new empty list.
                DRMBalanceDataProvider.CritereTriEnCacheBalanImpotEspagne = new List<CritereTriIterationRG>();

            }
            else
            {
                // The cached balance lines are copied into the Spanish list by appending. The two
                // lists remain separate instances.
                DRMBalanceDataProvider.BalanceIterationBalanImpotEspagne.AddRange(DRMBalanceDataProvider.BalanceIterationBalan);

                // This assigns the same list instance, not a copy, so later changes to either
                // cache property's criteria are seen through both.
                DRMBalanceDataProvider.CritereTriEnCacheBalanImpotEspagne = this.DRMBalanceDataProvider.CritereTriEnCacheBalan;
            }

        }

        /// <summary>
        /// Initialise la liste des portails de dématérialisation selon la région
        /// </summary>
        private void ImpressionDRMModule_LookupPortailDematInitialize(object sender, InitializeLookupModuleEventArgs<DRMPortailDematFilter> e)
        {
            // Limits the portal lookup to the current region and includes the Champagne portals in
            // the choices.
            e.Params.CodeRegion = ParamRegion.Id;
            e.Params.AfficherPortailChampagne = true;
        }

        /// <summary>
        /// Evite de refaire un exemplaire deja edite en dematerialisation
        /// </summary>
        private void EditBalanceDematProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUI, ImpressionDRMModule, bool> e)
        {
            // Only switching the option on has an effect: it clears paper balance printing and
            // picks a default portal. Switching it off leaves EditBalance and the portal
            // unchanged.
            if (e.CurrentValue)
            {
                e.EntityView.EditBalance = false;
                // A portal already chosen by the user is kept. Otherwise the region and declarant
                // status decide the portal, and BackendCEDOC is the fallback when they yield none.
                if (this.PortailEditionDematDRM == ParametreCst.TypeDRMPortailDemat.None)
                {
                    var portail = ParamRegionRules.DonnerPortail(EntrFisc.ParamRegionId, EntrFisc.StatutDeclarant);
                    if (portail != ParametreCst.TypeDRMPortailDemat.None)
                        this.PortailEditionDematDRM = portail;
                    else
                        this.PortailEditionDematDRM = ParametreCst.TypeDRMPortailDemat.BackendCEDOC;
                }
            }
        }

        /// <summary>
        /// Incitation à passer en saisie de DRM dématérialisée
        /// </summary>
        private void AvertissementSiDematDRMNonActive()
        {
            // Nothing is shown when the module is already in dematerialised DRM mode.
            if (!this.EstDRMDemat)
            {
                var resultParamEspacePro = this.ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerListe();
                // Continues only when the fiscal-entity parameters loaded without error and at
                // least one exists.
                if (this.CheckBusinessResult(resultParamEspacePro) && !resultParamEspacePro.Value.IsNullOrEmpty())
                {
                    // If any fiscal entity already has dematerialised DRM enabled, the prompt is
                    // skipped entirely.
                    if (!resultParamEspacePro.Value.Any(pef => pef.EstDematDRM))
                    {
                        var resultEntrepotFiscal = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe();
                        // Merging puts any fiscal-warehouse loading error into the same result
                        // that is checked next.
                        resultParamEspacePro.Merge(resultEntrepotFiscal);
                        if (this.CheckBusinessResult(resultParamEspacePro) && !resultEntrepotFiscal.Value.IsNullOrEmpty())
                        {
                            bool EstDematDRMCandidat = false;
                            Guid? paramEntrepotFiscalIdCandidat = null;
                            bool drmNAvaitPasEteDematerialisee = false;
                            // Picks the first fiscal warehouse whose declarant status is a
                            // harvester and whose region is eligible. The loop breaks on that
                            // match, so EstDematDRMCandidat is true after the loop only if a match
                            // was found.
                            foreach (var entrepotFiscal in resultEntrepotFiscal.Value)
                            {
                                EstDematDRMCandidat = EntrFiscRules.EstEntrepotFiscalRecoltant(entrepotFiscal.StatutDeclarant) && DRMRules.EstParamRegionCompatibleDematDRMPourInciterClient(entrepotFiscal.ParamRegionId);
                                if (EstDematDRMCandidat)
                                {
                                    paramEntrepotFiscalIdCandidat = entrepotFiscal.Id;
                                    BusinessResult businessResult;
                                    // The last DRM of the candidate warehouse is loaded. A null
                                    // result sets drmNAvaitPasEteDematerialisee, and a failed load
                                    // ends the method without prompting.
                                    var drmDernier = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(paramEntrepotFiscalIdCandidat.Value, out businessResult);
                                    if (!this.CheckBusinessResult(businessResult))
                                        return;
                                    drmNAvaitPasEteDematerialisee = drmDernier == null;
                                    break;
                                }
                            }

                            if(EstDematDRMCandidat)
                            {
                                // On Yes, an extra message is shown when the candidate had no
                                // previous DRM. The contextual help opens only if an internet
                                // connection is detected.
                                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.ImpressionDRM.ForcerActivationDematDRM"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                                {
                                    if(drmNAvaitPasEteDematerialisee)
                                    {
                                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.ImpressionDRM.SansDRMPapier"), System.Windows.MessageBoxButton.OK);
                                    }
                                    if (InternetConnection.CheckInternetConnection())
                                        AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.DRMDemat);
                                    // paramEntrepotFiscalIdCandidat has a value here because it is
                                    // assigned just before the break that makes
                                    // EstDematDRMCandidat true. The regional settings dialog opens
                                    // on its DRM tab for that warehouse.
                                    UIFormProxy<SaisieParametrageRegionalFormProxy>.Instance.ShowDialog(new ParametreCst.ArgumentsOuvertureFenetreParametreRegional() { OngletSelectionneParDefaut = ParametreCst.OngletParametreRegionalSelectionne.DRM, EntrepotFiscalId = paramEntrepotFiscalIdCandidat.Value });
                                    // Runs after the modal dialog closes, so settings changed
                                    // there are taken into account when caches are invalidated and
                                    // the history is reloaded.
                                    InvaliderCachesEtRechargerHisto(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gère l'exemplaire déclarant lorsque la DAI change sur une balance déjà envoyée en dématérialisation
        /// </summary>
        private void DAIEditeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRM, Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM.DRMView, bool> e)
        {
            // Applies only to DRMs whose balance was already sent electronically; otherwise the
            // DAI flag leaves the declarant copy untouched.
            if (e.EntityView.BalanceDematEnvoye)
            {
                if (e.CurrentValue)
                {
                    // Selecting the DAI forces the declarant copy on, since that copy is required
                    // alongside the DAI for an already-sent balance.
                    e.EntityView.BalanceDeclarantEdite = true;
                }
                else if (!e.EntityView.AnivinEdite && !e.EntityView.ListeDAADSAEdite && !e.EntityView.RegistreESEdite)
                {
                    // The declarant copy is cleared only when the Anivin, DAA/DSA list and
                    // entry/exit register are all unselected too. For example, with the register
                    // still selected, unchecking the DAI keeps the declarant copy on.
                    e.EntityView.BalanceDeclarantEdite = false;
                }
            }
        }
    }
}
