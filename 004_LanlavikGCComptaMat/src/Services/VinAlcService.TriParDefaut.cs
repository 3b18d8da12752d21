// Missing from the first commit, written from its callers (part 005's DRM print screen, which repairs an incomplete sort
// order of the wines and spirits before it lists them): the service's existing VinAlcTrierParDefaut, now in its contract.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        void VinAlcTrierParDefaut(out BusinessResult businessResult);
    }
}
