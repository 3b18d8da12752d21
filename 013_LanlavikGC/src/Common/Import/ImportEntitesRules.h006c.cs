// Missing from the first commit, written from its callers (part 006's contents, inventories and parameters imports): the
// invoicing company an import line names by its code.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportEntitesRules
    {
        /// <summary>The id of the company whose dossier code (any case) the line names; an unknown code is a warning with the
        /// line number, as the inventories import reports it, and gives Guid.Empty.</summary>
        public static BusinessResult<Guid> RecupererEntrepriseId(List<EntrepriseFacturante> listeEntreprises, string codeEntreprise, int numeroLigne)
        {
            var result = new BusinessResult<Guid>();
            EntrepriseFacturante entreprise = listeEntreprises.Find(x => string.Equals(x.Dossier.Code, codeEntreprise, StringComparison.OrdinalIgnoreCase));
            if (entreprise == null)
            {
                result.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), codeEntreprise, numeroLigne);
            }
            else
            {
                result.Value = entreprise.Id;
            }
            return result;
        }
    }
}
