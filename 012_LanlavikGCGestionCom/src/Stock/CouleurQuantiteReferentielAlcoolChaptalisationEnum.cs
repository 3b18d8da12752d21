using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Couleurs à utiliser pour une quantité de produits chaptalisation d'alcool
    /// (utilisé lors du calcul de consommation du référentiel alcool pour la chaptalisation)
    /// </summary>
    public enum CouleurQuantiteReferentielAlcoolChaptalisationEnum
    {
        /// <summary>
        /// Only a code is given, with a null resource key, and it equals the member name. Implicit
        /// values are ROUGE 0, BLANC 1 and AUTRE 2.
        /// </summary>
        [EnumValueDescription(null, "ROUGE")]
        ROUGE,

        [EnumValueDescription(null, "BLANC")]
        BLANC,

        [EnumValueDescription(null, "AUTRE")]
        AUTRE
    }
}
