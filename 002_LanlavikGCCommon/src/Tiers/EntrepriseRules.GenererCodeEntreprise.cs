// Missing from the first commit: the code proposed for a company (GC's, called by the Tiers service as the person's code is by
// PersonnePhysiqueRules.GenererCodePersonnePhysique, with the same settings).
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.Common.Tiers
{
    public static partial class EntrepriseRules
    {
        /// <summary>
        /// A company known by a person's name (sole trader) gets the person's code from its name and first name (nombreCaracteresNom
        /// letters of the name then nombreCaracteresPrenom of the first name, or nombreCaracteresNomSeul of the name alone); any other
        /// company gets the first nombreCaracteresDenomination letters of its name. The parts are cleaned of the words to remove and of
        /// the characters a code does not allow, and upper-cased.
        /// </summary>
        public static string GenererCodeEntreprise(Entreprise entreprise, int nombreCaracteresPrenom, int nombreCaracteresNom, int nombreCaracteresNomSeul, int nombreCaracteresDenomination, List<string> listeMotsASupprimer)
        {
            EntrepriseDescription description = entreprise.Description;
            if (description.TypeEntreprise != TypeDenomination.EntrepriseIndividuelle)
            {
                return Partie(description.Denomination, listeMotsASupprimer, nombreCaracteresDenomination);
            }
            return string.IsNullOrWhiteSpace(description.Prenom)
                ? Partie(description.Nom, listeMotsASupprimer, nombreCaracteresNomSeul)
                : Partie(description.Nom, listeMotsASupprimer, nombreCaracteresNom) + Partie(description.Prenom, listeMotsASupprimer, nombreCaracteresPrenom);
        }

        private static string Partie(string texte, List<string> listeMotsASupprimer, int longueur)
        {
            string propre = StringHelperGc.NettoyerChaineSelonMotsEtCaracteresAutorisesInsensibleDiacritiques(texte ?? string.Empty, listeMotsASupprimer,
                CommonCst.CARACTERES_AUTORISES_CODE_TIERS, false, true, true);
            return propre.Substring(0, Math.Min(longueur, propre.Length)).ToUpper(CultureInfo.CurrentCulture);
        }
    }
}
