/*
 * Exposes the reference-data service: two methods pass straight through to the DonneesReferenceDAL
 * singleton, and VerifierAccise looks up an excise number on the customs SeedWs web service and
 * turns the reply into an InfoAccise. Every public method creates its own BusinessResult and hands
 * it out through the out parameter, so callers read problems there rather than from exceptions.
 * VerifierAccise attaches RemoteCertValidate to the process-wide ServicePointManager callback only
 * for the remote call, then reuses ChargerListe to put labels on the authorised product codes. A
 * null InfoAccise means nothing usable came back; the reason, when one is known, is in br.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net;
using LANLAVIK.GC.GAMMA.WebServices.commun;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.DAL;
using Lanlavik.GC.Parameters;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Implémente le contrat des services des données de références
    /// </summary>
    public class DonneesReferenceServices : ServiceBase, IDonneesReferenceServices
    {
        /// <summary>
        /// Charger la liste des données de références
        /// </summary>
        /// <param name="typeDonnee">Type de donnée à charger</param>
        /// <param name="br">Business result</param>
        /// <returns>Dictionnaire clé = désignation et value = valeur</returns>
        public Dictionary<string, string> ChargerListe(TypeDonneeReference typeDonnee, out BusinessResult br)
        {            
            // A new result per call; the DAL receives this same instance, so any violation it
            // records reaches the caller through br.
            br = new BusinessResult();
            return DonneesReferenceDAL.Instance.ChargerListe(typeDonnee, br);
        }

        /// <summary>
        /// Retourner le libellé pour une donnée de références
        /// </summary>
        /// <param name="typeDonnee">Type de donnée</param>
        /// <param name="codeDonnee">Code de la donnée</param>
        /// <param name="br">Business result</param>
        /// <returns>Libellé</returns>
        public String DonnerLibelle(TypeDonneeReference typeDonnee, String codeDonnee, out BusinessResult br)
        {
            // Same pattern as ChargerListe: a fresh result filled by the DAL, which alone decides
            // what an unknown code yields.
            br = new BusinessResult();
            return DonneesReferenceDAL.Instance.DonnerLibelle(typeDonnee, codeDonnee, br);
        }

        /// <summary>
        /// Vérifie la validité de l'accise dans la base de données de la douane
        /// </summary>
        /// <param name="NrAccise">Numéro d'accise</param>
        /// <param name="br">business result</param>
        /// <returns>Informations de l'accise correspondant au numéro fourni</returns>
        public InfoAccise VerifierAccise(string NrAccise, out BusinessResult br)
        {
            br = new BusinessResult();
            // Stays null unless the reply carries a warehouse or an authorisation, so the caller
            // reads the outcome from the null return together with br.
            InfoAccise infoAccise = null;
            getInformationResponse information = null;

            // The certificate callback is attached just before the call and detached in finally,
            // so it is removed whether the call succeeds or throws; ServicePointManager callbacks
            // are static, so while attached it is consulted for every HTTPS connection the process
            // makes.
            try
            {
                // traitement des certificats invalides
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertValidate;
                SeedWs svc = new ServiceProvider("ConfigServeurStandard", default(ConfigurationType), new ClientContextBase()).GetService<SeedWs>();
                // The request wraps the single excise number in a one-element array.
                getInformationRequest vRequete = new getInformationRequest(new string[] { NrAccise });
                information = svc.getInformation(vRequete);


            }
            catch (Exception ex)
            {
                // Any failure, whether configuration, transport or certificate rejection, only
                // records the exception message; information stays null, so the mapping below is
                // skipped and null is returned.
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, ex.Message);
            }
            finally { ServicePointManager.ServerCertificateValidationCallback -= RemoteCertValidate; }




            if (information != null)
            {
                // Either collection alone is enough to build a result. Example:
                // traderAuthorisation null and taxWarehouse an empty array still create an
                // InfoAccise holding only NrAccise, since neither inner branch runs and
                // produitsAutorises stays empty.
                if (information.root.taxWarehouse != null || information.root.traderAuthorisation != null)
                {
                    List<string> produitsAutorises = new List<string>();
                    infoAccise = new InfoAccise();
                    infoAccise.NrAccise = NrAccise;
                    // The authorisation wins when both are present, and only its first entry is
                    // read.
                    if (information.root.traderAuthorisation != null && information.root.traderAuthorisation.Any())
                    {
                        // Codes outside 1 to 4 leave TypeOperateur at its default value.
                        switch (information.root.traderAuthorisation[0].operatorTypeCode)
                        {
                            case 1:
                                infoAccise.TypeOperateur = TypeOperateur.TypeReceptionnaire;
                                break;
                            case 2:
                                infoAccise.TypeOperateur = TypeOperateur.TypeDestinataireEnregistre;
                                break;
                            case 3:
                                infoAccise.TypeOperateur = TypeOperateur.TypeExpediteurEnregistre;
                                break;
                            case 4:
                                infoAccise.TypeOperateur = TypeOperateur.TypeTraderANuage;
                                break;
                        }

                        infoAccise.NrTVA = information.root.traderAuthorisation[0].vatNumber;
                        // Dates are optional in the reply; each non-empty one goes through
                        // FormatRules.ConvertirDateDouaneVersDate and is stored as a short date
                        // string, whose format follows the current culture.
                        if (!String.IsNullOrEmpty(information.root.traderAuthorisation[0].authorisationBeginDate))
                        {
                            infoAccise.DateDebutActivite =  FormatRules.ConvertirDateDouaneVersDate(information.root.traderAuthorisation[0].authorisationBeginDate).ToShortDateString();
                        }
                        if (!String.IsNullOrEmpty(information.root.traderAuthorisation[0].authorisationEndDate))
                        {
                            infoAccise.DateFinActivite =  FormatRules.ConvertirDateDouaneVersDate(information.root.traderAuthorisation[0].authorisationEndDate).ToShortDateString();
                        }
                        infoAccise.BureauAccise = information.root.traderAuthorisation[0].referenceNumberOfExciseOffice;
                        if (information.root.traderAuthorisation[0].exciseProduct != null)
                        {
                            // The codes are only collected here; they become ProduitAccise entries
                            // after both branches, once the labels are loaded.
                            produitsAutorises = information.root.traderAuthorisation[0].exciseProduct.ToList();
                        }
                        if (information.root.traderAuthorisation[0].usingTaxWarehouse != null)
                        {
                            infoAccise.ListeEntrepots = information.root.traderAuthorisation[0].usingTaxWarehouse.ToList();
                        }

                        // Only the first address is kept, and streetNumber is stored in
                        // AdresseCompl rather than in Adresse.
                        if (information.root.traderAuthorisation[0].addresses != null && information.root.traderAuthorisation[0].addresses.Any())
                        {
                            infoAccise.Nom = information.root.traderAuthorisation[0].addresses[0].name;
                            infoAccise.Adresse = information.root.traderAuthorisation[0].addresses[0].streetName;
                            infoAccise.AdresseCompl = information.root.traderAuthorisation[0].addresses[0].streetNumber;
                            infoAccise.CodePostal = information.root.traderAuthorisation[0].addresses[0].postCode;
                            infoAccise.Ville = information.root.traderAuthorisation[0].addresses[0].city;
                            infoAccise.Pays = information.root.traderAuthorisation[0].addresses[0].countryCode;
                        }
                    }
                    else if (information.root.taxWarehouse != null && information.root.taxWarehouse.Any())
                    {
                        // A warehouse reply always yields TypeEntrepotaire and carries no VAT
                        // number or warehouse list, so NrTVA and ListeEntrepots stay unset on this
                        // path.
                        infoAccise.TypeOperateur = TypeOperateur.TypeEntrepotaire;
                        if (!String.IsNullOrEmpty(information.root.taxWarehouse[0].validityBeginDate))
                        {
                           infoAccise.DateDebutActivite = FormatRules.ConvertirDateDouaneVersDate(information.root.taxWarehouse[0].validityBeginDate).ToShortDateString();
                        }
                        if (!String.IsNullOrEmpty(information.root.taxWarehouse[0].validityEndDate))
                        {
                            infoAccise.DateFinActivite = FormatRules.ConvertirDateDouaneVersDate(information.root.taxWarehouse[0].validityEndDate).ToShortDateString();
                        }
                        infoAccise.BureauAccise = information.root.taxWarehouse[0].referenceNumberOfExciseOffice;
                        if (information.root.taxWarehouse[0].exciseProduct != null)
                        {
                            produitsAutorises = information.root.taxWarehouse[0].exciseProduct.ToList();
                        }
                        if (information.root.taxWarehouse[0].addresses != null && information.root.taxWarehouse[0].addresses.Any())
                        {
                            infoAccise.Nom = information.root.taxWarehouse[0].addresses[0].name;
                            infoAccise.Adresse = information.root.taxWarehouse[0].addresses[0].streetName;
                            infoAccise.AdresseCompl = information.root.taxWarehouse[0].addresses[0].streetNumber;
                            infoAccise.CodePostal = information.root.taxWarehouse[0].addresses[0].postCode;
                            infoAccise.Ville = information.root.taxWarehouse[0].addresses[0].city;
                            infoAccise.Pays = information.root.taxWarehouse[0].addresses[0].countryCode;
                        }
                    }

                    BusinessResult br2;
                    // Labels come from the reference list loaded through this same class; its own
                    // result br2 stays local and is not copied into br.
                    Dictionary<string, string> taxationsProduits = this.ChargerListe(TypeDonneeReference.CodeProduiAccise, out br2);
                    foreach (string prod in produitsAutorises)
                    {
                        ProduitAccise produitAccise = new ProduitAccise() { Code = prod };
                        // A code missing from the list is still added, only without Libelle, so
                        // every code from the reply appears once per occurrence.
                        if (taxationsProduits.ContainsKey(prod))
                        {
                            produitAccise.Libelle = taxationsProduits[prod];
                        }

                        infoAccise.ListeProduitsAutorises.Add(produitAccise);
                    }
                }
                else if (information.root.erreur != null)
                {
                    // The remaining branches run only when no warehouse or authorisation came
                    // back: a service error's description is passed on unchanged.
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, information.root.erreur.description);
                }
                else if (information.root.alertes != null && information.root.alertes.Any())
                {
                    // Only the first alert is looked at; type 1 is reported with the fixed
                    // GammaConst.ERREUR_DONNEES_DOUANE text instead of the service's own
                    // description.
                    if (information.root.alertes[0].type == 1)
                    {
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, GammaConst.ERREUR_DONNEES_DOUANE);
                    }
                    else
                    {
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, information.root.alertes[0].description);
                    }
                }
            }
            // A reply with no data, no error and no alerts also gives null, with no violation
            // added to br.
            return infoAccise;
        }

        /// <summary>
        /// Certificate check active while VerifierAccise has it attached; returning true accepts
        /// the server's certificate for the connection.
        /// </summary>
        static bool RemoteCertValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // For HttpWebRequest senders whose URI contains the customs SeedWS path, the
            // certificate needs no policy errors and a subject holding the customs domain in all
            // lower or all upper case; a mixed-case subject is refused.
            if (sender is HttpWebRequest && ((HttpWebRequest)sender).RequestUri.AbsoluteUri.Contains("pro.douane.gouv.fr/seedWS/SeedWS"))
            {
                if (error == System.Net.Security.SslPolicyErrors.None && (cert.Subject.Contains("douane.gouv.fr") || cert.Subject.Contains("DOUANE.GOUV.FR")))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Any other sender or URI falls back to the default rule: accepted only when there is
            // no SSL policy error.
            return error == System.Net.Security.SslPolicyErrors.None;
        }

    }
}
