// Missing from the first commit, written from its callers (part 015's sugar purchase and bottling screens): whether the
// commercial management runs alone, that is the GC software without the ERP module joining it to the cellar software.
namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        /// <summary>Le logiciel est celui de la GC, sans le module ERP.</summary>
        public static bool EstGCSeule(bool estLogicielGC, bool possedeModuleERPActif)
        {
            return estLogicielGC && !possedeModuleERPActif;
        }
    }
}
