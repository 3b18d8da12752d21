// Missing from the first commit, written from its caller (part 015's bag-in-box/bottle switch of a capsule, which refuses
// it for a company that has sent an electronic DRM): the member of the DRM service contract that says so for a company.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IDRMService
    {
        /// <summary>Vrai si une DRM dématérialisée clôturée existe pour un entrepôt fiscal de l'entreprise.</summary>
        [OperationContract]
        BusinessResult<bool> ExisterDRMDematClotureePourEntrepriseId(Guid entrepriseId);
    }
}
