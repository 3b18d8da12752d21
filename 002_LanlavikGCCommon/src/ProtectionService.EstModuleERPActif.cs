// Missing from the first commit, written from its caller (part 014's document service) and from how part 001 sets the
// dossier's PossedeModuleERPActif: the ERP module is active when the dossier holds both the cellar and the general module.
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class ProtectionService
    {
        public static BusinessResult<bool> EstModuleERPActif()
        {
            BusinessResult<bool> cuverie = EstModuleActif(CommonCst.Protection2013.ModulesNonLibres.Cuverie);
            BusinessResult<bool> general = EstModuleActif(CommonCst.Protection2013.ModulesNonLibres.General);
            var resultat = new BusinessResult<bool>();
            resultat.Merge(cuverie);
            resultat.Merge(general);
            resultat.Value = cuverie.Value && general.Value;
            return resultat;
        }
    }
}
