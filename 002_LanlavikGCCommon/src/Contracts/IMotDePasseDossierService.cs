// Missing from the first commit, written from its callers (part 015's till identification, SaisieIdentificationTPVModule):
// the contract of the dossier's password (the password that locks the till and its day opening and closing), kept in the
// GC's table Commun.MotDePasseDossier.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    [ServiceContract]
    public partial interface IMotDePasseDossierService
    {
        /// <summary>True when the dossier has a password.</summary>
        [OperationContract]
        BusinessResult<bool> ExisteMotDePasseDossier();

        /// <summary>True when the password given (in its encoded form) is the dossier's.</summary>
        [OperationContract]
        BusinessResult<bool> VerifierMotDePasseDossier(string motDePasseCrypte);
    }
}
