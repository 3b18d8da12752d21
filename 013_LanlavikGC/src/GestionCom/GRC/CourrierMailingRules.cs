namespace Lanlavik.GC.GestionCom.GRC {
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Classe regroupant les règles concernant les courriers mailing
    /// </summary>
    public static class CourrierMailingRules {
        /// <summary>
        /// Renvoyer la liste des noms des étapes de l'assistant création courrier mailing
        /// </summary>
        /// <param name="possedeModuleGRC">Si le module GRC est installé ou non (renvoyer l'étape 3 avec "Récapitulatif" au lieu de "Récapitulatif GRC")</param>
        /// <param name="typeTiers">Type de tiers destinataire du courrier</param>
        /// <returns>liste des noms des étapes de l'assistant création courrier mailing</returns>
        public static Dictionary<int, string> DonnerNomsEtapesCourrierMailing(bool possedeModuleGRC, TypeTiersEnum typeTiers) {
            // Keys 1 to 3 are the wizard step numbers; only the text of step 3 ever changes, so
            // callers can rely on exactly these three keys.
            Dictionary<int, string> dicoRetour = new Dictionary<int, string>() {
                { 1, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.SelectionDestinataire")},
                { 2, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.SelectionDocument")},
                { 3, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Recapitulatif")}
            };
            // Without the GRC module step 3 keeps the plain recap label; with it a suffix is
            // appended to that same label, never replacing it.
            if (possedeModuleGRC)
            {
                // DM 54100 : Changer le label à "gérer" plutôt que de "créer" Action/Prospection.
                if (typeTiers == TypeTiersEnum.Cli)
                {
                    dicoRetour[3] += ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.GRC");
                }
                else {
                    dicoRetour[3] += ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.GRF");
                }
            }

            return dicoRetour;
        }
    }
}
