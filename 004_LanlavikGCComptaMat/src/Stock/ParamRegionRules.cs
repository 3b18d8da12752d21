/*
 * Decides which gamma dispatch mode and which dematerialisation portal apply, from the regional
 * parameter codes of fiscal entries and the declarant status, and checks regional and fiscal-entry
 * settings before a dematerialised DRM. The gamma methods return a mode constant (DTI or
 * ConcertoCognac), or an empty string when the commune check finds nothing to change.
 * DonnerPortail picks one of two portal lookups by status and then adjusts the result. The
 * validation methods do not throw on a failed rule; they collect errors in a BusinessResult and
 * merge in results from helper checks and from an injected data provider. The entry/exit register
 * form is resolved through DonnerSurchargeRegistreES, which MettreAJourSelonPortail and
 * DonnerRegistreES both consult first, so a portal-specific override wins over the stored forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using ErreursCommunes = Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes;

namespace Lanlavik.GC.ComptaMat.Stock
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and the static helpers it calls.
    /// </summary>
    public static class ParamRegionRules
    {
        /// <summary>
        /// The new code must be Cognac or Personnalisee, or the result is DTI. A single entry
        /// moving to Personnalisee also gets DTI. Otherwise every other entry must already be
        /// Cognac. Example: A moves to Cognac while B is Cognac and C is Personnalisee; C fails, so
        /// the result is DTI. If B and C are both Cognac, the result is ConcertoCognac. A single
        /// entry moving to Cognac skips itself in the loop and gets ConcertoCognac.
        /// </summary>
        public static string ModificationParamEnvoiGamma(List<EntrFisc> listeEntrFisc, EntrFisc entrFiscModifie, string nouveauParamRegion)
        {
            Requires.NotNull(listeEntrFisc, "listeEntrFisc");
            Requires.NotNull(entrFiscModifie, "entrFiscModifie");
            // Comparisons are ordinal and case-insensitive, so "cognac" and "COGNAC" are treated
            // the same here and in the other checks.
            if (!string.Equals(nouveauParamRegion, ParametreCst.ParamRegionCode.Cognac, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(nouveauParamRegion, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.ModeEnvoiGamma.DTI;
            }

            if (listeEntrFisc.Count == 1 && string.Equals(nouveauParamRegion, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.ModeEnvoiGamma.DTI;
            }

            foreach (EntrFisc entrFisc in listeEntrFisc)
            {
                // The modified entry is skipped by Id because its stored ParamRegionId still holds
                // the old code, which nouveauParamRegion replaces.
                if (!GuidHelper.IsEqual(entrFisc.Id, entrFiscModifie.Id) && 
                    !string.Equals(entrFisc.ParamRegionId, ParametreCst.ParamRegionCode.Cognac, StringComparison.OrdinalIgnoreCase))
                {
                    return ParametreCst.ModeEnvoiGamma.DTI;
                }
            }

            return ParametreCst.ModeEnvoiGamma.ConcertoCognac;
        }

        /// <summary>
        /// ConcertoCognac needs at least one Cognac entry, and every entry must be Cognac or
        /// Personnalisee. Unlike ModificationParamEnvoiGamma, Personnalisee is accepted next to
        /// others. Example: {Cognac, Personnalisee} gives ConcertoCognac. {Personnalisee,
        /// Personnalisee} gives DTI at the first test. An empty list also gives DTI, because Exists
        /// is false.
        /// </summary>
        public static string ModificationParamEnvoiGammaSuiteAjoutEntrFisc(List<EntrFisc> listeEntrFisc)
        {
            Requires.NotNull(listeEntrFisc, "listeEntrFisc");
            if (listeEntrFisc.Exists((c => string.Equals(c.ParamRegionId, ParametreCst.ParamRegionCode.Cognac, StringComparison.OrdinalIgnoreCase))) == false)
            {
                return ParametreCst.ModeEnvoiGamma.DTI;
            }
            foreach (EntrFisc entrFisc in listeEntrFisc)
            {
                if (!string.Equals(entrFisc.ParamRegionId, ParametreCst.ParamRegionCode.Cognac, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(entrFisc.ParamRegionId, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase))
                {
                    return ParametreCst.ModeEnvoiGamma.DTI;
                }
            }
            return ParametreCst.ModeEnvoiGamma.ConcertoCognac;
        }
        /// <summary>
        /// Returns DTI or an empty string. A null or empty listeEntrFisc, or no entry coded
        /// Personnalisee, Negociant or NegociantAvecChapta, gives the empty string from retour.
        /// Otherwise the communes are sorted into two department groups. DTI results when they fall
        /// into both groups or into neither; an empty listeCommune falls under neither. Example:
        /// communes in CHARENTE and GERS give DTI, while communes only in CHARENTE give "".
        /// </summary>
        public static string ModificationParamEnvoiGammaSuiteAjoutCommuneProd(List<CommuneProduction> listeCommune, List<EntrFisc> listeEntrFisc)
        {
            Requires.NotNull(listeCommune, "listeCommune");
            string retour = "";
            if (listeEntrFisc != null && listeEntrFisc.Count > 0)
            {
                if ((listeEntrFisc.Exists(c => c.ParamRegionId.Equals(ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase) 
                                                || c.ParamRegionId.Equals(ParametreCst.ParamRegionCode.Negociant, StringComparison.OrdinalIgnoreCase)
                                                || c.ParamRegionId.Equals(ParametreCst.ParamRegionCode.NegociantAvecChapta, StringComparison.OrdinalIgnoreCase))))
                {
                    // Departments counted under ajoutCommuneCognac: CHARENTE and
                    // CHARENTE_MARITIME, compared case-insensitively with each commune's
                    // Departement.
                    bool ajoutCommuneCognac = listeCommune.Exists(c => String.Equals(c.Departement, ParametreCst.Departement.CHARENTE, StringComparison.OrdinalIgnoreCase) ||
                                                                               String.Equals(c.Departement, ParametreCst.Departement.CHARENTE_MARITIME, StringComparison.OrdinalIgnoreCase));

                    // Departments counted under ajoutCommuneArmagnac: GERS, LANDES and
                    // LOT_ET_GARONNE.
                    bool ajoutCommuneArmagnac = listeCommune.Exists(c => String.Equals(c.Departement, ParametreCst.Departement.GERS, StringComparison.OrdinalIgnoreCase) ||
                                                                               String.Equals(c.Departement, ParametreCst.Departement.LANDES, StringComparison.OrdinalIgnoreCase) ||
                                                                               String.Equals(c.Departement, ParametreCst.Departement.LOT_ET_GARONNE, StringComparison.OrdinalIgnoreCase));
                    // On vérifie si les nouvelle commune  sont pas mixte
                    if ((ajoutCommuneArmagnac && ajoutCommuneCognac) || (!ajoutCommuneArmagnac && !ajoutCommuneCognac))
                    {
                        return ParametreCst.ModeEnvoiGamma.DTI;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Détermine le portail de dématérialisation en fonction des paramètres.
        /// </summary>
        /// <param name="codeRegion">Code de la région</param>
        /// <param name="statutDeclarant">Statut du déclarant</param>
        /// <returns></returns>
        public static ParametreCst.TypeDRMPortailDemat DonnerPortail(string codeRegion, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Any status not handled by the switch keeps None.
            var idPortail = ParametreCst.TypeDRMPortailDemat.None;
            switch (statutDeclarant)
            {
                // Vinificateur and RecoltantCooperateur share the same region lookup and differ
                // only in the Ivitis adjustment below.
                case ParametreCst.StatutDeclarantEnum.Vinificateur:
                case ParametreCst.StatutDeclarantEnum.RecoltantCooperateur:
                    {
                        idPortail = DonnerPortailRecoltantNegociantVinificateur(codeRegion);

                        break;
                    }
                case ParametreCst.StatutDeclarantEnum.RecoltantNegociant:
                    {
                        idPortail = DonnerPortailRecoltantNegociant(codeRegion);

                        break;
                    }
            }

            // Ivitis can only come from the enum fallback in
            // DonnerPortailRecoltantNegociantVinificateur, because the RecoltantNegociant lookup
            // yields only Idtd64 or Dida. A RecoltantCooperateur that lands on Ivitis is sent to
            // Idtd64 instead, while a Vinificateur keeps Ivitis.
            if (idPortail == ParametreCst.TypeDRMPortailDemat.Ivitis)
            {
                if (statutDeclarant == ParametreCst.StatutDeclarantEnum.RecoltantCooperateur)
                {
                    idPortail = ParametreCst.TypeDRMPortailDemat.Idtd64;
                }

            }
            return idPortail;
        }

        /// <summary>
        /// Idtd64 is the default, and only the Bourgogne code changes it to Dida.
        /// </summary>
        public static ParametreCst.TypeDRMPortailDemat DonnerPortailRecoltantNegociant(string codeRegion)
        {
            var idPortail = ParametreCst.TypeDRMPortailDemat.Idtd64;
            if (StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Bourgogne, codeRegion))
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Dida;
            }

            return idPortail;
        }

        /// <summary>
        /// The named region pairs are tested in order and each maps to a fixed portal. Any other
        /// code is handed to GetValueOfEnum to give the portal. That fallback is the only branch
        /// here that can return a portal outside the five named ones, so what an unmatched code
        /// yields depends on that helper.
        /// </summary>
        public static ParametreCst.TypeDRMPortailDemat DonnerPortailRecoltantNegociantVinificateur(string codeRegion)
        {
            ParametreCst.TypeDRMPortailDemat idPortail;

            if (StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Negociant, codeRegion)
                || StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.NegociantAvecChapta, codeRegion))
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Idtd64;
            }
            else if (StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.ValleeDuRhone, codeRegion)
                     || StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Provence, codeRegion))
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Copav;
            }
            else if (StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Languedoc, codeRegion)
                     || StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Roussillon, codeRegion))
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Declarvins;
            }
            else if (StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.SudOuestEtArmagnac, codeRegion)
                     || StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Cahors, codeRegion))
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Edilib;
            }
            else if(StringHelperGc.CompareChainesSansCasseSensitive(ParametreCst.ParamRegionCode.Autre, codeRegion)) 
            {
                idPortail = ParametreCst.TypeDRMPortailDemat.Copilote_IFV;
            }            
            else
            {
                idPortail = codeRegion.GetValueOfEnum<ParametreCst.TypeDRMPortailDemat>();
            }

            return idPortail;
        }

        /// <summary>
        /// Vérifie les données obligatoires de paramGénéraux Régionaux
        /// </summary>
        /// <param name="vinsAlcs"></param>
        /// <param name="portail"></param>
        /// <param name="entrFisc"></param>
        /// <param name="dateDebutMoisDeclaration"></param>
        /// <param name="estPremiereDRMDemat"></param>
        /// <param name="estConcerneControleEntrFisc">Pas de contrôle entr fisc pour la copie des paramètres régionaux lors d'une nouvelle DRM</param>
        /// <returns></returns>
        public static BusinessResult ControlerDonneesObligatoiresDematDRM(IEnumerable<VinAlc> vinsAlcs, ParametreCst.TypeDRMPortailDemat portail, EntrFisc entrFisc, DateTime dateDebutMoisDeclaration, bool estPremiereDRMDemat, bool estConcerneControleEntrFisc)
        {
            Requires.NotNull(vinsAlcs, "vinsAlcs");

            BusinessResult result = new BusinessResult();

            foreach (var vinAlc in vinsAlcs)
            {
                // Only wines and alcohols whose end-of-use date has not passed, for this entry at
                // the start of the declaration month, must have a fiscal label. The loop breaks
                // after the first blank label, so at most one such error is added, however many
                // are missing.
                if (string.IsNullOrWhiteSpace(vinAlc.DematLibelleFiscal) && !DRMRules.EstDtFinUtilisationDepassee(dateDebutMoisDeclaration, vinAlc.ListeVinAlcEntrFisc, entrFisc.Id))
                {
                    result.AddError<string>(() => vinAlc.DematLibelleFiscal, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.LibelleFiscalObligatoire);
                    break;
                }
            }

            // The portal-specific check gets the same "still in use" filter as the loop above.
            // ToList makes a list so that FindAll can be used on the enumerable.
            result.Merge(DematerialisationRules.ControlerListeVinAlcPourPourSpecificitePortail(portail, entrFisc.StatutDeclarant, vinsAlcs.ToList().FindAll(va => !DRMRules.EstDtFinUtilisationDepassee(dateDebutMoisDeclaration, va.ListeVinAlcEntrFisc, entrFisc.Id)), estPremiereDRMDemat));

            // When this flag is false, the inter-professional number and excise number checks are
            // skipped, though the checks above still run.
            if (estConcerneControleEntrFisc)
            {
                // The inter-professional number is required only for portals that
                // EstPortailActualys recognises.
                if (DematerialisationRules.EstPortailActualys(portail)
                    && string.IsNullOrWhiteSpace(entrFisc.NrIdentInterProf))
                {

                    result.AddError<string>(() => entrFisc.NrIdentInterProf, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.NrIdInterProfObligatoire);

                }
                // The excise number is trimmed before the pattern is matched, so surrounding
                // spaces do not fail it. A blank value is reported without trying the match, which
                // keeps Trim off a null.
                var regexAccise = new Regex(CommonCst.ExpressionsRegulieres.RegexVerificationNumeroAccise);

                if (string.IsNullOrWhiteSpace(entrFisc.NrAccise)
                    || !regexAccise.IsMatch(entrFisc.NrAccise.Trim()))
                {
                    result.AddError<string>(() => entrFisc.NrAccise, BusinessErrorKindsComptaMat.ParamRegion.NumeroAcciseInvalide, BusinessErrorResComptaMat.ParamRegion.NumeroAcciseInvalide);
                }
            }
            return result;
        }

        public static BusinessResult ControlerParametresRegion(bool? estDematDRM, ParamRegion paramRegion)
        {
            Requires.NotNull(paramRegion, "paramRegion");

            var result = new BusinessResult();

            // The error needs estDematDRM to be explicitly false, so null skips the check. It is
            // raised only when both the declarant exemption form and the customs form are blank;
            // one of them is enough.
            if (estDematDRM != null && estDematDRM == false
                && string.IsNullOrWhiteSpace(paramRegion.ParamRegionDetails.FormExempDeclarant)
                && string.IsNullOrWhiteSpace(paramRegion.ParamRegionDetails.FormDouane))
            {
                result.AddError(BusinessErrorKindsComptaMat.ParamRegion.FormDeclObligatoire,
                    BusinessErrorRes.SaisieParametrageRegional.FormDeclDouaneObligatoire);
            }
            return result;
        }

        /// <summary>
        /// Does nothing unless paramEntrFisc.EstDematDRM is set. A missing portal does not stop the
        /// later checks, so several errors can be returned together, and the Helix and web-service
        /// checks still run against None.
        /// </summary>
        public static BusinessResult ControlerParametresRegionaux(ParamEntrFisc paramEntrFisc, bool estDematDRMInitial, EntrFisc entrFisc, IParamRegionRulesDataProvider paramRegionRulesDataProvider)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(paramRegionRulesDataProvider, "paramRegionRulesDataProvider");

            var result = new BusinessResult();

            // Si estDematDRM du paramEntrFisc est à true
            if (paramEntrFisc.EstDematDRM)
            {
                // Si le portail est inconnu,
                if (paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.None)
                {
                    // erreur msgPortailObligatoire.
                    result.AddError<ParametreCst.TypeDRMPortailDemat>(() => paramEntrFisc.PortailDematDRM, BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire, BusinessErrorRes.SaisieParametrageRegional.PortailObligatoire);
                }

                // Activation and CVI checks run only when dematerialisation was off before, that
                // is when it is being switched on. Settings that were already active are not
                // checked again.
                if (estDematDRMInitial == false)
                {
                    // Controle ActivationDRMDemat !!!
                    result.Merge(paramRegionRulesDataProvider.ControlerActivationDRMDematerialisation(entrFisc));

                    // Si le libellé de l’axe d’adhésion du portail est « VISIO-VIN » ou « Copilote IFV »
                    if (paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.VisioVin
                        || paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Copilote_IFV)
                    {
                        // The CVI number is trimmed before the pattern is matched. A blank value
                        // fails without Trim being called.
                        var regexCVI = new Regex(CommonCst.ExpressionsRegulieres.RegexVerificationNumeroCVI);

                        if (string.IsNullOrWhiteSpace(entrFisc.NrCVI)
                            || !regexCVI.IsMatch(entrFisc.NrCVI.Trim()))
                        {
                            // Erreur NumeroCVIInvalide()
                            result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.NumeroCVIInvalide,
                                            BusinessErrorResComptaMat.DRMDematerialisee.NumeroCVIInvalide);
                        }
                    }
                }

                // ControlerParametresRegionauxSiPortailHelix => Si DRMDematNom null, DRMDematPrenom null, DRMDematMail null
                result.Merge(ControlerParametresRegionauxSiPortailHelix(paramEntrFisc));

                // ControlerParametresRegionauxSiPortailEnWebService (Copilote IFV & VisioVin) (on pourrait rajouter Copav et Ivit) => Si DRMDematLogin null, DRMDematPassword null
                result.Merge(ControlerParametresRegionauxSiPortailEnWebService(paramEntrFisc));

            }

            return result;
        }

        /// <summary>
        /// Whether login and password are needed is decided by EstPortailParametreWebService from
        /// the whole paramEntrFisc, not only the portal. Each missing value adds its own error, so
        /// there can be up to two.
        /// </summary>
        private static BusinessResult ControlerParametresRegionauxSiPortailEnWebService(ParamEntrFisc paramEntrFisc)
        {
            var result = new BusinessResult();

            if (DematerialisationRules.EstPortailParametreWebService(paramEntrFisc))
            {
                // DRMDematLogin 
                if (paramEntrFisc.DRMDematLogin.IsNullOrEmptyWithTrim())
                {
                    result.AddError(() => paramEntrFisc.DRMDematLogin, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.LoginObligatoire);
                }

                // DRMDematPassword 
                if (paramEntrFisc.DRMDematPassword.IsNullOrEmptyWithTrim())
                {
                    result.AddError(() => paramEntrFisc.DRMDematPassword, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.MdpObligatoire);
                }

            }

            return result;
        }

        /// <summary>
        /// Applies only to portals that EstPortailHelix recognises. Name, first name and mail are
        /// checked one by one, so there can be up to three separate errors.
        /// </summary>
        private static BusinessResult ControlerParametresRegionauxSiPortailHelix(ParamEntrFisc paramEntrFisc)
        {
            var result = new BusinessResult();

            if (DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
            {
                // DRMDematNom
                if (paramEntrFisc.DRMDematNom.IsNullOrEmptyWithTrim())
                {
                    result.AddError(() => paramEntrFisc.DRMDematNom, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.NomObligatoire);
                }

                // DRMDematPrenom 
                if (paramEntrFisc.DRMDematPrenom.IsNullOrEmptyWithTrim())
                {
                    result.AddError(() => paramEntrFisc.DRMDematPrenom, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.PrenomObligatoire);
                }

                // DRMDematMail
                if (paramEntrFisc.DRMDematMail.IsNullOrEmptyWithTrim())
                {
                    result.AddError(() => paramEntrFisc.DRMDematMail, ErreursCommunes.DonneeObligatoire, BusinessErrorRes.SaisieControlesParamGenerauxRegionaux.MailObligatoire);
                }
            }

            return result;
        }

        /// <summary>
        /// Both conditions must hold: the French-software flag and a region of Beaujolais or
        /// Personnalisee, compared case-insensitively. A null paramRegionId does not compare equal
        /// to either constant, so it returns false.
        /// </summary>
        public static bool EstParamRegionCompatibleEDIBeaujolais(string paramRegionId, bool estLogicielFrance)
        {


            return estLogicielFrance && (string.Compare(paramRegionId, ParametreCst.ParamRegionCode.Beaujolais, StringComparison.OrdinalIgnoreCase) == 0
                                      || string.Compare(paramRegionId, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// MettreAJourSelonPortail
        /// </summary>
        /// <param name="paramRegion"></param>
        /// <param name="typeDRMPortailDematId"></param>
        public static void MettreAJourSelonPortail(ParamRegion paramRegion, ParametreCst.TypeDRMPortailDemat typeDRMPortailDematId)
        {
            Requires.NotNull(paramRegion, "paramRegion");

            // Only regions flagged EstParamRegionLanlavik get an override. When none applies, the
            // existing form stays unchanged instead of being cleared.
            if (paramRegion.EstParamRegionLanlavik)
            {
                var formRegistreES = DonnerSurchargeRegistreES(paramRegion, typeDRMPortailDematId);

                if (formRegistreES != null)
                {
                    // Only FormRegistreES is overwritten. FormRegistreESDemat is left unchanged.
                    paramRegion.ParamRegionDetails.FormRegistreES = formRegistreES;
                }
            }
        }

        /// <summary>
        /// Reads the form without changing paramRegion, unlike MettreAJourSelonPortail. Outside
        /// dematerialisation, any portal override is ignored. Example: a flagged region on Idtd64
        /// with EstDematDRM set returns CodeFormRegistreESLibelleCiel, whatever forms are stored.
        /// </summary>
        public static string DonnerRegistreES(ParamRegion paramRegion, ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(paramRegion, "paramRegion");
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");

            if (paramEntrFisc.EstDematDRM)
            {
                // Cas demat
                // Récupère la surcharge en fonction du portail, sinon FormRegistreESDemat, sinon FormRegistreES
                var formRegistreES = DonnerSurchargeRegistreES(paramRegion, paramEntrFisc.PortailDematDRM);

                if (formRegistreES != null)
                {
                    return formRegistreES;
                }

                formRegistreES = paramRegion.ParamRegionDetails.FormRegistreESDemat;

                // The demat-specific form falls back to the general FormRegistreES only when it is
                // null or empty.
                if (formRegistreES.IsNullOrEmpty())
                {
                    formRegistreES = paramRegion.ParamRegionDetails.FormRegistreES;
                }

                return formRegistreES;
            }
            else
            {
                // Cas hors demat => FormRegistreES
                return paramRegion.ParamRegionDetails.FormRegistreES;
            }            
        }

        /// <summary>
        /// Null means no override applies. Today only the Idtd64 portal on a region flagged
        /// EstParamRegionLanlavik yields one.
        /// </summary>
        internal static string DonnerSurchargeRegistreES(ParamRegion paramRegion, ParametreCst.TypeDRMPortailDemat typeDRMPortailDematId)
        {
            Requires.NotNull(paramRegion, "paramRegion");

            // Both conditions are needed. Any other portal, such as Dida, or an unflagged region,
            // returns null, and callers then keep or look up the stored forms.
            if (paramRegion.EstParamRegionLanlavik
                && typeDRMPortailDematId == ParametreCst.TypeDRMPortailDemat.Idtd64)
            {
                return CommonCst.CodeForm.CodeFormRegistreESLibelleCiel;
            }

            return null;
        }
    }
}
