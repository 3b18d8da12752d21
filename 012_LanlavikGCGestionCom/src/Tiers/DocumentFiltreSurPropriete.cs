using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Message pour le filtre sur document apportés par les travaux de fin de période
    /// </summary>
    [DataContract]
    public class DocumentFiltreSurPropriete
    {
        /// <summary>
        /// Quantité à filtrer
        /// </summary>
        [DataMember]
        public double? QuantiteAFiltrer { get; set; }

        /// <summary>
        /// Nom de la propriété d'un document à filtrer
        /// </summary>
        [DataMember]
        public TravauxTiersCritereFiltreDocumentEnum? FiltreProprieteDocument { get; set; }

        /// <summary>
        /// Nom de la propriété de comparaison d'un document à filtrer
        /// </summary>
        [DataMember]
        public TravauxTiersComparaisonSupInfEnum? FiltreProprieteSupInf { get; set; }
    }
}
