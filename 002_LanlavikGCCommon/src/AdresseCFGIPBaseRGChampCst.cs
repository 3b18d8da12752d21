/*
 * Name ids that AdresseCFGIPBaseIteration gives its fields. They are static readonly rather than
 * const, so callers read them at run time instead of compiling the values in.
 */
using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de constantes de nom de champ des adresses CFGIP
    /// </summary>
    public static class AdresseCFGIPBaseRGChampCst
    {
        public static readonly string Adresse = "Adresse";
        public static readonly string Complement = "Complement";
        /// <summary>
        /// The value "CPDistribution" differs from both this member's name and the column it maps
        /// to.
        /// </summary>
        public static readonly string CodePostalDistribution = "CPDistribution";
        public static readonly string CommuneDistribution = "CommuneDistribution";
        public static readonly string Cedex = "Cedex";
        public static readonly string BoitePostale = "BoitePostale";
        public static readonly string Province = "Province";
        public static readonly string NrIdentification = "NrIdentification";
    }
}
