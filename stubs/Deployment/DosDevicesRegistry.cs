// Stand-in for the registry key HKLM\SYSTEM\CurrentControlSet\Control\Session Manager\DOS Devices,
// where Windows keeps the drives substituted by "subst" (a value "X:" holding "\??\C:\Folder").
// This machine has no such registry: it answers as a machine with no substituted drive.
namespace Lanlavik.Deployment.Stubs
{
    public static class DosDevicesRegistry
    {
        /// <summary>The value stored for the drive (for example "X:"), null when it is not substituted.</summary>
        public static string GetValue(string driveName)
        {
            return null;
        }
    }
}
