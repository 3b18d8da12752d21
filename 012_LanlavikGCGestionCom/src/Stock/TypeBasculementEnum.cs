using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Libellé des stocks dans le référentiel alcool
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeBasculement")]
    public enum TypeBasculementEnum
    {
        /// <summary>
        /// None, 0, is the default and has no description. The three kinds use explicit values 1 to
        /// 3 and are not flags.
        /// </summary>
        None = 0,

        [EnumValueDescription("TypeBasculementArticleNonMillesime", "BASNM")]
        TypeBasculementArticleNonMillesime = 1,

        [EnumValueDescription("TypeBasculementArticleMillesime15Mois", "BASM15")]
        TypeBasculementArticleMillesime15Mois = 2,

        [EnumValueDescription("TypeBasculementArticleMillesime36Mois", "BASM36")]
        TypeBasculementArticleMillesime36Mois = 3,
        // No file shows the codes of the members below: their names stand as their codes.
        [EnumValueDescription("Commercialisation", "Commercialisation")] Commercialisation,
        [EnumValueDescription("CommercialisationAvantComptaMatiere", "CommercialisationAvantComptaMatiere")] CommercialisationAvantComptaMatiere,
        [EnumValueDescription("ComptaMatiere", "ComptaMatiere")] ComptaMatiere,
    }
}
