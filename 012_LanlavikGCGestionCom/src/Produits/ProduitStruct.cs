using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe décrivant une structure/gamme de produit générique
    /// </summary>
    [DataContract]
    public class ProduitStruct
    {
        /// <summary>
        /// Code de la structure de produit gènérique
        /// </summary>
        [DataMember, Key]
        public string Code { get; set; }

        /// <summary>
        /// Libellé de la structure de produit gènérique
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Ordre de la structure
        /// </summary>
        [DataMember]
        public int NrOrdre { get; set; }

        /// <summary>
        /// Type de l'identification produit associé à cette structure
        /// </summary>
        [DataMember]
        public ProduitCst.CompoCodeNotion TypeElt { get; set; }
    }
}
