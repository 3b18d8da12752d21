/*
 * Carries the article sheet members Degre, Volume, EstVinAlc, EstRemisable, QuantiteColis, Tare,
 * Cubage and Millesime as a data contract.
 */
using System;

#pragma warning disable 1591


namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de données des infos fiches articles
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class ProduitInfos
    {
        /// <summary>
        /// Degre and Volume are nullable, so null marks a missing value. QuantiteColis, Tare and
        /// Cubage default to 0 and cannot show absence.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public System.Nullable<System.Double> Degre { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public System.Nullable<System.Decimal> Volume { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public bool EstVinAlc { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public bool EstRemisable { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public System.Double QuantiteColis { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public System.Decimal Tare { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public System.Decimal Cubage { get; set; }

        /// <summary>
        /// Millesime is a string here, not a Guid.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public System.String Millesime { get; set; }

    }
}

#pragma warning restore 1591
