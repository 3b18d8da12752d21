// Stand-in for the maker's framework (Lanlavik.Progiciel.ServiceModel.ServiceContext): the domain (dossier)
// of the current service call. The calls carry no domain here: it is the server start's setting GCServer.DomaineId.
using System.Configuration;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ServiceContext
    {
        public int DomainId
        {
            get { return int.Parse(ConfigurationManager.AppSettings["GCServer.DomaineId"]); }
        }
    }
}
