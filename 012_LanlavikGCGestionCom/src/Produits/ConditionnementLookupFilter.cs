using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe contenant les filtres de la liste déroulante des conditionnements.
    /// </summary>
    [DataContract]
    public class ConditionnementLookupFilter
    {
        /// <summary>
        /// Indique si l'on  récupère les conditionnements destinés aux colis
        /// </summary>
        [DataMember]
        public bool EstLoge { get; set; }

        /// <summary>
        /// Indique si l'on  récupère les conditionnements destinés aux pièces
        /// </summary>
        [DataMember]
        public bool EstNonLoge { get; set; }
    }
}
