using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de constantes de nom de champ des entreprise issues de la base entreprise
    /// </summary>
    public static class EntrepriseBaseRGChampCst
    {
        /// <summary>
        /// Identifier used by report templates; it must match the NomId given in the iterator.
        /// </summary>
        public static readonly string Siren = "Siren";
    }
}
