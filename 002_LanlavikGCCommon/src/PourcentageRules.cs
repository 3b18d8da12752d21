using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>Checks on percentages (discounts, rebates): a percentage lies between 0 and 100.</summary>
    public static class PourcentageRules
    {
        public static BusinessResult VerifierPourcentageCompriseEntreZeroEtCent(decimal pourcentage)
        {
            return VerifierPourcentageCompriseEntreZeroEtCent(pourcentage, BusinessErrorResCommon.ErreursCommunes.PourcentageEntre0Et100);
        }

        public static BusinessResult VerifierPourcentageCompriseEntreZeroEtCent(decimal pourcentage, string message)
        {
            var result = new BusinessResult();
            if (pourcentage < 0 || pourcentage > 100)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursCommunes.PourcentageEntre0Et100, message);
            }
            return result;
        }
    }
}
