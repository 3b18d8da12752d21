using System;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Contient l'intervalle de degré valide pour un VinAlc pour un millesime indéfini
    /// </summary>
    public class VinAlcIntervalleDegre
    {
        /// <summary>
        /// Valeur maximale valide
        /// </summary>
        public double? DegreMax { get; set; }

        /// <summary>
        /// Valeur minimale valide
        /// </summary>
        public double? DegreMin { get; set; }

        /// <summary>
        /// Identifiant du type de vinalc
        /// </summary>
        [Key]
        public Guid VinAlcId { get; set; }
    }
}
