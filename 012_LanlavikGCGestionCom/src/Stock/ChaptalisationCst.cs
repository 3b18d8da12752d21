// Missing from the first commit, written from its caller (part 015's chaptalisation entry, which names its kind of entry
// and the movement headers it lists through it).
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Constantes de la saisie des chaptalisations.
    /// </summary>
    public static class ChaptalisationCst
    {
        /// <summary>Le type de saisie des chaptalisations (celui des entêtes de mouvement qu'elle liste).</summary>
        public const StockCst.IEnteteMvtSaisie SaisieChaptalisation = StockCst.IEnteteMvtSaisie.Chaptalisation;
    }
}
