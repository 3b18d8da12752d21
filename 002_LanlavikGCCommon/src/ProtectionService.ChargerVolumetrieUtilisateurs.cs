// Missing from the first commit, written from its caller (part 015's collaborators' list, which compares the users counted
// against the licence's user volume before a collaborator becomes a user): the consumed user volume, which the licence token
// keeps. No licence is ever installed here: reading it refuses, like the other consumed volumes.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial interface IProtectionService
    {
        [OperationContract]
        BusinessResult<int> ChargerVolumetrieUtilisateurs();
    }

    public partial class ProtectionService
    {
        /// <summary>The number of users counted in the licence token: refused when no licence is valid.</summary>
        public BusinessResult<int> ChargerVolumetrieUtilisateurs()
        {
            var resultat = new BusinessResult<int>();
            resultat.Merge(VerifierLicence("read"));
            return resultat;
        }
    }
}
