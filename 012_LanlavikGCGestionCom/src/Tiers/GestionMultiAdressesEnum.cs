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
        Local,
        // named by the customer/supplier record (015); no file shows their codes: delivery at the billing address
        // (AdresseUnique, Oui, ForcerAdresseLivraisonAEtreFaturante) or at addresses of their own (MultiAdresse,
        // AutorisationCreationAdresseLivraison), under the record's names
        AdresseUnique = AdresseFacturation,
        Oui = AdresseFacturation,
        ForcerAdresseLivraisonAEtreFaturante = AdresseFacturation,
        MultiAdresse = GestionMultiAdresses,
        AutorisationCreationAdresseLivraison = GestionMultiAdresses,
        // named by the record's modules and transformation (015): delivery at the billing address, or at addresses of its own
        AdresseFacturante = AdresseFacturation,
        AdressesMultiples = GestionMultiAdresses
    }
}
