// Stand-in for the maker's CFGIP platform (Lanlavik.CFGIP.General.Parametres.Droits): whether a user is linked to an
// application. The platform's services are reached through the ServiceProvider.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    public partial interface IParametresDroitsService
    {
        [OperationContract]
        bool UtilisateurEstLieApplication(string login, Lanlavik.CFGIP.Common.Application application, out BusinessResult br);
    }
}
