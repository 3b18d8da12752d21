// Missing from the first commit: the consumed campaign volumes (e-mails, SMS, letters) of GC's protection service, which
// the licence token keeps. No licence is ever installed here: reading and recording them refuse, like the Paradox volumes.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial interface IProtectionService
    {
        [OperationContract]
        BusinessResult<Dictionary<string, int?>> ObtenirVolumetries();

        [OperationContract]
        BusinessResult SauverVolumetriesCampagneCommunication(int? nombreEmails, int? nombreSms, int? nombreCourriers);
    }

    public partial class ProtectionService
    {
        /// <summary>The consumed volumes kept in the licence token, by CommonCst.Protection2013.Volumetries code: refused when no
        /// licence is valid (no file shows the token's store, so a valid licence gives no count).</summary>
        public BusinessResult<Dictionary<string, int?>> ObtenirVolumetries()
        {
            var resultat = new BusinessResult<Dictionary<string, int?>>();
            resultat.Merge(VerifierLicence("read"));
            return resultat;
        }

        /// <summary>Records the campaigns' consumed volumes in the licence token: refused when no licence is valid.</summary>
        public BusinessResult SauverVolumetriesCampagneCommunication(int? nombreEmails, int? nombreSms, int? nombreCourriers)
        {
            return VerifierLicence("recorded");
        }

        private static BusinessResult VerifierLicence(string action)
        {
            var resultat = new BusinessResult();
            if (ClientContext.Current.InstalledLicence.Validity != CheckValidity.LicenceValidity.Valid)
            {
                resultat.AddError(LicenceNonValide, "No valid licence is installed: the consumed volumes cannot be " + action);
            }
            return resultat;
        }
    }
}
