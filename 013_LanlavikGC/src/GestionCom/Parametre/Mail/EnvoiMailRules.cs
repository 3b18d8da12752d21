/*
 * Checks, when a mail template is about to be deleted, whether tiers still use it as their default
 * template. The caller supplies the tiers codes grouped by tiers type. An error is added only if
 * that dictionary has at least one entry. Two texts are built from the same dictionary: a per-type
 * count summary attached to the error, and a per-type list of codes returned through the out
 * parameter.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using System.Collections.Generic;
using System.Text;

namespace Lanlavik.GC.GestionCom.Parametre.Mail
{
    /// <summary>
    /// Rules concernant l'envoi de mail
    /// </summary>
    public static class EnvoiMailRules
    {
        #region Methodes 

        #region Methodes Publiques

        /// <summary>
        /// Methode de controle lors de la suppression d'un modèle de mail que les tiers n'utilisent pas ce modèle de mail par défaut
        /// </summary>
        public static BusinessResult ControleModeleMailUtiliseParTiers(Dictionary<TypeTiersEnum, List<string>> tiersUtilisantsModele,
                                                                       out string messageErreurPressePapier)
        {
            Requires.NotNull(tiersUtilisantsModele, "tiersUtilisantsModele");

            // The out parameter stays null and the result carries no error when the dictionary is
            // empty; a key whose list is empty still counts as an entry and triggers the error.
            messageErreurPressePapier = null;
            BusinessResult resultatVerification = new BusinessResult();
            if (tiersUtilisantsModele.Count > 0)
            {
                string messageTiersUtilisees = MettreEnFormeTiersNombreUtiliseMessageModele(tiersUtilisantsModele);
                messageErreurPressePapier = MettreEnFormeTiersCodesUtiliseMessageModele(tiersUtilisantsModele);
                // Only the count summary goes into the error; the detailed codes reach the caller
                // solely through messageErreurPressePapier.
                resultatVerification.AddError(BusinessErrorKindsCommon.ErreursMail.ModeleMailUtilise,
                                              BusinessErrorResCommon.ErreursMail.ModeleMailUtilise,
                                              messageTiersUtilisees);
            }
            return resultatVerification;
        }

        #endregion

        #region Methodes Privées

        private static string MettreEnFormeTiersNombreUtiliseMessageModele(Dictionary<TypeTiersEnum, List<string>> dictionnaireTypeTiersCodesTiers)
        {
            StringBuilder mettreEnFormeTiersNombreUtilise = new StringBuilder();
            // Each entry starts with a line break, so the text begins with one; {Client: [C1, C2],
            // Fournisseur: [F1]} gives two lines, "2 " and "1 " each followed by the type's label,
            // in dictionary enumeration order.
            foreach (KeyValuePair<TypeTiersEnum, List<string>> resultat in dictionnaireTypeTiersCodesTiers)
            {
                mettreEnFormeTiersNombreUtilise.Append(System.Environment.NewLine);
                mettreEnFormeTiersNombreUtilise.Append(resultat.Value.Count);
                mettreEnFormeTiersNombreUtilise.Append(" ");
                // The label is looked up under a resource key made of this fixed prefix and the
                // enum's resource string.
                mettreEnFormeTiersNombreUtilise.Append(ApplicationResources.Instance.GetString("Common.Parametres.Mail.EnvoiMail." + EnumHelper.GetResourceString(resultat.Key)));
            }
            return mettreEnFormeTiersNombreUtilise.ToString();
        }

        private static string MettreEnFormeTiersCodesUtiliseMessageModele(Dictionary<TypeTiersEnum, List<string>> dictionnaireTypeTiersCodesTiers)
        {
            StringBuilder mettreEnFormeTiersNombreUtilise = new StringBuilder();
            // Same walk as the count summary, but each line is the label, " : ", then the codes
            // joined by ";", e.g. "<label> : C1;C2".
            foreach (KeyValuePair<TypeTiersEnum, List<string>> resultat in dictionnaireTypeTiersCodesTiers)
            {
                mettreEnFormeTiersNombreUtilise.Append(System.Environment.NewLine);
                mettreEnFormeTiersNombreUtilise.Append(ApplicationResources.Instance.GetString("Common.Parametres.Mail.EnvoiMail." + EnumHelper.GetResourceString(resultat.Key)));
                mettreEnFormeTiersNombreUtilise.Append(" : ");
                mettreEnFormeTiersNombreUtilise.Append(string.Join(";", resultat.Value));
            }
            return mettreEnFormeTiersNombreUtilise.ToString();
        }

        #endregion

        #endregion
    }
}
