using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe pour les filtres en plus de la période sur le registre espagnol
    /// </summary>
    [DataContract]
    public class FiltreRegistreEsp
    {

        /// <summary>
        /// Indicateur de Date de fin uniquement
        /// </summary>
        [DataMember]
        public DateTime DateFinFiltre { get; set; }

        /// <summary>
        /// ETAT> Entrées
        /// </summary>
        [DataMember]
        public bool EstEntree { get; set; }

        /// <summary>
        /// ETAT> Sorties
        /// </summary>
        [DataMember]
        public bool EstSortie { get; set; }

        /// <summary>
        /// VIN >  filtre sur une liste de VinAlcId et que l'on souhaite filtrer dessus
        /// </summary>
        [DataMember]
        public List<Guid> ListeVinAlc { get; set; }

        /// <summary>
        /// VIN > true ==> filtre > false ==> pas de filtre
        /// </summary>
        [DataMember]
        public bool EstFiltreAvanceeVinAlc { get; set; }

        /// <summary>
        /// CIRCULATION > liste des moyennes
        /// </summary>
        [DataMember]
        public List<string> ListeModeCircu { get; set; }

        /// <summary>
        /// CIRCULATION > true == > filtre > false ==> pas de filtre
        /// </summary>
        [DataMember]
        public bool EstFiltreAvanceeCircu { get; set; }

    }

}
