using System.IO;
using Lanlavik.Deployment.Stubs;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    public static class DriveHelper
    {
        /// <summary>
        /// When the path lies on a drive substituted by "subst" (for example X: for C:\Folder), returns
        /// the same path on the real drive (C:\Folder\...); otherwise returns null.
        /// </summary>
        public static string TryGetPathFromRegistry(string path)
        {
            var root = Path.GetPathRoot(path);
            if (root == null || root.Length < 2 || root[1] != ':')
            {
                return null;
            }

            var substitutedTarget = DosDevicesRegistry.GetValue(root.Substring(0, 2).ToUpperInvariant());
            if (substitutedTarget == null)
            {
                return null;
            }

            if (substitutedTarget.StartsWith(@"\??\"))
            {
                substitutedTarget = substitutedTarget.Substring(4);
            }

            return Path.Combine(substitutedTarget, path.Substring(root.Length));
        }
    }
}
