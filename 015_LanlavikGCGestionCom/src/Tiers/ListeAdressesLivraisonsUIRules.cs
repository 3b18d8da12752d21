namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de règles pour la ListeAdressesLivraisonsUI
    /// </summary>
    public static class ListeAdressesLivraisonsUIRules
    {

        /// <summary>
        /// Permet d'initialiser la liste avec une adresse de livraison initialisée
        /// </summary>
        /// <param name="listeAdresseAInitialiser">Objet métier de la liste d'adresses</param>
        public static void Initialiser(ListeAdressesLivraisonsUI listeAdresseAInitialiser)
        {
            var adresseCompleteClient = new AdresseLivraison();
            AdresseLivraisonRules.Initialiser(adresseCompleteClient);
            listeAdresseAInitialiser.AdressesLivraisons.Add(adresseCompleteClient);
        }
    }
}
