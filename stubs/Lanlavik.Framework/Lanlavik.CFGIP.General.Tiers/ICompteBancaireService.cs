// Stands in for the maker's bank-account service contract (Lanlavik.CFGIP.General.Tiers.ICompteBancaireService): the BIC of
// a bank and branch, which the customer/supplier record's bank section asks for. Hosted by the GC server start
// (014's CompteBancaireService).
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Tiers
{
    [ServiceContract]
    [StandardFaults]
    public interface ICompteBancaireService : IServiceBase
    {
        /// <summary>The BIC of the bank code and branch code; an empty value when the directory holds none.</summary>
        [OperationContract]
        BusinessResult<string> DonnerCodeBic(string codeBanque, string codeGuichet);
    }
}
