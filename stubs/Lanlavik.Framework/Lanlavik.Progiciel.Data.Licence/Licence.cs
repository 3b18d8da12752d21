// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.Licence, Lanlavik.Progiciel.Data.Domain): the licence
// of a domain's client, read from the database and checked. It always refuses: no licence is ever installed, the
// domain's client is the holder of no licence, the database holds no licence, and GetLicence gives none with an error.
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Licence
{
    public partial class Activity
    {
        public string Code { get; set; }
    }

    public partial class Module
    {
        public string Code { get; set; }
    }

    public partial class InstalledLicence
    {
        public List<Activity> Activities { get; } = new List<Activity>();
        public List<Module> Modules { get; } = new List<Module>();
    }

    /// <summary>The licence stored for a client, domain and application (null when none).</summary>
    public delegate byte[] LicenceReader(string clientCode, int domainId, string applicationName);

    public static partial class DBLicenceProvider
    {
        /// <summary>No licence is stored.</summary>
        public static byte[] GetLicence(string clientCode, int domainId, string applicationName)
        {
            return null;
        }
    }

    public static partial class InstalledLicenceProvider
    {
        /// <summary>Error code of a licence that cannot be had.</summary>
        public const int LicenceNonInstallee = 1;

        /// <summary>Reads the stored licence and checks it: it refuses, no licence is ever installed.</summary>
        public static InstalledLicence GetLicence(string clientCode, int domainId, string applicationName, LicenceReader reader, out byte[] originalLicenceStream, out BusinessResult result)
        {
            originalLicenceStream = reader(clientCode, domainId, applicationName);
            result = new BusinessResult();
            result.AddError(LicenceNonInstallee, "No licence is installed for {0}", applicationName);
            return null;
        }
    }
}

namespace Lanlavik.Progiciel.Data.Domain
{
    public static partial class DomainSqlHelper
    {
        /// <summary>The codes of the domain's clients: the holder of the installed licence (none is installed).</summary>
        public static List<string> GetClientOfDomain(string applicationName, int domainId)
        {
            return new List<string> { Licence.InstalledLicenceBase.NoLicence.ClientId };
        }
    }
}
