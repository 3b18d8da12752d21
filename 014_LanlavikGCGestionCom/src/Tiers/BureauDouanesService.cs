/*
 * Manages customs offices: loading them with their phone numbers and emails, saving or deleting an
 * office together with its address and coordinates, generating a code from its name, and
 * duplicating a list into the current base. Each method gathers outcomes in one BusinessResult,
 * merging each step and returning at the first failure. Write methods open a GCDataAccessSession
 * on that result and call Complete only when everything succeeded. SauverBureauDouanes decides
 * between insert and update by looking the office up by id, and the duplication path reuses it
 * after discarding offices already present. The referential loads pass straight through to the
 * DAL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class BureauDouanesService : ServiceBase, IBureauDouanesService
    { 
        /// <summary>
        /// Loads the filtered offices, then fills in each one's phones and emails. The list is set
        /// on the result only on success, so a failed load returns no value.
        /// </summary>
        public BusinessResult<IEnumerable<BureauDouanes>> ChargerBureauxDouanesAvecFiltre(TiersFiltre filtre)
        {
            BusinessResult<IEnumerable<BureauDouanes>> br = new BusinessResult<IEnumerable<BureauDouanes>>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BureauDouanesService)))
            {
                BusinessResult<IEnumerable<BureauDouanes>> listesBureauxDUanes = GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerBureauxDouanesAvecFiltre(filtre);
                br.Merge(listesBureauxDUanes);
                if (!br.IsSuccess)
                {
                    return br;
                }
                foreach (BureauDouanes bureauDouane in listesBureauxDUanes.Value)
                {
                    // Failures are merged into br, but the loop still runs; once br has failed,
                    // later offices get no phones or emails added.
                    ChargerTelephoneEmailParBureauDouane(bureauDouane.Id, bureauDouane, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                    br.Value = listesBureauxDUanes.Value;
                }
            }
            return br;
        }

        public BusinessResult<IEnumerable<BureauDouanes>> ChargerBureauxDouanes()
        {
            return ChargerBureauxDouanesAvecFiltre(new TiersFiltre());
        }

        /// <summary>
        /// Loads each id separately, without a session, and stops at the first failed load. A
        /// result with a null Value (which SauverBureauDouanes treats as a missing office) is added
        /// as is, so the list can hold null entries in the order of listeId.
        /// </summary>
        public BusinessResult<IEnumerable<BureauDouanes>> ChargerListeBureauxDouanesParId(List<Guid> listeId)
        {
            BusinessResult<IEnumerable<BureauDouanes>> br = new BusinessResult<IEnumerable<BureauDouanes>>();
            List<BureauDouanes> bureauxDouanes = new List<BureauDouanes>();

            foreach (Guid bureauDouanesId in listeId)
            {
                BusinessResult<BureauDouanes> bureauDouanesWebBr = GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerBureauDouaneParId(bureauDouanesId);

                br.Merge(bureauDouanesWebBr);

                if (!br.IsSuccess)
                {
                    return br;
                }

                bureauxDouanes.Add(bureauDouanesWebBr.Value);
            }

            br.Value = bureauxDouanes;
            return br;
        }

        /// <summary>
        /// Reads all offices already present, drops from the input those that
        /// SupprimerTiersSiDejaExistant matches among them, and saves the rest with doitGenererCode
        /// false so each keeps its own code. A failed save gets an extra duplication error naming
        /// the code. The loop continues so every remaining office is attempted, and all results are
        /// merged.
        /// </summary>
        internal BusinessResult SauverListeBureauDouanesPourDuplication(List<BureauDouanes> listeBureauDouanesADupliquer)
        {
            BusinessResult resultatsSauvegarde = new BusinessResult();

            BusinessResult<IEnumerable<BureauDouanes>> brCollections = ChargerBureauxDouanes();
            resultatsSauvegarde.Merge(brCollections);
            if (!resultatsSauvegarde.IsSuccess)
            {
                return resultatsSauvegarde;
            }
            List<BureauDouanes> collectionsBureauxDeDouanesDestination = brCollections.Value.ToList();

            BusinessResult brConfig;

            // brConfig reports what the filtering found; it is merged without stopping the
            // duplication.
            List<BureauDouanes> listeBureauxDouanesAEnregistrer = DuplicationParametragesRules.SupprimerTiersSiDejaExistant(listeBureauDouanesADupliquer, collectionsBureauxDeDouanesDestination, out brConfig);
            resultatsSauvegarde.Merge(brConfig);

            foreach (BureauDouanes bureauDouanes in listeBureauxDouanesAEnregistrer)
            {
                BusinessResult resultatDupliquerBureauDouanes = SauverBureauDouanes(bureauDouanes, false);

                if (!resultatDupliquerBureauDouanes.IsSuccess)
                {
                    resultatDupliquerBureauDouanes.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        new object[] { bureauDouanes.Code });
                }

                resultatsSauvegarde.Merge(resultatDupliquerBureauDouanes);
            }

            return resultatsSauvegarde;
        }

        /// <summary>
        /// Appends to the office's existing Telephones and Emails lists. Each append depends on the
        /// shared br, so an error from an earlier step also blocks these appends.
        /// </summary>
        private static void ChargerTelephoneEmailParBureauDouane(Guid idBureauDouane, BureauDouanes bureauDouane, BusinessResult br)
        {
            BusinessResult<List<Common.Telephone>> numeroTelephones = GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerNumerosTelephonesParBureauDouaneId(idBureauDouane);
            br.Merge(numeroTelephones);

            if (br.IsSuccess)
            {
                bureauDouane.Telephones.AddRange(numeroTelephones.Value);
            }

            BusinessResult<List<Common.Email>> emails = GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerEmailsParBureauDouanesId(idBureauDouane);
            br.Merge(emails);

            if (br.IsSuccess)
            {
                bureauDouane.Emails.AddRange(emails.Value);
            }
        }

        /// <summary>
        /// Saves in dependency order inside one session: address, coordinates, the office itself,
        /// then its phones and emails. br.Value carries the generated code only when a new office
        /// got one; on update, or with doitGenererCode false, it stays unset.
        /// </summary>
        public BusinessResult<string> SauverBureauDouanes(BureauDouanes bureauDouanes, bool doitGenererCode)
        {
            BusinessResult<string> br = new BusinessResult<string>();
            CFGIP.General.Tiers.CoordonneesService coordonneesService = new CFGIP.General.Tiers.CoordonneesService();
            AdresseService adresseService = new AdresseService();

            // A null Value means no office with this id exists, which selects the insert path
            // below.
            BusinessResult<BureauDouanes> bureauDouanesWebBr = GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerBureauDouaneParId(bureauDouanes.Id);


            br.Merge(bureauDouanesWebBr);
            if (!br.IsSuccess)
            {
                return br;
            }

            bool isInsert = bureauDouanesWebBr.Value == null;


            // Code generation runs before the session opens and only for a new office; an existing
            // office keeps its code even when doitGenererCode is true.
            if (isInsert && doitGenererCode)
            {
                BusinessResult<string> resultatDernierCode = GenererCodeBureauDouane(bureauDouanes);
                br.Merge(resultatDernierCode);
                if (!br.IsSuccess)
                {
                    return br;
                }
                bureauDouanes.Code = resultatDernierCode.Value;
                br.Value = resultatDernierCode.Value;
            }

            using (var session = new GCDataAccessSession(br, typeof(BureauDouanesService)))
            {
                var adresseBr = new BusinessResult();

                if (isInsert)
                {
                    // Address and coordinates use the session's connection, and their outcomes are
                    // merged before the office row is written.
                    adresseService.AjouteAdresse(bureauDouanes.Adresse, session.Connection, adresseBr);
                    br.Merge(adresseBr);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    BusinessResult coordonneesBr = coordonneesService.AjouterCoordonnee(bureauDouanes.Coordonnees, session.Connection);
                    br.Merge(coordonneesBr);
                }
                else
                {
                    adresseService.ModifieAdresse(bureauDouanes.Adresse, session.Connection, adresseBr);
                    br.Merge(adresseBr);

                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    BusinessResult coordonneesBr = coordonneesService.ModifierCoordonnee(bureauDouanes.Coordonnees, session.Connection);
                    br.Merge(coordonneesBr);
                }
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Sauvegarde du bureau de douanes
                BusinessResult bureauDouanesBr = GestionCom.Tiers.DAL.BureauDouanesDAL.SauverBureauDouane(bureauDouanes);
                br.Merge(bureauDouanesBr);

                if (!br.IsSuccess)
                {
                    return br;
                }

                // Sauvegarde des telepnones
                BusinessResult telephonesBr = Common.CoordonneesService.SauverTelephonesParCoordonneesId(bureauDouanes.Telephones, bureauDouanes.Coordonnees.Id);
                // Phones, and then emails, are linked through Coordonnees.Id, which is why they
                // are saved after the coordinates.
                br.Merge(telephonesBr);

                if (!br.IsSuccess)
                {
                    return br;
                }

                // Sauvegarde des emails
                BusinessResult emailsBr = Common.CoordonneesService.SauverEmailsParCoordonneesId(bureauDouanes.Emails, bureauDouanes.Coordonnees.Id);
                br.Merge(emailsBr);

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Builds a code from the office name. The name is cleaned against the allowed characters,
        /// cut to at most CODE_INTERNE_BUREAU_DOUANES_TAILLE characters and upper-cased with the
        /// current culture. Existing codes starting with that prefix are then read. If the prefix
        /// itself is among them, TiersService.ObtenirCodeAvecCompteur derives a counter-based code
        /// from that set within the same size limit; otherwise the prefix is used unchanged.
        /// </summary>
        public static BusinessResult<string> GenererCodeBureauDouane(BureauDouanes bureauDouanes)
        {
            BusinessResult<string> br = new BusinessResult<string>();
            string codeNettoye = StringHelperGc.NettoyerChaineSelonMotsEtCaracteresAutorisesInsensibleDiacritiques(bureauDouanes.Nom, null, CommonCst.CARACTERES_AUTORISES_CODE_METIER, false, true, true);
            // Math.Min keeps Substring in range when the cleaned name is shorter than the limit,
            // in which case the whole name is kept; an empty cleaned name gives an empty prefix.
            string prefixeCode = codeNettoye.Substring(0, Math.Min(CommonCst.TailleDonnees.CODE_INTERNE_BUREAU_DOUANES_TAILLE, codeNettoye.Length));
            prefixeCode = prefixeCode.ToUpper(CultureInfo.CurrentCulture);

            BusinessResult<HashSet<string>> relevesCodesDebutantPar = GestionCom.Tiers.DAL.BureauDouanesDAL.DonnerCodesDebutantPar(prefixeCode);
            br.Merge(relevesCodesDebutantPar);
            if (!br.IsSuccess)
            {
                return br;
            }

            // Only an exact match forces the counter; codes that merely start with the prefix do
            // not. For example, if the only existing code is ABCD1, a prefix ABCD is returned as
            // is.
            if (relevesCodesDebutantPar.Value.Contains(prefixeCode))
            {
                TiersService tiersService = new TiersService();
                BusinessResult<string> codeFinalBr = tiersService.ObtenirCodeAvecCompteur(prefixeCode, relevesCodesDebutantPar.Value, CommonCst.TailleDonnees.CODE_INTERNE_BUREAU_DOUANES_TAILLE);
                br.Merge(codeFinalBr);
                if (!br.IsSuccess)
                {
                    return br;
                }
                prefixeCode = codeFinalBr.Value;
            }

            br.Value = prefixeCode;

            return br;
        }

        /// <summary>
        /// Deletes the office, then its phones and emails, then its coordinates, then its address,
        /// stopping at the first failure. Callers supply the address and coordinates ids because
        /// they are not read from the office here.
        /// </summary>
        public BusinessResult SupprimerBureauDouanes(Guid bureauDouanesId, Guid adresseId, Guid coordonneesId)
        {
            BusinessResult br = new BusinessResult();
            AdresseService adresseService = new AdresseService();
            CFGIP.General.Tiers.CoordonneesService coordonneesService = new CFGIP.General.Tiers.CoordonneesService();
            using (var session = new GCDataAccessSession(br, typeof(BureauDouanesService)))
            {
                BusinessResult bureauDouaneBr = DAL.BureauDouanesDAL.SupprimerBureauDouanes(bureauDouanesId);
                br.Merge(bureauDouaneBr);
                if (!br.IsSuccess)
                {
                    return br;
                }
                BusinessResult telephoneBr = Common.CoordonneesService.SupprimerTelphonesParCoordonneesId(coordonneesId);
                br.Merge(telephoneBr);
                if (!br.IsSuccess)
                {
                    return br;
                }

                BusinessResult emailBr = Common.CoordonneesService.SupprimerEmailsParCoordonneesId(coordonneesId);
                br.Merge(emailBr);
                if (!br.IsSuccess)
                {
                    return br;
                }
                BusinessResult corrdonneesBr = coordonneesService.SupprimerCoordonnee(coordonneesId, session.Connection);
                br.Merge(corrdonneesBr);

                if (!br.IsSuccess)
                {
                    return br;
                }

                List<Guid> listeIdAdresse = new List<Guid>();
                listeIdAdresse.Add(adresseId);
                var adresseBr = new BusinessResult();
                adresseService.SupprimeAdresse(listeIdAdresse, session.Connection, adresseBr);
                br.Merge(adresseBr);

                if (!br.IsSuccess)
                {
                    return br;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Referential lookups go straight to the DAL, with no session and no phone or email
        /// loading.
        /// </summary>
        public BusinessResult<IEnumerable<BureauDouanesReferentiel>> ChargerBureauxDouanesReferentiel()
        {
            return GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerBureauxDouanesReferentiel();
        }

        public BusinessResult<BureauDouanesReferentiel> ChargerBureauDouanesReferentielParCode(string code)
        {
            return GestionCom.Tiers.DAL.BureauDouanesDAL.ChargerBureauDouaneReferentielParCode(code);
        }
    }
}
