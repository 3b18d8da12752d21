// Stand-in for the Windows service control manager (ServiceController.GetServices,
// QueryServiceStatusEx, and the start/stop requests made by name), which this machine does not
// have. It answers as a machine on which no Windows service is installed: no service is listed,
// and a start or stop request names a service that does not exist.
using System;
using System.ServiceProcess;

namespace Lanlavik.Deployment.Stubs
{
    public static class ServiceControlManager
    {
        /// <summary>The installed services: none.</summary>
        public static ServiceController[] GetServices()
        {
            return new ServiceController[0];
        }

        /// <summary>The id of the process hosting the service, 0 when none does.</summary>
        public static int GetHostProcessId(string serviceName)
        {
            return 0;
        }

        public static void StopService(string serviceName)
        {
            throw new InvalidOperationException("The service " + serviceName + " is not installed on this machine.");
        }

        public static void StartService(string serviceName)
        {
            throw new InvalidOperationException("The service " + serviceName + " is not installed on this machine.");
        }
    }
}
