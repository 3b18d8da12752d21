/*
 * Static helpers for the point-of-sale screen that work out how the weighing scale link affects a
 * sale line, start the scale and customer display, and pick which tills a user may open. They also
 * open a till session and check currency settings, and show a message when no till is free. The
 * methods keep no state of their own. They read shared settings such as ParametersGC.Default,
 * InfosDossierUIContext.DefaultContext and ClientContext.Current. Most report problems through
 * BusinessResult objects that callers must check, though a few throw or open dialogs instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.TPV.Forms;
using ApplicationResources = Lanlavik.ApplicationResources;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Messaging;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.Common.Protection;
using Lanlavik.Progiciel.Data.Treatment;
using CommonCst = Lanlavik.GC.Common.CommonCst;
using BusinessErrorResGestionCom = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
using BusinessErrorKindsGestionCom = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Produits;
using CommonDataProvider = Lanlavik.GC.Common.CommonDataProvider;


namespace Lanlavik.GC.GestionCom.TPV
{
    using Common = Lanlavik.GC.Common;
    public static class TPVUIRules
    {
        #region DonnerFormatQuantite

        /// <summary>
        /// Builds the quantity display format from the first quantity parameter. The decimal count
        /// is raised to the scale precision only for weighed products while a scale is in use. The
        /// decimal change is made on the object returned by DeepCopy, not on
        /// paramQuantite.Quantite1.
        /// </summary>
        public static string DonnerFormatQuantite(ProduitBase produit, MIBEVIOModule module)
        {
            Requires.NotNull(module, "module");
            BusinessResult result;
            ParamQuantite paramQuantite = module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).ParamQuantiteUIService.DonnerElement(out result);
            // Throws or reports through the module before paramQuantite is used, so a failed load
            // never reaches the format step.
            module.CheckBusinessResult(result);

            Quantite quantiteCourante = paramQuantite.Quantite1.DeepCopy();
            // No scale-link settings means the default quantity decimals are kept.
            if (ParametersGC.Default.LienBalance != null)
            {
                if ((ParametersGC.Default.LienBalance.UtiliserBalance.Value) && (TPVRules.EstProduitPese(produit)))
                {
                    quantiteCourante.NbDecimales = Lanlavik.GC.GestionCom.TPV.TPVCst.NombreDecimalesBalance;
                }
            }
            return Lanlavik.GC.Common.StringFormatHelperGC.FormatTextQuantite(quantiteCourante, false);
        }

        #endregion

        #region DonnerRightTypeQuantite

        /// <summary>
        /// A null line view always yields Write.
        /// </summary>
        public static RightType DonnerRightTypeQuantite(ModeFonctionnementBalanceEnum modeFonctionnementBalance, DocDetailUIView docDetailView)
        {
            if (docDetailView != null)
            {
                // The second test ignores the current mode, so a line already recorded as read
                // from the scale stays read-only even if the scale is no longer in reading mode.
                if ((modeFonctionnementBalance == ModeFonctionnementBalanceEnum.BalanceEnLecture && TPVRules.EstProduitPese(docDetailView.ProduitUtilise)) ||
                    (docDetailView.TypePeseeId == ModeFonctionnementBalanceEnum.BalanceEnLecture))
                {
                    return RightType.Read;
                }
            }
            return RightType.Write;
        }

        #endregion

        #region InitialiserModeFonctionnementBalance

        /// <summary>
        /// A missing scale manager means no scale at all, and a missing display manager means the
        /// port is unreachable. Both return before any device is contacted.
        /// </summary>
        public static ModeFonctionnementBalanceEnum InitialiserModeFonctionnementBalance(ManagerBalance managerLienBalance, ManagerAfficheur managerAfficheur)
        {
            if (managerLienBalance == null)
            {
                return ModeFonctionnementBalanceEnum.Aucune;
            }
            if (managerAfficheur == null)
            {
                return ModeFonctionnementBalanceEnum.PortComInaccessible;
            }

            // Only blocking scale status problems count here, because AlerteProvenanceBalance is
            // excluded from the violations gathered.
            BusinessViolationCollection violations = LienBalanceUIRules.DonnerBusinessResult(managerLienBalance.DemanderStatut()).AllViolationsExcept(BusinessErrorKindsGestionCom.LienBalance.AlerteProvenanceBalance);

            // The waiting message is sent only if the display port test passed. Its result is
            // merged, so a failure to show it also leads to the fallback below.
            BusinessResult resultAfficheur = ParamAfficheurUIRules.TesterPortComAfficheur(ParamAfficheurUIRules.ChargerParamPortCom(), String.Empty, String.Empty);
            if (resultAfficheur.IsSuccess)
            {
                resultAfficheur.Merge(managerAfficheur.AfficherMessageAttente());
            }

            // On any scale violation or display failure, both communication channels are closed
            // before the state form is opened. The form's returned mode replaces reading mode.
            if (violations.Any() || (resultAfficheur.IsSuccess==false))
            {
                managerLienBalance.FermerPortCom();
                managerAfficheur.FermerSupportCommunication();
                ModeFonctionnementBalanceEnum mode = AffichageEtatBalanceFormProxy.Instance.OuvertureDepuisInitialisationTPV();
                resultAfficheur.Merge(managerAfficheur.ViderLigneInf());
                return mode;
            }
            // Reached only when the scale status and the display both succeeded.
            return ModeFonctionnementBalanceEnum.BalanceEnLecture;
        }
        #endregion

        /// <summary>
        /// Keeps sites whose till is configured and usable, not taken by another user when that
        /// filter is set, and matching the requested open or closed state. Sites are visited in
        /// input order, and a site passes the site test if the current folder is central and the
        /// site is not remote, or if it is the current site.
        /// </summary>
        public static BusinessResult<List<Site>> FiltrerSiteCaisse(IEnumerable<Site> listeSiteAFiltrer, SiteCaisseOuvertureClotureFiltre filtre, IObjectProvider description)
        {
            BusinessResult<List<Site>> result = new BusinessResult<List<Site>>();
            result.Value = new List<Site>();

            // When the unused-till filter is off, this empty result is never read, because the &&
            // at the session test short-circuits.
            var listeSessionCaisseOuverte = new BusinessResult<List<ModuleApplicatifSession>>();

            if (filtre.EstFiltreSurCaisseNonUtilisee)
            {
                listeSessionCaisseOuverte = ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.ChargerListeSessionOuverteParModule(CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente);
                result.Merge(listeSessionCaisseOuverte);
            }

            var process = ServiceProviderHelper<ICaisseService>.Instance.ChargerListeDerniereJourneeCaisse();
            result.Merge(process);
            foreach (Site site in listeSiteAFiltrer)
            {
                // Any failure merged so far, including the till settings lookup for an earlier
                // site, stops the loop and returns the sites collected up to that point.
                if (result.IsSuccess == false)
                {
                    break;
                }

                if ((InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && site.EstSiteDistant == false) || site.Id.IsEqual(InfosDossierUIContext.DefaultContext.SiteId))
                {
                    BusinessResult<ParamGenCaisse> paramGeCaisseSite = description.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(site.Id);
                    result.Merge(paramGeCaisseSite);

                    if (result.IsSuccess == true && paramGeCaisseSite.Value != null && paramGeCaisseSite.Value.Inutilisable == false)
                    {
                        // A site with no last cash day record gives null here, and is treated as a
                        // closed till below.
                        TPVJourneeCaisse processCaisse = process.Value.FirstOrDefault(jc => jc.SiteId.IsEqual(site.Id));

                        // Example: with the unused-till filter on, site S is dropped if any open
                        // session on S belongs to a user other than the authenticated one.
                        // Sessions of the current user do not exclude it.
                        if ((filtre.EstFiltreSurCaisseNonUtilisee && listeSessionCaisseOuverte.Value.Exists(session => session.SiteId.IsEqual(site.Id) && !session.UtilisateurId.IsEqual(ClientContext.Current.AuthenticatedUser.Id))) == false)
                        {
                            // EstCaisseOuverte null accepts the site whatever the till state.
                            // False needs no day record or a closed one, and true needs a day
                            // record marked open.
                            if (filtre.EstCaisseOuverte == null)
                            {
                                result.Value.Add(site);
                            }
                            else if (filtre.EstCaisseOuverte.Value == false)
                            {
                                //Recherche d'une caisse fermée
                                if (processCaisse == null || processCaisse.EstOuverte == false)
                                {
                                    result.Value.Add(site);
                                }
                            }
                            else
                            {
                                //Recherche d'une caisse ouverte
                                if (filtre.EstCaisseOuverte.Value && processCaisse != null && processCaisse.EstOuverte == true)
                                {
                                    result.Value.Add(site);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Opens a till module session for the user on the site, and handles two known violations
        /// before returning.
        /// </summary>
        public static BusinessResult<ModuleApplicatifSession> OuvrirSessionTPV(Guid utilisateurId, Guid siteId, Lanlavik.GC.Common.Divers.ContexteJournal contexte, IObjectProvider description)
        {
            Requires.NotNull(description, "description");

            BusinessResult<ModuleApplicatifSession> result = ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.OuvrirSession(CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente, utilisateurId, siteId);

            //PK Violée
            if (result.HasViolations(BusinessErrorKindsCommon.Protection2013.ErreurPKModuleSession))
            {
                TreatmentReport report = JournalRules.CreerEvenementJournal(contexte, EnumHelper.GetResourceString(Common.CommonCst.GCTreatmentTypeEnum.ConnexionOuverture), CommonCst.GCTreatmentTypeEnum.ConnexionOuverture, true);
                report.TreatmentState = TreatmentState.BlockedTreatment;
                // Relies on result.Value holding the existing session whenever this violation is
                // present.
                report.StartDate = result.Value.DateDernierRenouvellement;
                result.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(report, contexte, true));

                if (result.IsSuccess)
                {
                    BusinessResult<ModuleApplicatifSession> resultRenouvellement = ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.RenouvelerSession(result.Value);
                    result.Merge(resultRenouvellement);
                    if (resultRenouvellement.IsSuccess)
                    {
                        // The renewed session replaces the value only when renewal succeeded.
                        // Otherwise the existing session stays, with the renewal errors merged.
                        result.Value = resultRenouvellement.Value;
                    }
                }
                // Removed even if logging or renewal failed, so callers see only those other
                // errors.
                result.Clear(BusinessErrorKindsCommon.Protection2013.ErreurPKModuleSession);
            }
            else if (result.HasViolations(BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite))
            {
                // The till is in use on the site, so the message is rewritten to name the holder's
                // collaborator code. It falls back to an empty string if no collaborator is found.
                BusinessResult<CollaborateurGC> resultCollab = description.InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription).DonnerCollaborateurGCParUtilisateurId(result.Value.UtilisateurId);
                result.Merge(resultCollab);
                result.Violations.First(violation => violation.ErrorKind == BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite).Message =
                    ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.CaisseDejaUtilisee", new object[] { (resultCollab.Value != null ? resultCollab.Value.Code : String.Empty), });
            }

            return result;
        }

        /// <summary>
        /// The tare field is shown only when some scale mode is active and the line's product is
        /// weighed. A null line keeps it collapsed.
        /// </summary>
        public static Visibility DonnerVisibiliteTare(ModeFonctionnementBalanceEnum modeFonctionnementBalance, DocDetailUIView docDetailView)
        {
            if (docDetailView != null)
            {
                if (modeFonctionnementBalance != ModeFonctionnementBalanceEnum.Aucune && TPVRules.EstProduitPese(docDetailView.ProduitUtilise))
                {
                    return Visibility.Visible;
                }
            }
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Only lines read from the scale get weights. Net weight takes the unit quantity and gross
        /// adds the tare, for example 1.250 and 0.050 give 1.250 net and 1.300 gross.
        /// </summary>
        public static void AlimenterPoidsBalance(DocDetailUIView docDetailUIView)
        {
            Requires.NotNull(docDetailUIView, "docDetailUIView");
            if (docDetailUIView.TypePeseeId == ModeFonctionnementBalanceEnum.BalanceEnLecture)
            {
                docDetailUIView.PoidsNet = (decimal)docDetailUIView.QuantiteUnitaire.Value;
                docDetailUIView.PoidsBrut = docDetailUIView.PoidsNet + docDetailUIView.Tare;
            }
        }

        /// <summary>
        /// Takes the first TPVModuleOption. No such option, or an empty site id, throws
        /// InvalidOperationException, so callers always receive a usable id.
        /// </summary>
        public static Guid RecupererSiteIdDansUIModuleOptions(UIModuleOption[] options)
        {
            Guid siteId = Guid.Empty;
            var moduleOption = options.FirstOrDefault(x => x is TPVModuleOption);
            if (moduleOption != null)
            {
                siteId = (moduleOption as TPVModuleOption).SiteId;
            }
            if (siteId.IsNullOrEmpty())
            { throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve); }
            return siteId;
        }

        /// <summary>
        /// Unlike the site lookup, a missing TPVModuleOption yields null rather than an exception.
        /// </summary>
        public static Guid? RecupererSocieteIdDansUIModuleOptions(UIModuleOption[] options)
        {
            Guid? societeId = null;
            var moduleOption = options.FirstOrDefault(x => x is TPVModuleOption);
            if (moduleOption != null)
            {
                societeId = (moduleOption as TPVModuleOption).SocieteId;
            }
            return societeId;
        }

        /// <summary>
        /// Checks the currency only when a connected scale link is active. In that case devise must
        /// not be null, and its symbol (ordinal match) and unit-price decimals must equal the
        /// TPVCst scale values.
        /// </summary>
        public static BusinessResult ControlerParametrageDevise(Devise devise)
        {
            BusinessResult result = new BusinessResult();
            //Dans le cas de la balance connectée, il faut vérifier le paramètrage de la devise
            if (LienBalanceHelper.EstLienBalanceConnecteeActif())
            {
                Requires.NotNull(devise, "devise");
                if (!String.Equals(devise.Symbole, TPVCst.SymboleMonetaireModeBalance, StringComparison.Ordinal))
                {
                    result.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.DeviseSymbole, BusinessErrorResGestionCom.ParamGenCaisse.DeviseSymbole, TPVCst.SymboleMonetaireModeBalance);
                }

                if (devise.NbDecimalesPrixUnitaires != TPVCst.NombreDecimalesPrixUnitaireModeBalance)
                {
                    result.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.NbDecimalesPrixU, BusinessErrorResGestionCom.ParamGenCaisse.NbDecimalesPrixU, TPVCst.NombreDecimalesPrixUnitaireModeBalance);
                }

                // If either check failed, a general number-format error is added after the
                // specific ones.
                if (result.IsSuccess == false)
                {
                    result.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.FormatDesNombres, BusinessErrorResGestionCom.ParamGenCaisse.FormatDesNombres);
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the resource text for the given id. When users are connected to tills, a second
        /// line lists their names joined by commas.
        /// </summary>
        public static void AfficherErreurAucuneCaisseDispo(string idAucuneCaisseDispo, List<string> listeUtilisateursEnCours)
        {
            Requires.NotNull(listeUtilisateursEnCours, "listeUtilisateursEnCours");

            if (listeUtilisateursEnCours.Count == 0)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString(idAucuneCaisseDispo), MessageBoxButton.OK);
            }
            else
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString(idAucuneCaisseDispo) + "\n" +
                    ApplicationResources.Instance.GetString("GestionCom.TPV.Communes.UtilisateursActuellementConnectesAUneCaisse", string.Join(", ", listeUtilisateursEnCours)), MessageBoxButton.OK);
            }
        }
    }
}
