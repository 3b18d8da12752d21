// Stand-in for the maker's framework (Lanlavik.Progiciel.*): the client's connection context, the
// installed licence, the domain (database) set-up and the application shell. The maker's sign-in,
// licence and domain-creation services are not part of these sources: no licence is ever
// installed (the installed licence is always invalid), and the start-up and domain creation refuse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class AuthenticatedUser
    {
        public string Login { get; set; }
        public SecureString ClientPassword { get; set; }
    }

    /// <summary>Who is connected, to which domain (dossier) and database.</summary>
    public partial class ClientContext : IDisposable
    {
        private static readonly ClientContext _current = new ClientContext();

        public ClientContext()
        {
            DomainId = -1;
            AuthenticatedUser = new AuthenticatedUser();
            Language = CultureInfo.CurrentUICulture;
            InstalledLicence = InstalledLicenceBase.NoLicence;
        }

        public static ClientContext Current
        {
            get { return _current; }
        }

        public int DomainId { get; set; }
        public string DataBaseName { get; set; }
        public string DataSetLabel { get; set; }
        public string ClientId { get; set; }
        public string Password { get; set; }
        public string RadicalApplication { get; set; }
        public CultureInfo Language { get; set; }
        public AuthenticatedUser AuthenticatedUser { get; set; }
        public InstalledLicenceBase InstalledLicence { get; private set; }

        public void CopyFrom(ClientContext other)
        {
            Requires.NotNull(other, "other");
            DomainId = other.DomainId;
            DataBaseName = other.DataBaseName;
            DataSetLabel = other.DataSetLabel;
            ClientId = other.ClientId;
            Password = other.Password;
            RadicalApplication = other.RadicalApplication;
            Language = other.Language;
            AuthenticatedUser = other.AuthenticatedUser;
        }

        public void CopyToExternalContext(ExternalContextV1 external)
        {
            Requires.NotNull(external, "external");
            external.DomainId = DomainId;
            external.ClientId = ClientId;
            external.UserLogin = AuthenticatedUser.Login;
            external.Language = Language == null ? null : Language.Name;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The caller's context passed to the external services (V1).</summary>
    [DataContract]
    public partial class ExternalContextV1
    {
        [DataMember] public int DomainId { get; set; }
        [DataMember] public string ClientId { get; set; }
        [DataMember] public string UserLogin { get; set; }
        [DataMember] public string Language { get; set; }
    }

    [DataContract]
    public partial class SimpleViolationV2
    {
        [DataMember] public SimpleViolationLevelV2 Level { get; set; }
        [DataMember] public string Message { get; set; }
    }

}

// The callers reach the external services' result in Lanlavik.Data.
namespace Lanlavik.Data
{
    using Lanlavik.Progiciel.ServiceModel;

    // In Lanlavik.Data, where ComptaInteropService (which opens no Progiciel namespace) names it too.
    public enum SimpleViolationLevelV2
    {
        INFORMATION,
        ERROR,

        // named by callers; no file shows its code
        Critical,
    }

    /// <summary>The result of an external service (V2): its violations, and whether it succeeded.</summary>
    [DataContract]
    public partial class SimpleBusinessResultV2
    {
        private List<SimpleViolationV2> _violations = new List<SimpleViolationV2>();

        [DataMember]
        public List<SimpleViolationV2> Violations
        {
            get { return _violations; }
            set { _violations = value; }
        }

        public bool IsSuccess
        {
            get { return !_violations.Exists(v => v.Level == SimpleViolationLevelV2.ERROR); }
        }
    }

    [DataContract]
    public partial class SimpleBusinessResultV2<T> : SimpleBusinessResultV2
    {
        [DataMember] public T Value { get; set; }
    }
}

namespace Lanlavik.Progiciel.Data.Licence
{
    public static partial class CheckValidity
    {
        public enum LicenceValidity
        {
            Valid,
            Invalid,
            OutDated,
        }
    }

    public enum ClientKind
    {
        Customer,
        School,
    }

    // a module of the installed licence: the licence's module (its code), which the settings duplication reads as one
    public partial class LicenceModule : Lanlavik.Progiciel.Data.Licence.Module
    {
    }

    public partial class Volume
    {
        public string Code { get; set; }
        public decimal Value { get; set; }
    }

    public partial class VolumeCollection : List<Volume>
    {
    }

    public partial class LicenceDomain
    {
        public int Id { get; set; }
        // the domain's name, read by the first administrator's creation
        public string Name { get; set; }
    }

    /// <summary>
    /// The licence installed on this computer. None is ever installed here: NoLicence is invalid,
    /// has no module, no volume and no domain.
    /// </summary>
    public partial class InstalledLicenceBase
    {
        public static readonly InstalledLicenceBase NoLicence = new InstalledLicenceBase();

        private InstalledLicenceBase()
        {
            Validity = CheckValidity.LicenceValidity.Invalid;
            Modules = new List<LicenceModule>();
            Volumes = new VolumeCollection();
            Domain = new LicenceDomain { Id = -1 };
        }

        public CheckValidity.LicenceValidity Validity { get; private set; }
        public IList<LicenceModule> Modules { get; private set; }
        public VolumeCollection Volumes { get; private set; }
        public LicenceDomain Domain { get; private set; }
        public string ClientId { get; private set; }
        public string ApplicationName { get; private set; }
        public bool IsDemo { get; private set; }
        public ClientKind ClientKind { get; private set; }
    }
}

namespace Lanlavik.Progiciel.Licence.InternalProtection
{
    /// <summary>The maker's internal protection. It refuses: no computer is one of the maker's own.</summary>
    public static partial class InternalLicenceProvider
    {
        public static BusinessResult<bool> IsEmployeeMachine(bool checkOnline)
        {
            return new BusinessResult<bool> { Value = false };
        }
    }
}

namespace Lanlavik.Progiciel.Startup
{
    public enum StartupMode
    {
        Normal,
        LogInOnly,
        LogInOnlyBasedOnCode,
    }

    public enum ForcingMode
    {
        None,
        DomaineSelection,
    }

    public enum AfterDomainIsSelectedResult
    {
        Continue,
        Exit,
        ModuleOutdated,
    }

    public partial class AuthenticationFailException : Exception
    {
        public AuthenticationFailException(string message)
            : base(message)
        {
        }
    }

    public partial class ClientAuthenticationInfo
    {
        public string UserLogin { get; set; }
        public string UserPass { get; set; }
        public int DomainId { get; set; }
        public string ClientId { get; set; }
    }

    /// <summary>What to sign in with, when the program signs in by itself.</summary>
    public partial class ByCodeAuthenticationInfo
    {
        public string DomainDataSetLabel { get; set; }
        public ClientAuthenticationInfo AuthenticationInfo { get; set; }
    }

    public interface IByCodeAuthenticationInfoProvider
    {
        ByCodeAuthenticationInfo GetAuthenticationInfo();
    }

    public partial class StartupManager
    {
        public StartupManager(StartupMode mode)
        {
            Mode = mode;
        }

        public StartupMode Mode { get; private set; }
    }
}

namespace Lanlavik.Progiciel.Data.Domain
{
    public partial class ApplicationDescription
    {
        public string ApplicationPath { get; set; }
    }

    public partial class DatabaseInitializationInfo
    {
        public string DataSetLabel { get; set; }
        public string DataSource { get; set; }
    }

    public partial class LicenceInfo
    {
        public InstalledLicenceBase Licence { get; set; }
    }

    public partial class DomainInitializationInfo
    {
        public DatabaseInitializationInfo DataBaseInitializationInfo { get; set; }
        public LicenceInfo LicenceInfo { get; set; }
    }

    public partial class CreatedDomain
    {
        public string DataBaseName { get; set; }
    }

    public partial class DomainInitializationResponse
    {
        public DomainInitializationResponse()
        {
            Br = new BusinessResult();
        }

        public BusinessResult Br { get; set; }
        public CreatedDomain CreatedDomain { get; set; }
    }
}

namespace Lanlavik.Progiciel.Domain
{
    using Lanlavik.Progiciel.Data.Domain;

    /// <summary>
    /// Creates a domain (a dossier's database) on the maker's platform. That platform is not part of
    /// these sources: the creation is refused.
    /// </summary>
    public partial class DataBaseProvider
    {
        public static readonly int DomainCreationNotAvailable = BusinessErrorKinds.GetNewId(990000, 1);

        public virtual DomainInitializationResponse CreateDomain(string dataSource, ApplicationDescription applicationInfo, DomainInitializationInfo initializationInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            br.AddError(DomainCreationNotAvailable, "The maker's domain creation is not available.");
            var response = new DomainInitializationResponse();
            response.Br.Merge(br);
            return response;
        }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// The application shell: its folders and version, and the sign-in start-up, which is the maker's
    /// and is not part of these sources (it refuses).
    /// </summary>
    public partial class Application
    {
        public static readonly int StartupNotAvailable = BusinessErrorKinds.GetNewId(990000, 2);
        private static Application _current = new Application();

        public static Application Current
        {
            get { return _current; }
        }

        public event EventHandler Closing;

        public string ProgramPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public string ParamsPath
        {
            get { return Lanlavik.Progiciel.Configuration.ComputerInformations.UserApplicationDirectoryPath; }
        }

        public string ReleaseInformation
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(); }
        }

        public StartupManager StartupManager { get; set; }

        public StartupManager BuildStartupManager(StartupMode mode)
        {
            return new StartupManager(mode);
        }

        /// <summary>Ends the user's session: nobody is signed in any more.</summary>
        public void LogOff()
        {
            ClientContext.Current.AuthenticatedUser = new AuthenticatedUser();
            ClientContext.Current.DomainId = -1;
        }

        public BusinessResult LaunchStartingProcess(ForcingMode mode, bool interactive)
        {
            var br = new BusinessResult();
            br.AddError(StartupNotAvailable, "The maker's sign-in start-up is not available.");
            return br;
        }

        public void Close()
        {
            var closing = Closing;
            if (closing != null)
            {
                closing(this, EventArgs.Empty);
            }
        }
    }
}

namespace Lanlavik.Application.RemotingContracts
{
    /// <summary>What the application's master file says of the customer: country and copyright.</summary>
    public partial class MasterInformations
    {
        public string CountryCode { get; set; }
        public string CustomerCopyright { get; set; }
    }
}

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public partial class TreatmentReportInformation
    {
        // Callers give it the information's code (CommonCst.GCTreatmentReportInformation).
        [DataMember] public string Id { get; set; }
        [DataMember] public string Comment { get; set; }
    }

    /// <summary>A report of a treatment, kept in the dossier's journal.</summary>
    [DataContract]
    public partial class TreatmentReport
    {
        private System.Collections.ObjectModel.Collection<TreatmentReportInformation> _informations = new System.Collections.ObjectModel.Collection<TreatmentReportInformation>();

        [DataMember] public Guid Id { get; set; }
        [DataMember] public int TreatmentTypeId { get; set; }
        [DataMember] public string Title { get; set; }
        // Callers read and write it as characters (new string(tr.Comment), text.ToArray()).
        [DataMember] public char[] Comment { get; set; }
        [DataMember] public string UserCode { get; set; }
        [DataMember] public string ComputerName { get; set; }
        [DataMember] public string CodeSite { get; set; }
        [DataMember] public DateTime StartDate { get; set; }
        [DataMember] public DateTime? EndDate { get; set; }
        [DataMember] public TreatmentState TreatmentState { get; set; }

        [DataMember]
        public System.Collections.ObjectModel.Collection<TreatmentReportInformation> TreatmentReportInformations
        {
            get { return _informations; }
            set { _informations = value; }
        }
    }
}
