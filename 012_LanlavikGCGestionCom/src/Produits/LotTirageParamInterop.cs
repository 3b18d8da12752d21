using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe représentant les paramètres du tirage de lots 
    /// </summary>
    public class LotTirageParamInterop
    {
        /// <summary>
        /// ID du produit 
        /// </summary>
        [XmlElement]
        public string ProduitId { get; set; }

        /// <summary>
        /// Date du tirage
        /// </summary>
        [XmlElement]
        public DateTime DtTirage { get; set; }


        /// <summary>
        /// Id du conditionnement 
        /// </summary>
        [XmlElement]

        public string CondiId { get; set; }
    }
}
