// Missing from the first commit, written from its caller (part 014 MisesBtService): whether the cellar software runs alone, that
// is without the ERP module joining it to the commercial management.
namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        /// <summary>Le logiciel est celui de la cuverie, sans le module ERP.</summary>
        public static bool EstCuveSeule(bool estLogicielCuve, bool possedeModuleERPActif)
        {
            return estLogicielCuve && !possedeModuleERPActif;
        }
    }
}
