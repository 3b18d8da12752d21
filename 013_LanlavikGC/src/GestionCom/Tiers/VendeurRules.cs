/*
 * Supports deleting and creating sellers. After a deletion check, ObtenirErreursSuppression turns
 * the paradox and foreign-key violations into one text. SupprimerErreursSuppression then removes
 * them from the same BusinessResult so a custom message can replace them. The text must be read
 * before the removal, because removal discards the messages. Initialiser prepares a new seller as
 * a tiers with the seller role and its own physical person.
 */
using System;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class VendeurRules
    {
        /// <summary>
        /// Permet d'obtenir les erreurs de suppression du business result de suppression.
        /// </summary>
        /// <param name="brSuppressionAutorisee">business result de suppression.</param>
        /// <returns>message d'erreur de suppression.</returns>
        public static string ObtenirErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            String sMessage = String.Empty;

            // Only the first Paradox violation contributes a line, even if several are present.
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Vendeur.Paradox))
            {
                var paradoxViolation = brSuppressionAutorisee.Violations.FirstOrDefault(v =>
                                                                      v.ErrorKind ==
                                                                      BusinessErrorKindsGestionCom.Vendeur.Paradox);
                if (paradoxViolation != null)
                {
                    sMessage += paradoxViolation.Message + Environment.NewLine;
                }
            }

            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                var foreignKeyViolations = brSuppressionAutorisee.Violations
                                                                 .Where(v =>
                                                                        v.ErrorKind ==
                                                                        BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey);
                // Every foreign-key violation adds its own line, in the order the result holds
                // them.
                foreach (var foreignKeyViolation in foreignKeyViolations)
                {
                    sMessage += foreignKeyViolation.Message + Environment.NewLine;
                }
            }

            // The closing resource message is added after a blank line, and only when at least one
            // line was produced. Example: one paradox and two foreign-key violations give three
            // lines, an empty line, then that message. With none of these violations the method
            // returns an empty string.
            if (!String.IsNullOrWhiteSpace(sMessage))
            {
                sMessage += Environment.NewLine
                    + ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Tiers.RendreInutilisable);
            }

            return sMessage;
        }

        /// <summary>
        /// Permet de supprimer les erreur de suppression du business result de suppression.
        /// 
        /// Permet de pouvoir les remplacer par un message de violation customisé.
        /// </summary>
        /// <param name="brSuppressionAutorisee">business result de suppression.</param>
        public static void SupprimerErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            // Removes a single Paradox violation, matching the single paradox message the text
            // builder keeps.
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Vendeur.Paradox))
            {
                brSuppressionAutorisee.Violations.Remove(
                                                        brSuppressionAutorisee.Violations
                                                                       .FirstOrDefault(v =>
                                                                                       v.ErrorKind ==
                                                                                       BusinessErrorKindsGestionCom.Vendeur.Paradox));
            }

            // Each pass removes the first foreign-key violation found, until none remains.
            while(brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                brSuppressionAutorisee.Violations.Remove(brSuppressionAutorisee.Violations
                                                               .FirstOrDefault(v =>
                                                                               v.ErrorKind ==
                                                                               BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey));
            }
        }

        /// <summary>
        /// Permet d'initialiser un vendeur :
        /// - la personne physique (id, initialiser la personne physique)
        /// - son édgibilité à vendeur à vrai
        /// </summary>
        /// <param name="vendeur">Vendeur à initialiser</param>
        public static void Initialiser(Vendeur vendeur)
        {
            // Generic tiers initialisation runs first, then the seller role flag is set.
            TiersRules.Initialiser(vendeur);
            vendeur.GestionRolesTiers.EstVendeur = true;
            vendeur.PersonnePhysique = new PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(vendeur.PersonnePhysique);
            // The seller takes its person's Id. It is read after
            // PersonnePhysiqueRules.Initialiser, so any Id assigned there is the one both share.
            vendeur.Id = vendeur.PersonnePhysique.Id;
        }
    }
}
