namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Objet destiné à la gestion du dictionnaire listeFormat de CodeBarreInfoMultGestion
    /// </summary>
    public class CodeBarreInfoMultLongueurPrefixe
    {
        /// <summary>
        /// La taille du code barre
        /// </summary>
        public int Longeur { get; set; }

        /// <summary>
        /// Le prefixe si il existe
        /// </summary>
        public string Prefixe { get; set; }
    }
}
