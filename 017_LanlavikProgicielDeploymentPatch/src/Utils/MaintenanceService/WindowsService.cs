using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using Lanlavik.Deployment.Stubs;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// A Windows service with the process that hosted it when it was listed. The host id is kept
    /// from that moment, so that its exit can still be awaited once the service is stopped.
    /// </summary>
    public class WindowsService
    {
        public WindowsService(ServiceController controller)
        {
            Controller = controller;
            HostProcessId = ServiceControlManager.GetHostProcessId(controller.ServiceName);
        }

        public ServiceController Controller { get; private set; }

        public int HostProcessId { get; private set; }

        public string ServiceName
        {
            get { return Controller.ServiceName; }
        }

        public string DisplayName
        {
            get { return Controller.DisplayName; }
        }

        public ServiceControllerStatus Status
        {
            get { return Controller.Status; }
        }

        /// <summary>
        /// The executable of the host process, null when no process hosts the service or when it
        /// cannot be inspected.
        /// </summary>
        public string ActualHostProcessExecutablePath
        {
            get
            {
                if (HostProcessId == 0)
                {
                    return null;
                }

                try
                {
                    return Process.GetProcessById(HostProcessId).MainModule.FileName;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public void Refresh()
        {
            Controller.Refresh();
        }

        public static IEnumerable<WindowsService> GetServices()
        {
            return ServiceControlManager.GetServices().Select(controller => new WindowsService(controller));
        }

        /// <summary>The installed services among the given names, ignoring case.</summary>
        public static IEnumerable<WindowsService> GetServices(IEnumerable<string> serviceNames)
        {
            var names = serviceNames.ToList();
            return ServiceControlManager.GetServices()
                .Where(controller => names.Contains(controller.ServiceName, StringComparer.OrdinalIgnoreCase))
                .Select(controller => new WindowsService(controller));
        }
    }
}
