/*
 * Builds the pieces of requests sent to the ChorusPro web service and turns its errors into
 * business results. It supplies the JSON content type, the two authentication headers, endpoint
 * URLs made by appending fixed suffixes to a configured base URL, and the bodies for a SIRET
 * lookup and a Factur-X flow deposit. The methods share no state; callers combine their outputs
 * into one HTTP request.
 */
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.GestionCom;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    public static class ChorusProWebServiceRules
    {
        private const string _requeteChorusProDeclarationContentType = "application/json;charset=utf-8";

        private const string _finUrlRechercherSiret = "structures/v1/rechercher";
        private const string _finUrlDeposerFlux = "factures/v1/deposer/flux";
        private const string _syntaxeFluxDeposerFactureX = "IN_DP_E2_CII_FACTURX";


        /// <summary>
        /// A null error returns an empty result with no errors. A 500 status maps to a fixed
        /// internal-server message; any other status passes the service's label into the generic
        /// message.
        /// </summary>
        public static BusinessResult TraiterErreursChorusPro(ChorusProErreur erreur)
        {
            BusinessResult retour = new BusinessResult();
            if (erreur != null)
            {
                Trace.WriteLine("ChorusPro - " + erreur.CodeRetour + " - " + erreur.Libelle, TraceLevel.Error);
                if (erreur.CodeRetour == System.Net.HttpStatusCode.InternalServerError)
                {
                    retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurInterneServeur);
                }
                else
                {
                    retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService, erreur.Libelle);
                }
            }

            return retour;
        }

        public static string DonnerContentTypeRequeteChorusPro()
        {
            return _requeteChorusProDeclarationContentType;
        }

        public static ChorusProStructure GenererRequeteVerifierSiretChorusPro(string siret)
        {
            return new ChorusProStructure()
            {
                Structure = new ChorusProContenuStructure()
                {
                    TypeIdentifiantStructure = "SIRET",
                    IdentifiantStructure = siret
                }
            };
        }

        /// <summary>
        /// The token is required, but login and password are not checked; a null one becomes empty
        /// text through concatenation.
        /// </summary>
        public static Dictionary<string, string> DonnerHeadersChorusPro(string login, string motDePasse, ChorusProToken token)
        {
            Requires.NotNull(token, "token");

            return new Dictionary<string, string>()
            {
                { "cpro-account", ConvertirLoginMdpPourHeaders( login, motDePasse )},
                { "Authorization", token.Type + " " + token.Token},
            };
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes of "login:password"; for example, login "a" with password "b"
        /// gives "YTpi".
        /// </summary>
        private static string ConvertirLoginMdpPourHeaders(string login, string motDePasse)
        {
            string loginMdp = login + ":" + motDePasse;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(loginMdp));
        }

        /// <summary>
        /// Plain concatenation inserts no separator, so the base URL must end with "/" to yield
        /// "base/structures/v1/rechercher". The URL is the format string itself, so a brace in it
        /// makes string.Format throw FormatException.
        /// </summary>
        public static string DonnerUrlRequeteRechercherSiret(string urlWebServiceChorusPro)
        {
            return string.Format(CultureInfo.InvariantCulture, urlWebServiceChorusPro + _finUrlRechercherSiret);
        }

        public static string DonnerUrlRequeteDeposerFactureX(string urlWebServiceChorusPro)
        {
            return string.Format(CultureInfo.InvariantCulture, urlWebServiceChorusPro + _finUrlDeposerFlux);
        }

        /// <summary>
        /// The pdf text is stored unchanged as the flow content, and the signature flag is always
        /// set to true.
        /// </summary>
        public static ChorusProDeposerFlux GenererRequeteDeposerFactureXChorusPro(string pdf, string nomFichier)
        {
            return new ChorusProDeposerFlux()
            {
                NomFichier = nomFichier,
                FichierFlux = pdf,
                SyntaxeFlux = _syntaxeFluxDeposerFactureX,
                AvecSignature = true
            };
        }
    }
}
