using Lanlavik.Deployment.Stubs;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Second way to stop or start a service, by name, straight through the service control
    /// manager, used when the service's own controller failed. Throws when the request fails.
    /// </summary>
    public static class ServiceControllerHelper
    {
        public static void StopService(string serviceName)
        {
            ServiceControlManager.StopService(serviceName);
        }

        public static void StartService(string serviceName)
        {
            ServiceControlManager.StartService(serviceName);
        }
    }
}
