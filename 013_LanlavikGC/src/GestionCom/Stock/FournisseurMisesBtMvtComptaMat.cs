namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Fournisseur de données du module de mise en bouteilles.
    /// </summary>
    public class FournisseurMisesBtMvtComptaMat : FournisseurAncetreMvtBase
    {
        /// <summary>
        /// Libellé de l'embouteilleur.
        /// </summary>
        public string LibEmbouteilleur { get; set; }

        /// <summary>
        /// Identifiant du produit cuverie obtenu.
        /// </summary>
        public System.Guid? ProduitCuverieObtenuId { get; set; }
    }
}
