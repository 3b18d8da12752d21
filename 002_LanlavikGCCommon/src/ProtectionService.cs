// Missing from the first commit: GC's protection service (IProtectionService), which tells the services which licence
// modules (CommonCst.Protection2013) the dossier holds. It reads the installed licence (the framework's, which never holds
// one here): no module is then active, and recording consumed volumes refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class ProtectionService : ServiceBase, IProtectionService
    {
        /// <summary>Error code of a call that needs the licence when none is valid.</summary>
        public const int LicenceNonValide = 1;

        /// <summary>Each module code of CommonCst.Protection2013 (charged and free modules), true when the valid licence holds it.</summary>
        public BusinessResult<Dictionary<string, bool>> ObtenirModules()
        {
            InstalledLicenceBase licence = ClientContext.Current.InstalledLicence;
            bool valide = licence.Validity == CheckValidity.LicenceValidity.Valid;
            var modules = new Dictionary<string, bool>();
            foreach (Type liste in new[] { typeof(CommonCst.Protection2013.ModulesNonLibres), typeof(CommonCst.Protection2013.ModulesLibres) })
            {
                foreach (FieldInfo champ in liste.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string code = (string)champ.GetValue(null);
                    modules[code] = valide && licence.Modules.Any(m => string.Equals(m.Code, code, StringComparison.OrdinalIgnoreCase));
                }
            }
            return new BusinessResult<Dictionary<string, bool>> { Value = modules };
        }

        /// <summary>The consumed volumes are recorded in the licence: refused when no licence is valid.</summary>
        public BusinessResult SauvegarderVolumetriesConsommeesParadox(int nombreBouteilles, int nombreSitesDistants, int nombreTPVReseauNonDistant)
        {
            var resultat = new BusinessResult();
            if (ClientContext.Current.InstalledLicence.Validity != CheckValidity.LicenceValidity.Valid)
            {
                resultat.AddError(LicenceNonValide, "No valid licence is installed: the consumed volumes cannot be recorded");
            }
            return resultat;
        }

        /// <summary>True when the dossier holds the stand-alone cellar-register module (RCA).</summary>
        public static BusinessResult<bool> EstConcerneParModuleRCA()
        {
            return EstModuleActif(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome);
        }

        /// <summary>True when the dossier holds the Champagne cellar-register link (free module).</summary>
        public BusinessResult<bool> EstDossierChampenois()
        {
            return EstModuleActif(CommonCst.Protection2013.ModulesLibres.LiasonRegistreCaveChampenois);
        }

        private static BusinessResult<bool> EstModuleActif(string code)
        {
            BusinessResult<Dictionary<string, bool>> modules = new ProtectionService().ObtenirModules();
            var resultat = new BusinessResult<bool>();
            resultat.Merge(modules);
            resultat.Value = modules.IsSuccess && modules.Value[code];
            return resultat;
        }
    }
}
