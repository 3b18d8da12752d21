// Missing from the first commit, written from its caller (ImportInventairesDepartRules): an optional number of days.
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportEntitesRules
    {
        /// <summary>An optional number of days spent in a kind of container: empty is none (0), else a whole number not below zero.</summary>
        public static BusinessResult<int> VerifierProprieteTpsPassage(string champ, string libellePropriete)
        {
            var result = new BusinessResult<int>();
            int nbJours;
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                return result;
            }
            if (!int.TryParse(champ, out nbJours) || nbJours < 0)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
            }
            else
            {
                result.Value = nbJours;
            }
            return result;
        }
    }
}
