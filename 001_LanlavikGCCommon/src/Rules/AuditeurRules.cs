using System;

namespace Lanlavik.GC.Common
{
    public static class AuditeurRules
    {
        /// <summary>Le système du poste : version, 32 ou 64 bits, et version du runtime .NET.</summary>
        public static string DonnerInfosOSPoste()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64 bits" : " 32 bits") + " - .NET " + Environment.Version;
        }
    }
}
