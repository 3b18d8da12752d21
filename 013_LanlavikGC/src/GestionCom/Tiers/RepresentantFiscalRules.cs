/*
 * Rules for fiscal representatives. Initialisation builds the entity on top of the generic tiers
 * setup and a new enterprise, and the two share one id. The excise-number check validates the
 * format first and only then tests the internet connection. The two deletion helpers work on the
 * same BusinessResult. Document-ownership and foreign-key violations are read into a message first
 * and then removed, so the message must be built before the removal.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Data;
    using Lanlavik.Gamma.Common;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Internal;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Gamma;
    using Lanlavik.GC.GestionCom.Internal;
    using Lanlavik.GC.GestionCom;

    using Lanlavik.Net;

    using ResxCommon = Lanlavik.GC.Common.BusinessErrorResCommon;

    /// <summary>
    /// Classe contenant les règles liées aux représentants fiscaux.
    /// </summary>
    public static class RepresentantFiscalRules
    {
        /// <summary>
        /// Initialise le représentant fiscal passé en paramètre.
        /// </summary>
        /// <param name="representantFiscalAInitialiser">Représentant fiscal à initialiser.</param>
        public static void Initialiser(RepresentantFiscal representantFiscalAInitialiser)
        {
            TiersRules.Initialiser(representantFiscalAInitialiser);
            representantFiscalAInitialiser.GestionRolesTiers.EstRepresentantFiscal = true;
            representantFiscalAInitialiser.Entreprise = new Entreprise();
            Lanlavik.GC.Common.Tiers.EntrepriseRules.Initialiser(representantFiscalAInitialiser.Entreprise);
            // This copies whatever id the enterprise holds once its initialiser has run, so the
            // representative and its enterprise share one identifier. Moving it above the
            // initialiser call would copy the id too early.
            representantFiscalAInitialiser.Id = representantFiscalAInitialiser.Entreprise.Id;
            // A fiscal representative is always described by a company name, whatever the
            // enterprise initialiser chose.
            representantFiscalAInitialiser.Entreprise.Description.TypeEntreprise = TypeDenomination.RaisonSociale;
        }

        /// <summary>
        /// Vérifie le format du numéro d'accises d'un représentant fiscal.
        /// </summary>
        /// <param name="representantFiscal">Représentant fiscal à vérifier.</param>
        /// <returns>Message(s) d'information(s) d'erreur(s) le cas échéant.</returns>
        public static BusinessResult VerifierNumeroAcciseRepresentantFiscal(RepresentantFiscal representantFiscal)
        {
            BusinessResult bresult = new BusinessResult();
            // A malformed number yields only the format error. The connection test below runs only
            // for a well-formed number, and its failure is attached to the same NrAccise property.
            if (!Lanlavik.GC.Common.Tiers.EntrepriseRules.VerifierFormatNumeroAccise(representantFiscal.NrAccise))
            {
                Expression<Func<string>> property = () => representantFiscal.NrAccise;
                bresult.AddError(
                    property,
                    BusinessErrorKindsGestionCom.Tiers.TiersNumeroAcciseIncorrect,
                    BusinessErrorResGestionCom.Tiers.TiersNumeroAcciseIncorrect,
                    representantFiscal.NrAccise);
            }
            else if (!InternetConnection.CheckInternetConnection(true))
            {
                Expression<Func<string>> property = () => representantFiscal.NrAccise;
                bresult.AddError(
                    property,
                    BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme,
                    BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme);
            }

            return bresult;
        }

        /// <summary>
        /// Récupère la liste des codes de <see cref="Document"/> empêchant la suppression du <see cref="RepresentantFiscal"/>.
        /// </summary>
        /// <param name="brSuppressionAutorisee">Objet de résultat résultant de la vérification des documents.</param>
        /// <returns>Message d'erreur.</returns>
        public static string ObtenirErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            string erreur = string.Empty;

            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.RepresentantFiscal.PossedeDocument))
            {
                // Only the first document-ownership violation is turned into text, even if several
                // exist. The null check covers FirstOrDefault finding none.
                BusinessViolation violation = brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsGestionCom.RepresentantFiscal.PossedeDocument);
                if (violation != null)
                {
                    erreur += violation.Message + Environment.NewLine;
                }
            }

            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                // Unlike the document case, every foreign-key violation contributes its own line.
                foreach (var violation in brSuppressionAutorisee.Violations.Where(v => v.ErrorKind == BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
                {
                    erreur += violation.Message + Environment.NewLine;
                }
            }

            // The hint about making the tiers unusable is added only when at least one message was
            // collected. For example, one document violation and two foreign-key violations give
            // three message lines, a blank line, then the hint. With neither kind present, the
            // result stays empty.
            if (!string.IsNullOrWhiteSpace(erreur))
            {
                erreur = erreur + Environment.NewLine + ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Tiers.RendreInutilisable);
            }

            return erreur;
        }

        /// <summary>
        /// Supprime les messages d'erreur spécifiques à la suppression d'un <see cref="RepresentantFiscal"/>.
        /// </summary>
        /// <param name="brSuppressionAutorisee">Objet de résultat résultant des vérifications effectuées.</param>
        public static void SupprimerErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.RepresentantFiscal.PossedeDocument))
            {
                // One document-ownership violation is removed, matching the single one read into
                // the message above.
                brSuppressionAutorisee.Violations.Remove(brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsGestionCom.RepresentantFiscal.PossedeDocument));
            }

            // Each Remove drops one foreign-key violation, so the loop repeats until HasViolations
            // reports none left. The other violation kinds stay in the result.
            while (brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                brSuppressionAutorisee.Violations.Remove(brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey));
            }
        }
    }
}
