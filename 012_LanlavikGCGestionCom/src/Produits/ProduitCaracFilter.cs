#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Filtres valorisés sur les données des caractéristiques articles
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class ProduitCaracFilter
    {
        /// <summary>
        /// This filter carries only the characteristic kind, with no Code or Libelle.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public ProduitCst.CompoCodeNotion Objet { get; set; }

    }
}

#pragma warning restore 1591
