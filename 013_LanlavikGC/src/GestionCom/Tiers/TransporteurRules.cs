using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Resources;
using Lanlavik.DbAccess.Criteria;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Gamma.Tiers;
using Lanlavik.Net;
using Lanlavik.Data.Helpers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Surcharge de la classe Tiers Rule, pour initialiser le "Transporteur". 
    /// </summary>
    public static class TransporteurRules
    {
        /// <summary>
        /// Initialisation.
        /// </summary>
        /// <param name="transporteur">transporteur a initialiser</param>
        public static void Initialiser(Transporteur transporteur)
        {
            // Appel de la classe de base
            TiersRules.Initialiser<Transporteur>(transporteur);

            // Le tiers étant un transporteur, positionne la gestion des roles à "true"
            transporteur.GestionRolesTiers.EstTransporteur = true;
            // New carriers start with one copy of the transport note.
            transporteur.NbExemplaireBT = 1;

            // Affectation d'une entreprise au Tiers pour la partie spécifique de GC !
            transporteur.Entreprise = new Entreprise();

            // Initialisation des autres classes (classe commune des Fournisseurs, des Transporteurs et des Clients)
            EntrepriseRules.Initialiser(transporteur.Entreprise);

            // Affecter l'Id de l'entreprise au transporteur
            transporteur.Id = transporteur.Entreprise.Id;

            // Type d'entreprise par défaut : Entreprise
            transporteur.Entreprise.Description.TypeEntreprise = CFGIP.General.Parametres.Tiers.TypeDenomination.Entreprise;
        }

        #region Verification des valeurs des properties - Partie Specifique
        /// <summary>
        /// Vérifier si le numéro d'accise du transporteur est correct.
        /// </summary>
        /// <param name="transporteur">Le transporteur à vérifier.</param>
        /// <returns>Le résultat des erreurs.</returns>
        public static BusinessResult VerifierNumeroAcciseTransporteur(Transporteur transporteur)
        {
            BusinessResult retour = new BusinessResult();
            // Format is checked first. The internet check runs only when the format is valid, so
            // at most one error is returned.
            if (!EntrepriseRules.VerifierFormatNumeroAccise(transporteur.NrAccise))
            {
                retour.AddError(() => transporteur.NrAccise, BusinessErrorKindsGestionCom.Tiers.TiersNumeroAcciseIncorrect, BusinessErrorResGestionCom.Tiers.TiersNumeroAcciseIncorrect, transporteur.NrAccise);
            }
            else if (!InternetConnection.CheckInternetConnection(true))
            {
                // A well-formed number still fails when no internet connection is found; the
                // number is never reported as valid offline.
                retour.AddError(() => transporteur.NrAccise, BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme, BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme);
            }
            return retour;
        }
        #endregion

        #region Suppression
        /// <summary>
        /// Obtenir les erreurs liées à la suppression. 400
        /// </summary>
        /// <param name="brSuppressionAutorisee">Le resultat de vérification de la suppression.</param>
        /// <returns>Les erreurs à afficher.</returns>
        public static string ObtenirErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            // Collects the messages of one PossedeDocument violation and every foreign-key
            // violation, one per line. The result is empty when neither is present.
            string retour = string.Empty;
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Transporteur.PossedeDocument))
            {
                // Only the first PossedeDocument violation is shown, while every foreign-key
                // violation is listed.
                BusinessViolation bv = brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsGestionCom.Transporteur.PossedeDocument);
                if (bv != null)
                    retour += bv.Message + Environment.NewLine;
            }
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                foreach (BusinessViolation bv in brSuppressionAutorisee.Violations.Where(v => v.ErrorKind == BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
                    retour += bv.Message + Environment.NewLine;
            }
            return retour;
        }

        /// <summary>
        /// Supprimer les erreurs liées à la suppression. 400
        /// </summary>
        /// <param name="brSuppressionAutorisee">Le resultat de vérification de la suppression.</param>
        public static void SupprimerErreursSuppression(BusinessResult brSuppressionAutorisee)
        {
            // Removes one PossedeDocument violation, matching what ObtenirErreursSuppression
            // displays. Other violation kinds are kept.
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Transporteur.PossedeDocument))
                brSuppressionAutorisee.Violations.Remove(brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsGestionCom.Transporteur.PossedeDocument));

            // Removes one foreign-key violation per pass until none remain, so duplicates are all
            // cleared.
            while (brSuppressionAutorisee.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
                brSuppressionAutorisee.Violations.Remove(brSuppressionAutorisee.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey));
        }
        #endregion Suppression

        #region Méthodes divers
        /// <summary>
        /// Indique si le transporteur possède un code et une forme de bon de transport.
        /// </summary>
        /// <param name="transporteur">Le transporteur à vérifier.</param>
        public static bool EstTransporteurAvecCodeEtFormeBonTransport(Transporteur transporteur)
        {
            // Null, empty code or empty CodeFormeBT all give false.
            return transporteur != null && !string.IsNullOrEmpty(transporteur.Code) && !string.IsNullOrEmpty(transporteur.CodeFormeBT);
        }
        #endregion
    }
}
