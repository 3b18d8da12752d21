// Missing from the first commit, written from its callers (part 015's till: TPVUIRules, the till ticket, the till opening
// and the monthly closing): the contract of the sessions of an applicative module that is not free (one open session per
// module, user and site), served by part 014's ModuleApplicatifSessionService.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Protection
{
    [ServiceContract]
    [StandardFaults]
    public interface IModuleApplicatifSessionService : IServiceBase
    {
        /// <summary>Opens the user's session of the module on the site; when one is open already, the result holds
        /// BusinessErrorKindsCommon.Protection2013.ErreurPKModuleSession and that session.</summary>
        [OperationContract]
        BusinessResult<ModuleApplicatifSession> OuvrirSession(string moduleCode, System.Guid utilisateurId, System.Guid siteId);

        /// <summary>Renews an open session (its last renewal is now, its token moves on).</summary>
        [OperationContract]
        BusinessResult<ModuleApplicatifSession> RenouvelerSession(ModuleApplicatifSession session);

        /// <summary>Closes a session.</summary>
        [OperationContract]
        BusinessResult FermerSession(ModuleApplicatifSession session);

        /// <summary>The sessions of the module open now.</summary>
        [OperationContract]
        BusinessResult<List<ModuleApplicatifSession>> ChargerListeSessionOuverteParModule(string moduleCode);
    }
}
