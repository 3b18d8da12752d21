// Missing from the first commit, written from its callers (part 015's assistance screens: the capsule-type update and the
// bag-in-box/bottle switch of a capsule): the contract of the changes made to the capsules of the excise-accounting
// settings. Its service is part 014's ComptaMatParamFixeService, hosted by the server start.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    [StandardFaults]
    public interface IComptaMatParamFixeService : IServiceBase
    {
        /// <summary>Switches a capsule between bag-in-box and bottle (enBouteille: it becomes a bottle capsule).</summary>
        [OperationContract]
        BusinessResult ChangerBibBtCapsule(Guid capsuleId, ParametreCst.TypeCapsuleEnum typeCapsule, string couleurCapsuleId, decimal volume, Guid? conditionnementId, bool enBouteille);

        /// <summary>Gives the capsules of these codes, of the origin type, the destination type.</summary>
        [OperationContract]
        BusinessResult ChangerTypeCapsule(ParametreCst.TypeCapsuleEnum typeCapsuleOrigine, List<string> codesCapsules, ParametreCst.TypeCapsuleEnum typeCapsuleDestination);
    }
}
