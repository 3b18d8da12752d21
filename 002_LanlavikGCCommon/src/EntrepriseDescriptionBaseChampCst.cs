using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de constantes de nom de champ des entrepriseDescription issues de la base entreprise
    /// </summary>
    public static class EntrepriseDescriptionBaseChampCst
    {
        /// <summary>
        /// Report identifiers for the company description; they equal the column names.
        /// </summary>
        public static readonly string TypeEntreprise = "TypeEntreprise";
        public static readonly string NomCommercial = "NomCommercial";
    }
}
