// Missing from the first commit, written from its caller (part 005's regional settings, which asks a Champagne dossier
// switching on the electronic DRM whether its licence offers the cellar-register module): the modules that the installed
// licence holds, each as a module option. Without a valid licence (never one here) the call is refused.
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Protection;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial interface IProtectionService
    {
        [OperationContract]
        BusinessResult<List<ModuleOption>> ChargerListeModuleOptions();
    }

    public partial class ProtectionService
    {
        public BusinessResult<List<ModuleOption>> ChargerListeModuleOptions()
        {
            var resultat = new BusinessResult<List<ModuleOption>>();
            InstalledLicenceBase licence = ClientContext.Current.InstalledLicence;
            if (licence.Validity != CheckValidity.LicenceValidity.Valid)
            {
                resultat.AddError(LicenceNonValide, "No valid licence is installed: its module options cannot be read");
                return resultat;
            }
            resultat.Value = licence.Modules.Select(m => new ModuleOption { Code = m.Code, EstActif = true }).ToList();
            return resultat;
        }
    }
}
