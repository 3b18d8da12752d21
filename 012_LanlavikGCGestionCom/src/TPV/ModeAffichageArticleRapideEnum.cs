using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Mode d'affichage dans les raccourcis articles prefentiels
    /// </summary>
    public enum ModeAffichageArticleRapideEnum
    {
        /// <summary>
        /// Unlike most None members in these files, this one has a description. Values 0 to 2 are
        /// explicit and are not meant to be combined.
        /// </summary>
        [EnumValueDescription("None", "None")]
        None = 0,

        /// <summary>
        /// Articles préférentiels
        /// </summary>
        [EnumValueDescription("ArtPr", "ArtPr")]
        ArticlesPreferentiels = 1,

        /// <summary>
        /// Caractéristiques
        /// </summary>
        [EnumValueDescription("Carac", "Carac")]
        Caracteristiques = 2,
        // no file shows its code
        [EnumValueDescription("Libelle", "Libelle")]
        Libelle,
        // named by the till settings: another name of Caracteristiques
        parCaracteristique = Caracteristiques,
        // named by the till ticket: the preferred articles and the characteristics under other names, and the catalogue its
        // quick panel opens on (no file shows its code; the name stands as the code)
        Preferentiel = ArticlesPreferentiels,
        Caracteristique = Caracteristiques,
        [EnumValueDescription("Catalogue", "Catalogue")]
        Catalogue = 4,
    }
}
