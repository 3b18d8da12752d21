// Missing from the first commit, written from its caller (part 015 CompteLookupModule): whether the application runs
// without the accounting, that is the cellar software alone (without the ERP module) or the stand-alone cellar register.
namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        /// <summary>L'application tourne sans comptabilité : la cuverie seule, ou le registre de cave autonome.</summary>
        public static bool EstApplicationAutonomeSansCompta(bool estLogicielCuve, bool possedeModuleERPActif, bool possedeModuleRegistreDeCaveAutonome)
        {
            return EstCuveSeule(estLogicielCuve, possedeModuleERPActif) || possedeModuleRegistreDeCaveAutonome;
        }
    }
}
