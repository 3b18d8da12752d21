// Missing from the first commit, written from its callers (part 015's customer/supplier record: without access to the
// family field, the record takes the first family of the list): whether the third-party family can be chosen. No file
// shows the rule; chosen: not in the stand-alone applications without accounting (the cellar software alone, or the
// stand-alone cellar register), whose third parties take the family given them.
namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        public static bool EstAccesFamilleTiersDisponible(bool estLogicielCuve, bool possedeModuleERPActif, bool possedeModuleRegistreDeCaveAutonome)
        {
            return !EstApplicationAutonomeSansCompta(estLogicielCuve, possedeModuleERPActif, possedeModuleRegistreDeCaveAutonome);
        }
    }
}
