/*
 * Decides whether a feature may be used in the current application and data folder. It combines
 * the user's per-function rights from FunctionManager with licence and configuration flags read
 * from the default InfosAppliUIContext and InfosDossierUIContext. The public entry points first
 * honour a global all-rights flag. They then either check the user's function right, with or
 * without a warning dialog, or require a parent right, membership in an allowed list and an active
 * module. EstModuleActifSelonInfosDossier decides module activity by routing on the feature's
 * module code to one private per-module rule method, then gating the answer through
 * DroitsExtensionsManager. Most rule methods compare feature codes case-insensitively and return
 * true for codes they do not list.
 */
using System;
using System.Collections.Generic;
using static Lanlavik.ApplicationResources;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Windows.Droits;
using Lanlavik.Data;
using ModulesNonLibres = Lanlavik.GC.Common.CommonCst.Protection2013.ModulesNonLibres;

namespace Lanlavik.GC.Common.Droits
{
	public static partial class DroitsRules
	 {
        /// <summary>
        /// Static context shared by every caller of this class. It stays null until
        /// ContexteInstance is first read, and it is only used to reach the rights data provider.
        /// </summary>
        private static ObjectContext _contexte;

        /// <summary>
        /// Builds the context with a null argument on the first read and returns that same instance
        /// on every later read, so every provider lookup goes through one shared context.
        /// </summary>
        private static ObjectContext ContexteInstance
        {
            get
            {
                if (_contexte == null)
                    _contexte = new ObjectContext(null);

                return _contexte;
            }
        }

        /// <summary>
        /// Resolves the rights data provider from the shared context under its default description
        /// each time it is read. In this class it is only used by PossedeDroit, to ask whether
        /// rights management is activated for the GC application.
        /// </summary>
        private static DroitsDataProvider DroitsDataProviderCfgip
        {
            get { return ContexteInstance.InstanceFor<DroitsDataProvider>(DroitsDataProvider.DefaultDescription); }
        }

        #region Publique
        /// <summary>
        /// Grants a feature only when three conditions all hold: the parent feature was granted,
        /// the feature's code is in the allowed list, and its module is active for the current
        /// folder. Example: droitFonctionnaliteParente is true and the list holds a feature with
        /// the same Code, but the module check returns false, so the result is false. The global
        /// all-rights flag bypasses all three.
        /// </summary>
        public static bool DetermineDroitFonctionnalite(Fonctionnalite fonctionnalite, List<Fonctionnalite> listeFonctionnalitesAyantDroit, bool droitFonctionnaliteParente)
        {
            // The all-rights flag is read before any argument is touched. With the flag set, even
            // a null fonctionnalite or a null list yields true.
            if (Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.ToutLesDroits) return true;

            // The result starts false and only the combined test below can turn it true. That test
            // short-circuits left to right: a false parent right skips both the list scan and the
            // module check, and a code missing from the list skips the module check. So
            // EstModuleActifSelonInfosDossier, with its null guard, only runs when both earlier
            // tests pass.
            bool result = false;

            // Controle d'appartenance au module fonctionnel de la fonctionnalite
            if (droitFonctionnaliteParente && EstFonctionnaliteAyantDroit(fonctionnalite.Code, listeFonctionnalitesAyantDroit) && EstModuleActifSelonInfosDossier(fonctionnalite))
                result = true;

            // Always a plain boolean. No dialog is ever shown on this path, unlike PossedeDroit.
            return result;
        }

        /// <summary>
        /// Checks the current user's right on one function identifier and shows a warning dialog
        /// whenever the final answer is false. Null or empty identifiers count as needing no right
        /// and return true silently. Identifiers that FunctionManager does not contain go straight
        /// to the refusal and its warning.
        /// </summary>
        public static bool PossedeDroit(string identifiantFonctionnalite)
        {
            // Same global bypass as the other public entry points: with all rights set, no lookup
            // and no dialog happen.
            if (Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.ToutLesDroits) return true;

            // An empty or null identifier means the caller asks for no particular right, so access
            // is granted without consulting FunctionManager.
            if (string.IsNullOrEmpty(identifiantFonctionnalite))
                return true;

            // Starts denied; only a registered function with an Allow right, or the special case
            // below, flips it.
            bool result = false;
            // Only functions registered with FunctionManager can be granted here. An unregistered
            // identifier leaves result false, which leads to the warning dialog below.
            if (FunctionManager.Instance.ContainFunction(identifiantFonctionnalite))
            {
                // Fetched after ContainFunction has confirmed the identifier, but the null test on
                // the next line still guards against an empty lookup result.
                Function function = FunctionManager.Instance.GetFunction(identifiantFonctionnalite);
                // A right is granted only when RightType is exactly Allow. Any other RightType
                // value, or a null function, counts as denied.
                result = function != null && function.RightType == RightType.Allow;

                // The fallback below is only tried for a denied function that is registered.
                // Unregistered identifiers never reach it.
                if (!result)
                {
                    // A single identifier gets special treatment, compared ignoring case:
                    // GeneralCV.ParametresAutresParametres. It is granted despite a denied
                    // RightType when rights management is not activated for the GC application.
                    // Example: the RightType is not Allow and the provider reports management off,
                    // so result becomes true and no dialog appears.
                    if (String.Compare(identifiantFonctionnalite, IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres, true) == 0)
                    {
                        // Receives the provider's messages by reference. Only the boolean return
                        // of GestionDesDroitsActivee decides the outcome; the result object is not
                        // inspected afterwards.
                        var dataResult = new BusinessResult();
                        // The provider call happens only for this identifier and only after a
                        // denial, so ordinary right checks never touch the data layer.
                        if (!DroitsDataProviderCfgip.GestionDesDroitsActivee(CFGIP.Common.Application.GC, ref dataResult))
                        {
                            // Rights management being off means rights are not enforced for this
                            // parameters screen, so access is granted.
                            result = true;
                        }
                    }
                }               
            }

            // Every denial shows the same warning, including unknown identifiers. The text comes
            // from a fixed resource key, so it does not name the refused function.
            if (!result)
                DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));

            // Returns the same value the dialog decision was based on, so callers can skip the
            // action when false.
            return result;
        }

        /// <summary>
        /// Performs the same registered-function and Allow test as PossedeDroit, but without the
        /// all-rights check, without the ParametresAutresParametres exception and without any
        /// dialog. It is private and only reached through PossedeDroitAvecOuSansAfficherMessage,
        /// which applies the all-rights check first.
        /// </summary>
        private static bool PossedeDroitSansAfficherMessage(string identifiantFonctionnalite)
        {
            // Null or empty identifiers need no right, mirroring PossedeDroit.
            if (string.IsNullOrEmpty(identifiantFonctionnalite))
                return true;

            bool result = false;
            // Unregistered identifiers stay denied, silently.
            if (FunctionManager.Instance.ContainFunction(identifiantFonctionnalite))
            {
                Function function = FunctionManager.Instance.GetFunction(identifiantFonctionnalite);
                // Only an exact Allow right grants access, as in PossedeDroit.
                result = function != null && function.RightType == RightType.Allow;
            }

            return result;
        }

        /// <summary>
        /// Chooses between the warning path and the silent path for one identifier. The two paths
        /// differ beyond the dialog. The silent path does not apply the exception for
        /// GeneralCV.ParametresAutresParametres. So that identifier can be granted with
        /// affichageMessage true and denied with false when its RightType is not Allow and rights
        /// management is off.
        /// </summary>
        public static bool PossedeDroitAvecOuSansAfficherMessage(string identifiantFonctionnalite, bool affichageMessage)
        {
            // The all-rights bypass is needed here because the silent helper does not check it
            // itself.
            if (Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.ToutLesDroits) return true;

            // Repeated here so that an empty identifier returns true before either path is chosen.
            if (string.IsNullOrEmpty(identifiantFonctionnalite))
                return true;

            bool result = false;

            // True routes through PossedeDroit, which may open a warning dialog. False routes
            // through the private helper, which never does.
            if (affichageMessage)
                result = PossedeDroit(identifiantFonctionnalite);
            else
                result = PossedeDroitSansAfficherMessage(identifiantFonctionnalite);

            return result;
        }
        #endregion

        #region Methodes privee
        /// <summary>
        /// Scans the allowed list linearly and compares codes with string ==. That comparison is
        /// ordinal and case-sensitive, unlike the case-insensitive comparisons used by the module
        /// rules. Example: code "abc" against a listed code "ABC" gives false. A null list gives
        /// false, and duplicates in the list are harmless because the first match returns.
        /// </summary>
        private static bool EstFonctionnaliteAyantDroit(string codeFonctionnalite, List<Fonctionnalite> listeFonctionnalitesAyantDroit)
        {
            // A null list means no feature is allowed, rather than an exception.
            if (listeFonctionnalitesAyantDroit != null)
            {
                foreach (Fonctionnalite fonctionnaliteAyantDroit in listeFonctionnalitesAyantDroit)
                {
                    // The first matching entry ends the scan, so list order only affects speed,
                    // not the result.
                    if (fonctionnaliteAyantDroit.Code == codeFonctionnalite)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
		/// permet de savoir si un module est disponible en fonction du dossier en cours
		/// </summary>
		/// <param name="fonctionnalite">fonctionnalite</param>
		/// <returns>true s'il est actif</returns>
		public static bool EstModuleActifSelonInfosDossier(Fonctionnalite fonctionnalite)
        {
            // Guards against a null fonctionnalite before any context flag is read, because every
            // branch below reads its Code or ModuleApplicatifCode.
            Requires.NotNull(fonctionnalite, "fonctionnalite");

            // A module code matched by none of the branches below leaves this false, so unknown
            // modules are refused.
            bool result = false;

            // Checked first and overrides all module routing. When synchronisation with the
            // central site is mandatory, only the few codes accepted by
            // EstModuleActifLorsqueSynchroAvecSiteCentralObligatoire stay available, whatever
            // module they belong to.
            if (Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.EstSynchroAvecSiteCentralOblig)
            {
                // The result here ignores ModuleApplicatifCode entirely; only the feature code and
                // the TPV option matter.
                result = EstModuleActifLorsqueSynchroAvecSiteCentralObligatoire(fonctionnalite);
            }
            else if (Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.EstMiseAJourLicenceObligatoire)
            {
                // A mandatory licence update refuses every feature. Because this test comes after
                // the mandatory-sync test, the sync and backup codes stay usable when both flags
                // are set.
                result = false;
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.General, System.StringComparison.OrdinalIgnoreCase))
            {
                // The module code is compared with static String.Equals ignoring case, so a null
                // ModuleApplicatifCode matches no branch and ends up refused. The General module
                // delegates to its own per-code rules.
                result = EstFonctionnaliteAutorisePourGeneral(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.GestionDesDroits, System.StringComparison.OrdinalIgnoreCase))
            {
                // The rights-management module has no per-code rule. Every feature in it needs
                // both the central site and the rights-management option. Example: on the central
                // site without the option, the result is false.
                result = Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral &&
                       Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits;
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Achat, System.StringComparison.OrdinalIgnoreCase))
            {
                // Purchases module: per-code rules built on the purchases option.
                result = EstFonctionnaliteAutorisePourAchats(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Isasite, System.StringComparison.OrdinalIgnoreCase))
            {
                // Isasite module: per-code rules on the Isasite option and application type.
                result = EstFonctionnaliteAutorisePourIsasite(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.BonsDeLivraison, System.StringComparison.OrdinalIgnoreCase))
            {
                // Delivery-note module rules.
                result = EstFonctionnaliteAutorisePourBonLivraison(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Devis, System.StringComparison.OrdinalIgnoreCase))
            {
                // Quotes module rules.
                result = EstFonctionnaliteAutorisePourDevis(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.CommandeReservationPrimeur, System.StringComparison.OrdinalIgnoreCase))
            {
                // Orders and reservations share one rule method.
                result = EstFonctionnaliteAutorisePourCommandeReservation(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Representants, System.StringComparison.OrdinalIgnoreCase))
            {
                // Sales representatives rules.
                result = EstFonctionnaliteAutoriseRepresentant(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Expeditions, System.StringComparison.OrdinalIgnoreCase))
            {
                // Shipping rules, including the Gamma settings check.
                result = EstFonctionnaliteAutoriseExpedition(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.TerminalPointDeVente, System.StringComparison.OrdinalIgnoreCase))
            {
                // Point-of-sale rules. The Isasite application is refused outright inside that
                // method.
                result = EstFonctionnaliteAutoriseTPV(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Stocks, System.StringComparison.OrdinalIgnoreCase))
            {
                // Stocks rules. Codes not handled there fall through to the inventory accounting
                // rules.
                result = EstFonctionnaliteAutoriseStocks(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.StatistiquesAvancees, System.StringComparison.OrdinalIgnoreCase))
            {
                // Advanced statistics rules.
                result = EstFonctionnaliteAutoriseStatistiques(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.TravauxPlanning, System.StringComparison.OrdinalIgnoreCase))
            {
                // Works planning rules.
                result = EstFonctionnaliteAutoriseTravauxPlanning(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.CodeBarreEtEtiquettesSscc, System.StringComparison.OrdinalIgnoreCase))
            {
                // SSCC barcode and label rules.
                result = EstFonctionnaliteAutoriseSSCC(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Cuverie, System.StringComparison.OrdinalIgnoreCase))
            {
                // Features of the Cuverie module are judged by the GeneralCV rule method, whose
                // default for unlisted codes is not an unconditional true.
                result = EstFonctionnaliteAutorisePourGeneralCV(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Apporteurs, System.StringComparison.OrdinalIgnoreCase))
            {
                // Contributors module rules.
                result = EstFonctionnaliteAutoriseApporteurs(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.OrdreDeFabrication, System.StringComparison.OrdinalIgnoreCase))
            {
                // Production order rules.
                result = EstFonctionnaliteAutoriseOrdreFabrication(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.Effervescents, System.StringComparison.OrdinalIgnoreCase))
            {
                // Sparkling-wine module rules.
                result = EstFonctionnaliteAutoriseeEffervescents(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.HACCP, System.StringComparison.OrdinalIgnoreCase))
            {
                // Features of the HACCP module are judged by the maintenance rule method.
                result = EstFonctionnaliteAutoriseeEntretiens(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.ModuleApplicatifCode, ModulesNonLibres.CampagneEmailing, System.StringComparison.OrdinalIgnoreCase))
            {
                // Emailing campaign rules.
                result = EstFonctionnaliteAutoriseCampagneEmailing(fonctionnalite);
            }


            // Even a granted module answer is ANDed with DroitsExtensionsManager for the feature
            // code, so an extension can withdraw a feature but never add one the module rules
            // refused. Example: module General, code OuvrirDossier, the handler returns true,
            // EstDroitDisponible returns false, so the final result is false.
            return result && DroitsExtensionsManager.EstDroitDisponible(fonctionnalite.Code);
        }

        /// <summary>
        /// Cette fonction permet de calculer le droit d'une fonctionalité dans le cas où la 
        /// synchronisation avec le site central est obligatoire.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité</returns>
        private static bool EstModuleActifLorsqueSynchroAvecSiteCentralObligatoire(Fonctionnalite fonctionnalite)
        {
            // Under mandatory synchronisation, only the sync, folder-upload and folder-backup
            // codes stay open, compared ignoring case. Nothing else in the General module,
            // including opening a folder, is allowed on this path.
            if (String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SynchronisationSD, StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.General.RemonterDossier, StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SauvegarderDossier, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            // Closing the till is the only other code kept, and only while the TPV option is
            // active. This bypasses the usual point-of-sale counter checks.
            if (String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvCloturer, StringComparison.OrdinalIgnoreCase) == 0 && Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive)
            {
                return true;
            }

            // Every other feature is refused while synchronisation is mandatory.
            return false;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module général.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourGeneral(Fonctionnalite fonctionnalite)
        {
            // True unless the application is GestionPro_CRH_GRC, GRC or Isasite. It is computed
            // once and reused by several branches below.
            bool estLogicielAutreQueGP_CRH_GRC = InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                                                 && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                                                 && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            // The application qualifies for stocks when the folder's stocks module is active or
            // the application is GestionPro or Cuverie; it must also be on the central site and
            // not GestionPro_CRH_GRC. Only the stocks-tab branch uses it. Example: GestionPro on
            // the central site with the stocks module off gives true.
            bool possedeDroitStocks = (InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif || InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.GestionPro || InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Cuverie)
                                         && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                                         && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC;
            
            // Opening, backing up and uploading a folder, plus backup settings, are always
            // available within the General module.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OuvrirDossier, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SauvegarderDossier, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.RemonterDossier, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametrerSauvegarde, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SynchronisationSD, System.StringComparison.OrdinalIgnoreCase))
            {
                // Synchronisation needs an application outside the three excluded ones. Off the
                // central site that alone suffices. On the central site, at least one of the
                // SaisieDec, PocketETA or Isasite options must be active. Example: Cuverie on the
                // central site with no option gives false; the same application off the central
                // site gives true.
                return estLogicielAutreQueGP_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && (((InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive || InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive || InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive)
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                       || !InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SynchronisationConnecteur, System.StringComparison.OrdinalIgnoreCase))
            {
                // Delegates to the connector rule, which requires a connector module and the
                // central site.
                return EstFonctionnaliteAutoriseSynchronisationConnecteur(fonctionnalite);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.GroupeDocument, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OngletReglementDeVente, System.StringComparison.OrdinalIgnoreCase))
            {
                // Document groups and the sales payment tab need the central site or the SaisieDec
                // option, and are never given to Isasite.
                return (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       || InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive)
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;                
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.HistoriqueClient, System.StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Factures, System.StringComparison.OrdinalIgnoreCase))
            {
                // Client history and invoices depend only on the application type; there is no
                // site or mode condition.
                return estLogicielAutreQueGP_CRH_GRC && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Avoir, System.StringComparison.OrdinalIgnoreCase))
            {
                // Credit notes follow the invoice rule but are also refused for Portuguese
                // folders.
                return estLogicielAutreQueGP_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && !InfosDossierUIContext.DefaultContext.EstPortugais;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Clients, System.StringComparison.OrdinalIgnoreCase) || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Travaux, System.StringComparison.OrdinalIgnoreCase))
            {
                // Clients and works exclude only GestionPro_CRH_GRC and Isasite. GRC keeps them,
                // unlike the branches built on estLogicielAutreQueGP_CRH_GRC.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;                
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Reglement, System.StringComparison.OrdinalIgnoreCase))
            {
                // Payments are also refused in limited mode, but there is no central-site
                // requirement.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && !InfosDossierUIContext.DefaultContext.EstEnModeLimite
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ReglementTravaux, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesArticleComposes, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.EcranAccueilEcranAccueil, System.StringComparison.OrdinalIgnoreCase))
            {
                // Works payments, composite articles and the home screen additionally require the
                // central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Avances, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Relance, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.TravauxClient, System.StringComparison.OrdinalIgnoreCase))
            {
                // Advances, reminders and client works require the application flag, full mode and
                // the central site. The flag already excludes Isasite.
                return estLogicielAutreQueGP_CRH_GRC
                       && !InfosDossierUIContext.DefaultContext.EstEnModeLimite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ClientsTacheRdv, System.StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.AgendaClients, System.StringComparison.OrdinalIgnoreCase))
            {
                // The client agenda needs the GRC module, plus either the central site or the
                // SaisieDec option.
                return estLogicielAutreQueGP_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif
                       && (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       || InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesFamillesVin, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ProduitAdditionnel, System.StringComparison.OrdinalIgnoreCase))
            {
                // Wine families and additional products are offered only on the central site of
                // viticulture software.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Article, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Articles, System.StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesFamillesDivers, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesTravaux, System.StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesConditionnements, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesEmballages, System.StringComparison.OrdinalIgnoreCase))
            {
                // Basic article screens need only the central site, for any application type.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;                
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ProduitsOenologiques, System.StringComparison.OrdinalIgnoreCase))
            {
                // Oenological products exclude only the GRCIsagora_CommandesWeb application, on
                // the central site.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRCIsagora_CommandesWeb;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesCapsules, System.StringComparison.OrdinalIgnoreCase))
            {
                // Capsules need viticulture software on the central site of a French application.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, "GESTIONCOM", StringComparison.OrdinalIgnoreCase))
            {
                // The literal code "GESTIONCOM" is matched ignoring case. It is granted for
                // software that is not cuve software, or when the ERP module is active. Example:
                // cuve software with ERP off gives false.
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif;
            }            
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Transporteur, StringComparison.OrdinalIgnoreCase))
            {
                // Carriers need the application flag and the central site.
                return estLogicielAutreQueGP_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OngletStocks, StringComparison.OrdinalIgnoreCase))
            {
                // The stocks tab is open when possedeDroitStocks holds or on the central site of
                // viticulture software. Example: an Isasite application on the central site with
                // the stocks module active gives true, because possedeDroitStocks only excludes
                // GestionPro_CRH_GRC.
                return possedeDroitStocks
                       || (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielViticole);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatDRM, StringComparison.OrdinalIgnoreCase))
            {
                // The DRM declaration needs viticulture, the central site and the champagne
                // register link option off. A Spanish application also needs the administrative
                // viticulture module. Because the option must be off here and on for the register
                // link, both codes are never granted together.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && (!InfosAppliUIContext.DefaultContext.EstAppliEspagne || InfosDossierUIContext.DefaultContext.PossedeModuleAdministratifViticoleActif);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCave, StringComparison.OrdinalIgnoreCase))
            {
                // The cellar register link needs the option on, and is refused only when the
                // register module and the dematerialised fiscal warehouse are both present.
                // Example: register module active, warehouse absent gives true.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && (!InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif 
                           || !InfosDossierUIContext.DefaultContext.PossedeEntrepotFiscalDematerialise);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreAccueilCollaborateur, StringComparison.OrdinalIgnoreCase))
            {
                // Collaborator settings are always open to Isasite. Other applications except
                // GestionPro_CRH_GRC need the central site plus at least one of: network mode,
                // works planning, GRC module or the rights option.
                return InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite
                       || (InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                           && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                           && (InfosDossierUIContext.DefaultContext.EstReseau
                              || InfosDossierUIContext.DefaultContext.PossedeModuleTravPlanningActif
                              || InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif
                              || InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits));
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesParametresGeneraux, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesCompositionCode, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesUniteVente, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreAccueilCollaborateurMotDePasse, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreAccueilSociete, StringComparison.OrdinalIgnoreCase))
            {
                // These article, password and company settings need only the central site.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreGRCActionsCommerciales, StringComparison.OrdinalIgnoreCase))
            {
                // Commercial actions settings exclude Isasite, GestionPro_CRH_GRC and GRC, on the
                // central site.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreGroupeVente, StringComparison.OrdinalIgnoreCase))
            {
                // Because && binds tighter than ||, this evaluates as (not Isasite and central) or
                // SaisieDec. An active SaisieDec option therefore grants it on its own, whatever
                // the application or site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       || InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersParametreGeneraux, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersSituationTva, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersDelaisReglement, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersCategoriesTarifaires, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersFamilles, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersLangues, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentCommentaireLignePied, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresComptabilite, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreGroupeCompta, StringComparison.OrdinalIgnoreCase))
            {
                // Third-party, document comment and accounting settings exclude GestionPro_CRH_GRC
                // and Isasite, on the central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersFournisseurs, StringComparison.OrdinalIgnoreCase))
            {
                // Supplier settings are always open to Isasite. Otherwise they need the central
                // site and an active stocks module, and are refused while the purchases option is
                // active.
                return InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite
                       || (InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive
                       && InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentParametreGeneraux, StringComparison.OrdinalIgnoreCase))
            {
                // General document settings depend only on the application type.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentArticleTotalisation, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentEcranSaisie, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesNommenclatureUe, StringComparison.OrdinalIgnoreCase))
            {
                // Totalisation, entry screen and EU nomenclature settings also exclude GRC, on the
                // central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentTaxe, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreReglementRelance, StringComparison.OrdinalIgnoreCase))
            {
                // Tax and reminder settings additionally require full mode.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.EstEnModeLimite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreReglementParametresGeneraux, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreReglementModeReglement, StringComparison.OrdinalIgnoreCase))
            {
                // Payment settings exclude GestionPro_CRH_GRC and Isasite and require full mode
                // and the central site; GRC is not excluded here.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && !InfosDossierUIContext.DefaultContext.EstEnModeLimite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreSites, StringComparison.OrdinalIgnoreCase))
            {
                // Site settings need the central site, neither GRC nor Isasite, and at least one
                // of six listed multi-site options or modules. Example: only PocketETA active
                // gives true.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && (InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionMultiCompteursActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive
                       || InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresFormes, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresGroupeForme, System.StringComparison.OrdinalIgnoreCase))
            {
                // Forms settings need full mode and any application except GestionPro_CRH_GRC.
                // There is no site requirement.
                return !InfosDossierUIContext.DefaultContext.EstEnModeLimite
                    && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesMillesimes, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticleChateaux, StringComparison.OrdinalIgnoreCase))
            {
                // Vintages and châteaux need the central site of viticulture software.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreConnecteur, StringComparison.OrdinalIgnoreCase))
            {
                // Delegates to the connector settings rule.
                return EstFonctionnaliteAutoriseParametrageConnecteur(fonctionnalite);
            }
            else if (String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireModeTraduction, System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Available only while the application runs in translation mode.
                return InfosAppliUIContext.DefaultContext.ModeTraduction;
            }
            else if (String.Compare(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRessourceReference, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Reference resources are offered only to applications that are not French.
                return !InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireMaintenaceDev, StringComparison.OrdinalIgnoreCase))
            {
                // Developer maintenance follows the VersionDEV flag alone.
                return InfosAppliUIContext.DefaultContext.VersionDEV;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionsGenerales, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionGroupeAssistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceIsamaint, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceSupportGc, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceAPropos, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceDistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferences, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesImprimante, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesGenerales, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesSauvegarde, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaire, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionGroupeAssistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceIsamaint, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceSupportGc, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceAPropos, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceDistance, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferences, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesImprimante, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesGenerales, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesSauvegarde, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaire, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapports, StringComparison.OrdinalIgnoreCase))
            {
                // Every listed general options, preferences, assistance and utility code is always
                // available within the General module.
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPoserQuestion, StringComparison.OrdinalIgnoreCase))
            {
                // Asking a question is limited to folders whose maintainer is Lanlavik.
                return InfosDossierUIContext.DefaultContext.EstTiersMainteneurLanlavik;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapportsDocumentSuppression, StringComparison.OrdinalIgnoreCase))
            {
                // The deletion report needs a Belgian, Spanish or French application and excludes
                // Isasite.
                return (InfosAppliUIContext.DefaultContext.EstAppliBelge
                        || InfosAppliUIContext.DefaultContext.EstAppliEspagne
                        || InfosAppliUIContext.DefaultContext.EstAppliFrance)
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapportsDocumentModification, StringComparison.OrdinalIgnoreCase))
            {
                // The modification report is French only and excludes Isasite.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapportsTreatmentReport, StringComparison.OrdinalIgnoreCase))
            {
                // The treatment report depends only on the French application flag.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapportsSD, StringComparison.OrdinalIgnoreCase))
            {
                // Same shape as the synchronisation rule, plus a French application. Off the
                // central site, the application flag and France suffice. On the central site, one
                // of SaisieDec, PocketETA or Isasite must also be active.
                return estLogicielAutreQueGP_CRH_GRC && InfosAppliUIContext.DefaultContext.EstAppliFrance
                       && ((InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive
                       || InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive)
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       || !InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRapportsControleIntegrite, StringComparison.OrdinalIgnoreCase))
            {
                // The integrity control report needs the central site, France and an application
                // other than Isasite.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.EstAppliFrance
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceDivers, StringComparison.OrdinalIgnoreCase))
            {
                // Miscellaneous assistance is hidden only in limited mode.
                return !InfosDossierUIContext.DefaultContext.EstEnModeLimite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceAssistantProtection, StringComparison.OrdinalIgnoreCase))
            {
                // The protection assistant follows the compatibility flag for the older protection
                // scheme.
                return InfosDossierUIContext.DefaultContext.EstCompatibleProtection2007;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesParametrageUpdater, StringComparison.OrdinalIgnoreCase))
            {
                // Updater settings are always available.
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesModuleOption, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireAffectationExtraComptable, StringComparison.OrdinalIgnoreCase))
            {
                // Module options and extra-accounting allocation exclude GestionPro_CRH_GRC and
                // Isasite, on the central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireOutilsDupliquerParam, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireOutilsIncoherenceComptaGc, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionPreferencesEcranAccueil, StringComparison.OrdinalIgnoreCase))
            {
                // Same condition for parameter duplication, accounting consistency and home screen
                // preferences.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireOutilsImportHistorique, StringComparison.OrdinalIgnoreCase))
            {
                // History import is always refused within the General module, whatever the
                // context.
                return false;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireOutilsJustificationStockComptaMat, StringComparison.OrdinalIgnoreCase))
            {
                // Stock justification needs viticulture software and the stocks module; no site is
                // required.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole && InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireRecodification, StringComparison.OrdinalIgnoreCase))
            {
                // Recodification needs the central site and full mode.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && !InfosDossierUIContext.DefaultContext.EstEnModeLimite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAssistanceCopierSetupDistant, StringComparison.OrdinalIgnoreCase))
            {
                // Copying the remote setup needs the central site and the SaisieDec option.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionEspaceClient, StringComparison.OrdinalIgnoreCase))
            {
                // The client area is French only and excluded for Cuverie.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Cuverie 
                       && InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAideDRMAvancee, StringComparison.OrdinalIgnoreCase))
            {
                // Advanced DRM help has the same prerequisites as the DRM declaration, plus a
                // dematerialised fiscal warehouse. Any failed prerequisite falls through to the
                // final false.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole
                    && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                    && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive)
                {
                    if (!InfosAppliUIContext.DefaultContext.EstAppliEspagne || InfosDossierUIContext.DefaultContext.PossedeModuleAdministratifViticoleActif)
                    {
                        return InfosDossierUIContext.DefaultContext.PossedeEntrepotFiscalDematerialise;
                    }
                }
                return false;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionUtilitaireArchivageFiscal, StringComparison.OrdinalIgnoreCase))
            {
                // Fiscal archiving is French only.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteEcritures, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteEditionEtConsultation, System.StringComparison.OrdinalIgnoreCase))
            {
                // Accounting entries and consultation are always available within the General
                // module.
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Compta, System.StringComparison.OrdinalIgnoreCase))
            {
                // The accounting root needs the central site or SaisieDec, and excludes Isasite.
                return (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral || InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive) && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }            
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteTraitementMensuel, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteTraitementMensuelEdtionDecl, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteSoldeANouveau, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteJustificatifTvaEncaissement, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteBalanceAgeeDesEncours, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteDusClients, System.StringComparison.OrdinalIgnoreCase))
            {
                // Monthly processing, carry-forward, VAT justification, aged balance and amounts
                // due need the application flag and the central site.
                return estLogicielAutreQueGP_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteOD, System.StringComparison.OrdinalIgnoreCase))
            {
                // Miscellaneous operations add a full-mode requirement to the usual exclusions and
                // the central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.EstEnModeLimite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabiliteConsultationGL, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.LogicielIsacompta, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptabilitePlanComptable, System.StringComparison.OrdinalIgnoreCase))
            {
                // General ledger, Isacompta and the chart of accounts need the central site and
                // exclude GestionPro_CRH_GRC and Isasite.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.PortugalExportSaft, StringComparison.OrdinalIgnoreCase))
            {
                // The SAF-T export needs a Portuguese folder and excludes GestionPro_CRH_GRC, GRC
                // and Isasite; no site is required.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstPortugais;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Exportdocxml.ExportDocumentXml, System.StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Exportdocxml.ExportsDocumentXml, System.StringComparison.OrdinalIgnoreCase))
            {
                // The XML document exports need an Italian application on the central site.
                return InfosAppliUIContext.DefaultContext.EstAppliItalie && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
                
            // Codes not listed in the General module are allowed by default. A new General code
            // without its own branch is therefore available wherever routing reaches this method.
            return true;
        }

        
        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Isasite.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourIsasite(Fonctionnalite fonctionnalite)
        {
            // Isasite group entries are always available within the Isasite module.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Isasite, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.GroupeConceptionIsasite, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.GroupeGaleries, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.GroupeStatistiquesIsasite, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasiteRubrique, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasiteCatalogue, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasitePublication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasiteGalerieImages, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasiteGalerieFichier, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.IsasiteStatisitques, StringComparison.OrdinalIgnoreCase))
            {
                // Content screens need the Isasite option on the central site, and are refused to
                // both the GRC and the Isasite applications. The Isasite application itself only
                // keeps the group codes, chat and unlisted codes.
                return InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Isasite.ParametresIsasite, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresGroupeIsasite, StringComparison.OrdinalIgnoreCase))
            {
                // Isasite settings use the same condition as the content screens.
                return InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral 
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OptionAccesChat, StringComparison.OrdinalIgnoreCase))
            {
                // Chat access is French only and limited to folders maintained by Lanlavik.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance
                       && InfosDossierUIContext.DefaultContext.EstTiersMainteneurLanlavik;
            }

            // Unlisted codes in the Isasite module are allowed.
            return true;
        }

        
        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module devis.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourDevis(Fonctionnalite fonctionnalite)
        {
            // Every quote action is governed by one condition, so a folder either has all of them
            // or none.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Devis, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisConsultation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisCreation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisDuplication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisEdition, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisModification, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisModificationPrixDeVente, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisRemiseALaLigne, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisRemiseEnSynthese, StringComparison.OrdinalIgnoreCase)                
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisSuppression, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Devis.DevisTransfert, StringComparison.OrdinalIgnoreCase))
            {
                   // Quotes need the quotes module on the central site and exclude
                   // GestionPro_CRH_GRC, GRC and Isasite.
                   return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                          && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                          && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                          && InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif
                          && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
                    
            // Unlisted codes in the quotes module are allowed.
            return true;
        }

        /// <summary>
        /// Splits the module into two families. Orders need no central site, while reservations do.
        /// Example: the order and reservation module is active off the central site, so order
        /// consultation is granted and reservation consultation is refused.
        /// </summary>
        private static bool EstFonctionnaliteAutorisePourCommandeReservation(Fonctionnalite fonctionnalite)
        {
            if
                (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Commandes, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesConsultation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesCreation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesDuplication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesEdition, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesMasquerDesCHamps, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesModification, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesModificationPrixDeVente, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesRegler, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesRemiseALaLigne, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesRemiseEnSynthese, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesSuppression, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesTransfert, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.CommandesValoriserLigneEtSynthese, StringComparison.OrdinalIgnoreCase))
            {
                // Orders need the order and reservation module and exclude the three application
                // types.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Reservations, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsConsultation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsCreation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsDuplication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsEdition, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsMasquerDesChamps, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsModification, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsModificationPrixDeVente, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsRegler, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsRemiseALaLigne, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsRemiseEnSynthese, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsSuppression, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsTransfert, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Commandereservation.ReservationsValoriserLigneEtSynthese, StringComparison.OrdinalIgnoreCase))
            {
                // Reservations apply the same condition plus the central site.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }

            // Unlisted codes in this module are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module bon de livraison.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourBonLivraison(Fonctionnalite fonctionnalite)
        {
            // Delivery and return actions form one family under one condition.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Livraisons, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsConsultation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsCreation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsDuplication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsEdition, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsMasquerDesChamps, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsModification, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsModificationPrixDeVente, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsRegler, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsRemiseALaLigne, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsRemiseEnSynthese, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsSuppression, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsTransfert, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.LivraisonsValoriserLigneEtSynthese, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourConsultation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourCreation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourDuplication, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourEdition, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourModification, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourModificationPrixDeVente, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourSuppression, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Bonlivraison.RetourTransfert, StringComparison.OrdinalIgnoreCase))
            {
                // Delivery notes need the BL module and exclude GestionPro_CRH_GRC, GRC and
                // Isasite; there is no site requirement.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.PossedeModuleBLActif;
            }

            // Unlisted codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module travaux planning.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseTravauxPlanning(Fonctionnalite fonctionnalite)
        {
            // Each context value is read once into a local and reused in the combined flag below.
            bool estSurUnSiteCentral = InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            bool estLogicielGP = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.GestionPro_CRH_GRC;
            bool estLogicielGRC = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.GRC;
            bool estLogicielIsasite = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite;
            // Si le module TP est active et qu'on est sur le site central
            bool possedeTravauxPlanning = !InfosDossierUIContext.DefaultContext.EstSynchroAvecSiteCentralOblig
                                          && InfosDossierUIContext.DefaultContext.PossedeModuleTravPlanningActif
                                          && estSurUnSiteCentral
                                          && !estLogicielGP
                                          && !estLogicielGRC
                                          && !estLogicielIsasite;

            // All works planning screens share that single flag, so they appear or disappear
            // together.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.TravauxEta, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Travplanning.TravauxEtaPlanning, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Travplanning.TravauxEtaTravauxImpressions, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Travplanning.TravauxEtaFacturation, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Travplanning.TravauxEtaTableauDeBord, StringComparison.OrdinalIgnoreCase))
            {
                return possedeTravauxPlanning;
            }

            // Unlisted codes in the planning module are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Statistiques.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseStatistiques(Fonctionnalite fonctionnalite)
        {
            // Context values are read once and combined into one flag per statistics family.
            bool estSurUnSiteCentral = InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            bool estLogicielGP = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.GestionPro_CRH_GRC;
            bool estLogicielGRC = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.GRC;
            bool estLogicielIsasite = InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite;
            bool estModeLimite = InfosDossierUIContext.DefaultContext.EstEnModeLimite;

            // Manager statistics need an application other than GestionPro_CRH_GRC, GRC or
            // Isasite, and full mode; no site is required.
            bool droitStatGestionnaire = !estLogicielGP && !estLogicielGRC && !estLogicielIsasite && !estModeLimite;
            // Personal statistics add the personal-stats option to the manager condition.
            bool droitStatPerso = !estLogicielGP && !estLogicielGRC && !estLogicielIsasite && InfosDossierUIContext.DefaultContext.PossedeOptionStatsPersosActive && !estModeLimite;
            // On possede les stats Affaire si on est pas GP, si on a la licence GRC   
            bool droitStatAffaire = !estLogicielGP && !estLogicielGRC && !estLogicielIsasite && estSurUnSiteCentral && InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif;
            // The geomarketing flag requires the central site and full mode. The business flag
            // above requires the GRC module but does not check limited mode.
            bool droitStatementGeo = !estLogicielGP && !estLogicielGRC && !estLogicielIsasite && estSurUnSiteCentral && !estModeLimite;

            // The statistics root and group are always shown, even when every child is refused.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Stats, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.GroupeStatistiques, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesGestionnaire, StringComparison.OrdinalIgnoreCase))
            {
                // Example: GestionPro in full mode gives true; the same application in limited
                // mode gives false.
                return droitStatGestionnaire;
            }            
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesQuid, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesQuidListe, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesQuidTableauCroise, StringComparison.OrdinalIgnoreCase))
            {
                // Query tools need the manager right and the advanced statistics option.
                return droitStatGestionnaire && InfosDossierUIContext.DefaultContext.PossedeOptionStatsAvActive;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesPerso, StringComparison.OrdinalIgnoreCase))
            {
                // Personal statistics follow their flag.
                return droitStatPerso;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesActionCommerciale, StringComparison.OrdinalIgnoreCase))
            {
                // Commercial action statistics follow the business flag, which needs the GRC
                // module on the central site.
                return droitStatAffaire;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesBilanCommercial, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Statistiques.StatistiquesGeomarketing, StringComparison.OrdinalIgnoreCase))
            {
                // The commercial review and geomarketing follow the geomarketing flag.
                return droitStatementGeo;
            }

            // Unlisted statistics codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Comptabilité matière.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseComptaMat(Fonctionnalite fonctionnalite)
        {
            // Only reached as the fallback of EstFonctionnaliteAutoriseStocks for codes that
            // method does not list. End-of-campaign and start inventories need stocks, viticulture
            // and the central site, with the champagne link option off.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdC, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrage, StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouane, StringComparison.OrdinalIgnoreCase))
            {
                // The customs inventory adds the requirement of a dematerialised fiscal warehouse.
                return InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && InfosDossierUIContext.DefaultContext.PossedeEntrepotFiscalDematerialise;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRD, System.StringComparison.OrdinalIgnoreCase))
            {
                // The CRD inventory is the same as the end-of-campaign one, but French only.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance
                     && InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                     && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                     && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                     && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatRegistre, StringComparison.OrdinalIgnoreCase))
            {
                // The register needs stocks, viticulture and the central site. Outside France it
                // is refused when the administrative viticulture module is active. Example: a
                // Spanish application with that module gives false.
                return InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && (InfosAppliUIContext.DefaultContext.EstAppliFrance
                          || !InfosDossierUIContext.DefaultContext.PossedeModuleAdministratifViticoleActif);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMat, System.StringComparison.OrdinalIgnoreCase))
            {
                // The inventory accounting root needs stocks, viticulture and the central site.
                return InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatSuiviApurement, System.StringComparison.OrdinalIgnoreCase))
            {
                // Clearance follow-up needs the expeditions module rather than stocks. It also
                // needs viticulture and the central site, with the link option off and no Isasite.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCave, StringComparison.OrdinalIgnoreCase))
            {
                // Same rule as the register link in the General module, for codes routed through
                // stocks.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && (!InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || !InfosDossierUIContext.DefaultContext.PossedeEntrepotFiscalDematerialise);
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockTableauDeBordGamma, StringComparison.OrdinalIgnoreCase))
            {
                // The Gamma dashboard movement is always refused.
                return false;
            }

            // Codes unknown to both stocks and inventory accounting are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Stocks.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseStocks(Fonctionnalite fonctionnalite)
        {
            // The basic stock right needs the stocks module on the central site, for any
            // application except GestionPro_CRH_GRC.
            bool possedeModuleStock = InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                                 && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                                 && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC;

            // The stock right of viticulture software adds the viticulture flag and does not look
            // at the application type.
            bool possedeModuleStocksEtEstVitoCuverie = InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
                                                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                                                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole;

            // Vat movements also need the folder to have cuvées.
            bool possedeCuvee = possedeModuleStocksEtEstVitoCuverie && InfosDossierUIContext.DefaultContext.PossedeCuvee;

            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuvee, StringComparison.OrdinalIgnoreCase))
            {
                // Example: stocks active on the central site of viticulture software with no cuvée
                // gives false.
                return possedeCuvee;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ParametresStocksParametreGenerauxComptaMat, StringComparison.OrdinalIgnoreCase))
            {
                return possedeModuleStocksEtEstVitoCuverie;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ParamMenusStock, StringComparison.OrdinalIgnoreCase))
            {
                // The stock menu settings depend on register software alone, with no stocks or
                // site check.
                return InfosAppliUIContext.DefaultContext.EstLogicielRegistreDeCaveAutonome || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ParametresStocksDroitsTaxes, StringComparison.OrdinalIgnoreCase))
            {
                // Duties and taxes are French only and refused while the champagne link option is
                // active.
                return possedeModuleStocksEtEstVitoCuverie
                       && !InfosDossierUIContext.DefaultContext.PossedeOptionLiaisonRegChampenoisActive
                       && InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.MvtStock, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.GroupeConsultationEdition, System.StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.GroupeConsultationEditionTracabilite, StringComparison.OrdinalIgnoreCase))
            {
                // Movement, consultation and traceability groups are always shown.
                return true;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockInventaire, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulter, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionEtatStockSimplifie, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionEtatStockAvance, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.GroupeConsultationEditionTracabiliteEntrees, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.GroupeConsultationEditionTracabiliteSorties, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresArticlesLots, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ParametresStocksParametreGenerauxStocks, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresStocksDepots, StringComparison.OrdinalIgnoreCase))
            {
                // Inventory, consultation, traceability, lots and depots follow the basic stock
                // right.
                return possedeModuleStock;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockAchatFourniture, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDivers, StringComparison.OrdinalIgnoreCase))
            {
                // Supplies purchases and miscellaneous movements also follow the basic stock
                // right.
                return possedeModuleStock;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockFabrication, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockTransfertEntreDepot, StringComparison.OrdinalIgnoreCase))
            {
                // Manufacturing and transfers between depots additionally exclude Isasite.
                return possedeModuleStock && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockRecoltes, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockCoupage, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteille, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockHabillage, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDegustation, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockPertes, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFacon, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDelclassement, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnement, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReintegration, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucre, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcent, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDistiPD, StringComparison.OrdinalIgnoreCase))
            {
                // The wine-making movements in this list need the basic stock right and
                // viticulture software.
                return possedeModuleStock && InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucre, StringComparison.OrdinalIgnoreCase))
            {
                return possedeModuleStock
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }

            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsule, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReintegration, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockVinBloques, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsule, StringComparison.OrdinalIgnoreCase))
            {
                // The capsule and blocked-wine movements also require a French application.
                return possedeModuleStock && InfosAppliUIContext.DefaultContext.EstAppliFrance && InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOeno, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                // The non-vat oenological use and chaptalisation are offered only while the ERP
                // module is off; their vat variants below require it on. With the viticulture
                // stock right, exactly one of each pair is available.
                return !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif && possedeModuleStocksEtEstVitoCuverie;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoCuve, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationCuve, StringComparison.OrdinalIgnoreCase))
            {
                // These are the vat variants, used when the ERP module is active.
                return InfosDossierUIContext.DefaultContext.PossedeModuleERPActif && possedeModuleStocksEtEstVitoCuverie;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucre, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDegorgement, StringComparison.OrdinalIgnoreCase))
            {
                // Sugar melting and disgorging without vats need the register module with ERP off,
                // or the autonomous register module. Stocks and the site are not checked.
                return (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) 
                        || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreCuve, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementCuve, StringComparison.OrdinalIgnoreCase))
            {
                // Their vat variants follow the ERP module alone.
                return InfosDossierUIContext.DefaultContext.PossedeModuleERPActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockMutage, StringComparison.OrdinalIgnoreCase))
            {
                // Mutage needs French viticulture stocks on the central site, or the autonomous
                // register module alone.
                return (InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif 
                        && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral 
                        && InfosAppliUIContext.DefaultContext.EstAppliFrance
                        && InfosAppliUIContext.DefaultContext.EstLogicielViticole) 
                        || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulterInventaire, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulterImpressionsStocks, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulterImprimerCarnetCommande, StringComparison.OrdinalIgnoreCase))
            {
                // Inventory, stock print and order book consultation are hidden for cuve software.
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulterTravauxArticles, StringComparison.OrdinalIgnoreCase))
            {
                // Works by article is also hidden when the autonomous register module is active.
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockVentesRegistreCave, StringComparison.OrdinalIgnoreCase))
            {
                // Register sales exist only in autonomous register software.
                return InfosAppliUIContext.DefaultContext.EstLogicielRegistreDeCaveAutonome;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperative, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.MvtStockDeclarationFinTirage, StringComparison.OrdinalIgnoreCase))
            {
                // Cooperative reintegration and end-of-bottling declarations need either register
                // module.
                return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
            }

            // Any stock code not listed above is judged by the inventory accounting rules, which
            // allow codes they do not list either.
            return EstFonctionnaliteAutoriseComptaMat(fonctionnalite);         
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Achats.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourAchats(Fonctionnalite fonctionnalite)
        {
            // The purchases option must be active on the central site, and GestionPro_CRH_GRC, GRC
            // and Isasite are excluded. Most purchase codes reuse this flag directly.
            bool possedeDroitAchats = InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive
                                      && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;

            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.OngletAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.GroupeDocumentAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.FactureAchat, StringComparison.OrdinalIgnoreCase)                
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.TravauxAchat, StringComparison.OrdinalIgnoreCase)                                
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.LivraisonAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.CommandesAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.GroupeReglementAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.ReglementAchat, StringComparison.OrdinalIgnoreCase)                
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.TravauxReglementAchat, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.AvanceAchat, StringComparison.OrdinalIgnoreCase)                
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.GroupeFournisseur, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.Fournisseur, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.HistoriqueFournisseur, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.TravauxFournisseur, StringComparison.OrdinalIgnoreCase))
            {
                // The whole purchase family, from documents to suppliers, shares the purchases
                // flag.
                return possedeDroitAchats;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.AvoirAchat, StringComparison.OrdinalIgnoreCase)) 
            {
                // Purchase credit notes are additionally refused for Portuguese folders, mirroring
                // sales credit notes.
                return possedeDroitAchats && !InfosDossierUIContext.DefaultContext.EstPortugais;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.AgendaFournisseur, System.StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.AgendaFournisseurTacheRdv, System.StringComparison.OrdinalIgnoreCase))
            {
                // The supplier agenda also needs the GRC module, like the client agenda.
                return possedeDroitAchats && InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif;

            }

            // Unlisted codes in the purchases module are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Représentants.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseRepresentant(Fonctionnalite fonctionnalite)
        {
            // Representatives need their module on the central site and exclude the three
            // application types.
            bool possedeDroitRepresentants = InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                                      && InfosDossierUIContext.DefaultContext.PossedeModuleRepresentantsActif
                                      && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;

            // All representative screens share the flag.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Representants, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Representant.Representants, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Representant.RepresentantCommissions, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Representant.RepresentantStatistiques, StringComparison.OrdinalIgnoreCase))
            {
                return possedeDroitRepresentants;
            }
            
            // Unlisted codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Expedition.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseExpedition(Fonctionnalite fonctionnalite)
        {
            // This flag only excludes application types; each branch adds its own module and site
            // checks.
            bool possedeDroitExpedition = InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                                      && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;

            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.ParametresStocksGamma, StringComparison.OrdinalIgnoreCase))
            {
                // Gamma settings ignore the flag and rely on the country and application checks in
                // DroitsParametresStocksGamma.
                return DroitsParametresStocksGamma();                
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesPalettes, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDeb, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.BoutonDeb, StringComparison.OrdinalIgnoreCase))
            {
                // Pallets and the DEB settings and button need the expeditions module on the
                // central site.
                return possedeDroitExpedition
                       && InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreDocumentExpeditions, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Expeditions, StringComparison.OrdinalIgnoreCase))
            {
                // Expeditions and their document settings exclude GestionPro_CRH_GRC and Isasite
                // but not GRC.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersRepresentantFiscaux, StringComparison.OrdinalIgnoreCase) 
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersAutoritesCompetentes, StringComparison.OrdinalIgnoreCase))
            {
                // Fiscal representatives and competent authorities need viticulture software and
                // the expeditions module on the central site, excluding Isasite.
                return InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ExpeditionCalculDuPort, StringComparison.OrdinalIgnoreCase))
            {
                // Carriage calculation also requires carrier rates in the folder.
                return possedeDroitExpedition
                       && InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.PossedeTarifsTransporteur;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ComptaMatTitreMouvement, StringComparison.OrdinalIgnoreCase))
            {
                // Movement documents need viticulture software and the expeditions module on the
                // central site, with no application exclusion.
                return InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }


            // Unlisted codes in the expeditions module are allowed.
            return true;
        }

        /// <summary>
        /// Détermine si une BD permet d'accéder à l'écran de paramétrage de Gamma.
        /// </summary>
        /// <returns>
        /// Renvoie True si le droit d'accéder au paramétrage Gamma est autorisé.
        /// Renvoie False sinon.
        /// </returns>
        private static bool DroitsParametresStocksGamma()
        {
            // The current company's country must equal, ignoring case, the two-letter ISO code of
            // France or of Spain as held in the country tables.
            if (String.Equals(InfosDossierUIContext.DefaultContext.PaysSocieteCourante,CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase) 
                || String.Equals(InfosDossierUIContext.DefaultContext.PaysSocieteCourante,CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase))
            {
                // The folder must then have the expeditions module and be viticulture software on
                // the central site.
                if(InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif && InfosAppliUIContext.DefaultContext.EstLogicielViticole && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    // Finally the application itself must be French or Spanish. Example: a French
                    // company on an Italian application gives false.
                    return InfosAppliUIContext.DefaultContext.EstAppliFrance || InfosAppliUIContext.DefaultContext.EstAppliEspagne;
                }
            }

            // Any failed step ends with false.
            return false;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module TPV.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseTPV(Fonctionnalite fonctionnalite)
        {
            // Isasite is refused every point-of-sale code, including codes this method would
            // otherwise allow by default.
            if (InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite)
                return false;

            // Till use needs the TPV option plus ticket counters on the current site. Failing
            // that, it needs counters on at least one site, the network TPV module and the central
            // site. Example: counters exist on another site only, network module present, on the
            // central site gives true; the same case off the central site gives false.
            bool possedeDroitTpv = InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive
                                   && (InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresSiteCourant
                                       || (InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite 
                                           && InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau
                                           && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral));

            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvOuvrir, StringComparison.OrdinalIgnoreCase))
            {
                // Opening the till follows the till flag.
                return possedeDroitTpv;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvTicket, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvMouvementEspece, StringComparison.OrdinalIgnoreCase)
                     || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvCloturer, StringComparison.OrdinalIgnoreCase))
            {
                // Tickets, cash movements and closing follow the same flag.
                return possedeDroitTpv;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.TpvEditions, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.PointDeVenteEditions, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeEncaissement, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeTickets, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsXCaisse, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsZCaisse, StringComparison.OrdinalIgnoreCase))
            {
                // Point-of-sale reports need only counters on some site; the TPV option is not
                // checked.
                return InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresTpv, StringComparison.OrdinalIgnoreCase))
            {
                // Point-of-sale settings are for the central site; their SD counterpart below is
                // for other sites.
                return InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreTiersVendeurs, StringComparison.OrdinalIgnoreCase))
            {
                // Vendor settings add the exclusion of GestionPro_CRH_GRC to the central settings
                // rule.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametresTpvSD, StringComparison.OrdinalIgnoreCase))
            {
                // The SD settings are granted only off the central site. The Isasite check here
                // repeats the refusal made at the start of the method.
                return InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive
                       && !InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.Tpv, StringComparison.OrdinalIgnoreCase))
            {
                // The point-of-sale root shows whenever counters exist on some site.
                return InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite;
            }
            
            // Unlisted codes are allowed for applications other than Isasite.
            return true;

        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module SSCC.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseSSCC(Fonctionnalite fonctionnalite)
        {
            // Isasite is refused every SSCC code, including unlisted ones.
            if (InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Isasite)
                return false;
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ArticlesPalettesStandards, StringComparison.OrdinalIgnoreCase))
            {
                // Standard pallets need the SSCC option on the central site and exclude
                // GestionPro_CRH_GRC and GRC.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
                       
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreEdi, StringComparison.OrdinalIgnoreCase))
            {
                // EDI settings use the same condition.
                return InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GestionPro_CRH_GRC
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.GRC
                       && InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.CodeOnLine, StringComparison.OrdinalIgnoreCase))
            {
                // CodeOnLine needs the SSCC option, the central site and a French viticulture
                // application.
                return InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.EstLogicielViticole
                       && InfosAppliUIContext.DefaultContext.EstAppliFrance;
            }
            // Unlisted SSCC codes are allowed for other applications.
            return true;

        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Apporteurs.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseApporteurs(Fonctionnalite fonctionnalite)
        {
            // Contribution movements and results need the contributors option on the central site.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveMouvementApport, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.ResultatsApports, StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeOptionApporteursActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }

            // Unlisted codes are allowed.
            return true;

        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Entretiens.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseeEntretiens(Fonctionnalite fonctionnalite)
        {
            // Cellar maintenance needs the maintenance module on the central site.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveEntretien, StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeModuleEntretiensActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }

            // Unlisted HACCP codes are allowed.
            return true;

        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module Effervescents.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseeEffervescents(Fonctionnalite fonctionnalite)
        {
            // Disgorging and sugar melting in the cellar need the sparkling module on the central
            // site, with cuve software or the ERP module.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveDegorgement, StringComparison.OrdinalIgnoreCase)
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveFonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeModuleEffervescentsActif
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif);
            }

            // Unlisted codes are allowed.
            return true;

        }

        /// <summary>
        /// Production orders need their option on the central site, excluding Isasite; other codes
        /// in the module are allowed.
        /// </summary>
        private static bool EstFonctionnaliteAutoriseOrdreFabrication(Fonctionnalite fonctionnalite)
        {
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Stocks.OrdreFabrication, StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeOptionOrdreFabricationActive
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }

            return true;
        }

        /// <summary>
        /// Determine si une fonctionnalité est disponible ou non en fonction du module.
        /// </summary>
        /// <param name="fonctionnalite">Fonctionnalité à tester.</param>
        /// <returns>Retourne TRUE si le module est activé, FALSE sinon.</returns>
        private static bool EstFonctionnaliteAutoriseCampagneEmailing(Fonctionnalite fonctionnalite)
        {
            // Client and supplier campaigns need the emailing module on the central site,
            // excluding Isasite.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ClientsCampagneCommunication, System.StringComparison.OrdinalIgnoreCase) 
                || String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.Achats.FournisseurCampagneCommunication, System.StringComparison.OrdinalIgnoreCase))
            {
                return InfosDossierUIContext.DefaultContext.PossedeModuleCampagneEmailing
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
                       && InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Isasite;
            }

            // Unlisted codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au paramétrage connecteur.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseParametrageConnecteur(Fonctionnalite fonctionnalite)
        {
            // Connector settings need either connector module on the central site.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.ParametreConnecteur, System.StringComparison.OrdinalIgnoreCase))
            {
                return (InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient 
                        || InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport)
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }
            // Other codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités de Synchronisation avec connecteur.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutoriseSynchronisationConnecteur(Fonctionnalite fonctionnalite)
        {
            // Synchronisation via a connector uses the same condition as its settings.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.General.SynchronisationConnecteur, System.StringComparison.OrdinalIgnoreCase))
            {
                return (InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient
                        || InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport)
                       && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral;
            }

            // Other codes are allowed.
            return true;
        }

        /// <summary>
        /// Cette fonction permet de gérer le calcul des fonctionalités liées au module General CV.
        /// </summary>
        /// <param name="fonctionnalite">La fonctionalité</param>
        /// <returns>Le droit de la fonctionalité.</returns>
        private static bool EstFonctionnaliteAutorisePourGeneralCV(Fonctionnalite fonctionnalite)
        {            
            // Filling movements are refused while the contributors option is active, and otherwise
            // need cuve software or ERP; no site is required.
            if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveMouvementRemplissage, System.StringComparison.OrdinalIgnoreCase))
            {
                return !InfosDossierUIContext.DefaultContext.PossedeOptionApporteursActive
                       && (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif);
            }
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.AccueilSynchronisationERP, System.StringComparison.OrdinalIgnoreCase))
            {
                // ERP synchronisation follows the ERP module alone.
                return InfosDossierUIContext.DefaultContext.PossedeModuleERPActif;
            }            
            else if (String.Equals(fonctionnalite.Code, IdentifiantsFonctionnalites.GeneralCV.OptionAccesChatCV, System.StringComparison.OrdinalIgnoreCase))
            {
                // CV chat is French only and limited to folders maintained by Lanlavik.
                return InfosAppliUIContext.DefaultContext.EstAppliFrance
                       && InfosDossierUIContext.DefaultContext.EstTiersMainteneurLanlavik;
            }
            else
            {
                // Unlike most rule methods, unlisted codes here are not allowed by default. They
                // need the central site and cuve software or ERP. Example: a non-cuve application
                // without ERP is refused every other Cuverie code.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif);
            }                                            
        }
        #endregion
    }
}
