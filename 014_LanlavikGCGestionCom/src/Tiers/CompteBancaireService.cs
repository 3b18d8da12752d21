using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Bank-account service of the customer/supplier record: the BIC of a bank and branch, read from the bank directory.
    /// </summary>
    public class CompteBancaireService : ServiceBase, ICompteBancaireService
    {
        public BusinessResult<string> DonnerCodeBic(string codeBanque, string codeGuichet)
        {
            return CompteBancaireDAL.DonnerCodeBic(codeBanque, codeGuichet);
        }
    }
}
