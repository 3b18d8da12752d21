namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Proxy utilisé par les appelants : Purge des mouvements de stocks avec purge des mouvements liés
    /// </summary>
    public class PurgeMvtStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPurgeMvtStockService>
    {
        /// <summary>
        /// Stock purge proxy with linked movements; nothing is set beyond the base constructor.
        /// </summary>
        public PurgeMvtStockServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Proxy utilisé par les appelants: purge des mouvements de stocks (one way avec grosses données en input)
    /// </summary>
    public class PurgeMvtStockServiceOneWayProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPurgeMvtStockServiceOneWay>
    {
        /// <summary>
        /// One-way stock purge proxy; the base constructor does all the setup.
        /// </summary>
        public PurgeMvtStockServiceOneWayProxy()
        {
        }
    }
}
