namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implicit values: None 0, AdresseFacturation 1, GestionMultiAdresses 2. None is what an unset
    /// setting holds.
    /// </summary>
    public enum GestionMultiAdressesEnum
    {
        /// <summary>
        /// pas d'adresse locale (prise de l'adresse du client / fournisseur)
        /// </summary>
        None,

        /// <summary>
        /// Hormis l'envoi, adresse facturation = valeurs du client / fournisseur
        /// et Envoi est rendu non obligatoire
        /// </summary>
        AdresseFacturation,

        /// <summary>
        /// Gestion normale
        /// </summary>
        GestionMultiAdresses,
        // named by callers (ReceptionDonneesTiersConnecteurRules); no file shows its code
        Local
    }
}
