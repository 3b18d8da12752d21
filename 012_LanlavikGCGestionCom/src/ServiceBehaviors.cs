// Missing from the first commit, written from its callers (PrestashopService, PrestashopStreamingService): GC's
// [ServiceBehavior] namespace, which only names the service in the WSDL metadata.
namespace Lanlavik.GC.GestionCom
{
    public static class ServiceBehaviors
    {
        // no file shows this value; chosen: WCF's default
        public const string NAMESPACE_SERVICE_GESTIONCOMMERCIALE = "http://tempuri.org/";
    }
}
