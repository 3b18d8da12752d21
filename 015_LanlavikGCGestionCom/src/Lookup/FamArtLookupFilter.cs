using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Lookup
{
    /// <summary>
    /// Filtre pour la sélection d'un article.
    /// </summary>
    public class FamArtLookupFilter
    {
        /// <summary>
        /// Type d'article.
        /// </summary>
        /// <remarks>
        /// null pour toutes les familles.<br/>
        /// ProduitCst.TypeArticle.Vin pour les familles contenant des vins.<br/>
        /// ProduitCst.TypeArticle.Standard pour les familles ne contenant pas du vin (y compris les prestations)
        /// </remarks>
        [System.Runtime.Serialization.DataMember]
        public ProduitCst.TypeArticle? TypeArticle { get; set; }

        /// <summary>
        /// On affiche les familles non visibles.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VoirFamilleNonVisible { get; set; }

        /// <summary>
        /// When false, families marked VCI are hidden from the lookup.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AfficherFamilleVCI { get; set; }

        /// <summary>
        /// Filtre Millesime, si vide filtre non activé
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool? EstMillesime { get; set; }

        /// <summary>
        /// Filtre Reserve, si vide filtre non activé
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool? EstReserve { get; set; }

        /// <summary>
        /// Filtre sur liste d'appellation INAO sur l'élément VinAlc, si vide filtre non activé
        /// </summary>        
        [System.Runtime.Serialization.DataMember]
        public List<int> ListeAppellationINAO { get; private set; } = new List<int>();

        /// <summary>
        /// Indique si le code doit apparaitre comme libellé. Les famille générique sont sensée l'être
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AfficherCode { get; set; }
    }
}
