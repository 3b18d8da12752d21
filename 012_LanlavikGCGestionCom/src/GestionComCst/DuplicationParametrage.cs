// Missing from the first commit, written from its caller (015's SaisieDuplicationParametragesModule.DupliquerParametrage):
// the number of steps of its wait dialog.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class DuplicationParametrage
    {
        /// <summary>
        /// One step per ProgressOne of DupliquerParametrage: its 19 duplication steps (titles ... suppliers) and the two
        /// synchronisations with the native side (third parties, articles).
        /// </summary>
        public const int NombreParametragesTotal = 21;
    }
}
