namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Proxy utilisé par les appelants: purge des mouvements métiers (one way avec grosses données en input)
    /// </summary>
    public class PurgeMvtMetiersServiceOneWayProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPurgeMvtMetiersServiceOneWay>
    {
        /// <summary>
        /// One-way purge proxy; all setup comes from the base class constructor.
        /// </summary>
        public PurgeMvtMetiersServiceOneWayProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Proxy utilisé par les appelants: purge des mouvements métiers, avec purge des mouvements liés
    /// </summary>
    public class PurgeMvtMetiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPurgeMvtMetiersService>
    {
        /// <summary>
        /// Purge proxy with linked movements; construction is left entirely to the base.
        /// </summary>
        public PurgeMvtMetiersServiceProxy()
        {
        }
    }
}
