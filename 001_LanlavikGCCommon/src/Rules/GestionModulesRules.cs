using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public static class GestionModulesRules
    {
        /// <summary>
        /// Les modules actifs dans l'application : ceux de la licence que la base du dossier donne
        /// actifs, le bilan commercial (module libre) quand la base le donne actif, et la liaison au
        /// registre de cave champenois pour un dossier champenois.
        /// </summary>
        public static IEnumerable<string> ObtenirModulesActiverDansUIContext(Dictionary<string, bool> modulesBase, IList<string> modulesLicence, bool estChampenois)
        {
            var modules = new List<string>();
            foreach (var module in modulesLicence ?? new List<string>())
            {
                if (EstActifDansBase(modulesBase, module))
                {
                    modules.Add(module);
                }
            }
            if (EstActifDansBase(modulesBase, CommonCst.Protection2013.ModulesLibres.ExportBilanCommercial))
            {
                modules.Add(CommonCst.Protection2013.ModulesLibres.ExportBilanCommercial);
            }
            if (estChampenois)
            {
                modules.Add(CommonCst.Protection2013.ModulesLibres.LiasonRegistreCaveChampenois);
            }
            return modules;
        }

        private static bool EstActifDansBase(Dictionary<string, bool> modulesBase, string module)
        {
            bool actif;
            return modulesBase != null && modulesBase.TryGetValue(module, out actif) && actif;
        }
    }
}
