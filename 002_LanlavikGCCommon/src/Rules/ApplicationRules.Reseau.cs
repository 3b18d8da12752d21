// GC's own rule, missing from the first commit, written from its caller (part 009's InitialisationBusinessDataProvider): whether
// the installed licence makes the dossier a network dossier. No file shows how the licence says it: chosen, a valid licence
// holding the remote-sites module (Protection2013.ModulesNonLibres.Isasite). The licence stand-in is never valid: never networked.
using System;
using System.Linq;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        public static bool EstDossierReseau(InstalledLicenceBase licence)
        {
            return licence != null
                && licence.Validity == CheckValidity.LicenceValidity.Valid
                && licence.Modules.Any(m => string.Equals(m.Code, CommonCst.Protection2013.ModulesNonLibres.Isasite, StringComparison.OrdinalIgnoreCase));
        }
    }
}
