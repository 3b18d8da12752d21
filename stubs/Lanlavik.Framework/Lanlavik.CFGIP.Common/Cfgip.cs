// Stand-in for the maker's CFGIP platform (Lanlavik.CFGIP.*, Lanlavik.Progiciel.Data.PostalAddress,
// Lanlavik.Progiciel.Messaging): the applications, the rights on the functions, the users, the
// postal addresses, the address book, the messaging settings and the dashboard messages. The data
// providers call the platform's services through their contracts (ServiceProviderHelper).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.CFGIP.Common;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.Common
{
    public enum Application
    {
        GC,
        CO,
        // named by callers (IsaComptaModule): the accounting program, under another name
        ISACompta = CO,
        // The other applications the GC's files name.
        GestCom,
        GestionCommerciale,
        OUTILSGC,
        IsaPremium,
        Odyssey,
        GestionCommercialeXPBureau,
        CommuniqueXPBureau,
        Aucune,
        // named by callers (ComptaUIRules): the commercial accounting application
        ComptabiliteCommerciale,
    }

    [DataContract]
    public partial class InfosBase
    {
        [DataMember] public string Nom { get; set; }
        [DataMember] public string NomLogique { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    /// <summary>A function of an application, with the functions under it.</summary>
    [DataContract]
    public partial class Fonctionnalite
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public string ModuleApplicatifCode { get; set; }
        [DataMember] public List<Fonctionnalite> Fonctionnalites { get; set; }
    }

    public enum CriteresEtendueFonctionnalite
    {
        EtendueFonctionnalite,
        EtendueFonctionnaliteParente,
    }

    [ServiceContract]
    public partial interface IParametresDroitsService
    {
        [OperationContract]
        bool GestionDesDroitsActivee(Lanlavik.CFGIP.Common.Application application, out BusinessResult br);

        [OperationContract]
        List<Fonctionnalite> LireArbreFonctionnalites(Lanlavik.CFGIP.Common.Application application, out BusinessResult br);

        [OperationContract]
        List<Fonctionnalite> LireListeFonctionnalitesDroitsUtilisateur(Lanlavik.CFGIP.Common.Application application, string login, Guid societeId, CriteresEtendueFonctionnalite etendue, out BusinessResult br);
    }

    /// <summary>The rights settings of the platform, read through IParametresDroitsService.</summary>
    public partial class DroitsDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<DroitsDataProvider> DefaultDescription = new BusinessDataProviderDescription<DroitsDataProvider>(ObjectScope.Application);

        public bool GestionDesDroitsActivee(Lanlavik.CFGIP.Common.Application application, ref BusinessResult br)
        {
            BusinessResult result;
            var active = ServiceProviderHelper<IParametresDroitsService>.Instance.GestionDesDroitsActivee(application, out result);
            (br ?? (br = new BusinessResult())).Merge(result);
            return active;
        }

        public IEnumerable<Fonctionnalite> LireArbreFonctionnalites(Lanlavik.CFGIP.Common.Application application, out BusinessResult br)
        {
            return ServiceProviderHelper<IParametresDroitsService>.Instance.LireArbreFonctionnalites(application, out br);
        }

        /// <summary>The functions the user was given a right on, themselves (not their parents).</summary>
        public IEnumerable<Fonctionnalite> LireListeFonctionnalitesDroitsUtilisateur(Lanlavik.CFGIP.Common.Application application, string login, Guid societeId, out BusinessResult br)
        {
            // kept per application, user and company once read without error, until InvalidateCacheFonctionnalitesDroitsUtilisateur
            var cle = Tuple.Create(application, login, societeId);
            List<Fonctionnalite> fonctionnalites;
            lock (_fonctionnalitesDroitsUtilisateur)
            {
                if (_fonctionnalitesDroitsUtilisateur.TryGetValue(cle, out fonctionnalites))
                {
                    br = new BusinessResult();
                    return fonctionnalites;
                }
            }
            fonctionnalites = ServiceProviderHelper<IParametresDroitsService>.Instance.LireListeFonctionnalitesDroitsUtilisateur(application, login, societeId, CriteresEtendueFonctionnalite.EtendueFonctionnalite, out br);
            if (br == null || br.IsSuccess)
            {
                lock (_fonctionnalitesDroitsUtilisateur)
                {
                    _fonctionnalitesDroitsUtilisateur[cle] = fonctionnalites;
                }
            }
            return fonctionnalites;
        }

        private readonly Dictionary<Tuple<Lanlavik.CFGIP.Common.Application, string, Guid>, List<Fonctionnalite>> _fonctionnalitesDroitsUtilisateur = new Dictionary<Tuple<Lanlavik.CFGIP.Common.Application, string, Guid>, List<Fonctionnalite>>();
    }
}

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public enum ContenuUtilisateur
    {
        Simple,
        SimpleSansCaToujoursPresent,
        // named by callers; no file shows its code
        EMPTY,
        // named by callers (part 014 CollaborateurGCService); no file shows their codes
        ProfilUtilisateur,
        Application,
        Identite,
        IdentiteEtApplications,
        Identification,
        // named by the collaborators' list (015), which reads the users with their roles; no file shows its code: the next free value
        Role = 8,
    }

    [DataContract]
    public partial class Identification
    {
        [DataMember] public string Login { get; set; }
    }

    [DataContract]
    public partial class Utilisateur
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Identification Identification { get; set; }
    }

    [ServiceContract]
    public partial interface IUtilisateursService
    {
        [OperationContract]
        List<Utilisateur> LireListeUtilisateurs(Lanlavik.CFGIP.Common.Application application, ContenuUtilisateur contenu, out BusinessResult br);
    }
}

namespace Lanlavik.Progiciel.Data.PostalAddress
{
    [DataContract]
    public partial class City
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string PostalCode { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string RegionLevel2Code { get; set; }
    }

    [DataContract]
    public partial class RegionLevel2
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string CountryCodeIso { get; set; }
    }

    [DataContract]
    public partial class LocationFilter
    {
        [DataMember] public string CityId { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string PostalCode { get; set; }
        [DataMember] public string RegionLevel2Code { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    using Lanlavik.Progiciel.Data.PostalAddress;

    [ServiceContract]
    public partial interface IAdresseService
    {
        [OperationContract]
        City GetCity(LocationFilter filter, out BusinessResult br);

        [OperationContract]
        BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter);
    }

    /// <summary>The towns and regions of the platform, read through IAdresseService.</summary>
    public partial class CFGIPAdresseDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<CFGIPAdresseDataProvider> AppDescription = new BusinessDataProviderDescription<CFGIPAdresseDataProvider>(ObjectScope.Application);

        public City GetCity(LocationFilter filter, out BusinessResult br)
        {
            return ServiceProviderHelper<IAdresseService>.Instance.GetCity(filter, out br);
        }

        /// <summary>The town of the filter, with the service's violations, in one result.</summary>
        public BusinessResult<City> GetCity(LocationFilter filter)
        {
            BusinessResult br;
            var resultat = new BusinessResult<City> { Value = GetCity(filter, out br) };
            resultat.Merge(br);
            return resultat;
        }

        public BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter)
        {
            return ServiceProviderHelper<IAdresseService>.Instance.GetRegionLevel2(filter);
        }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers.CarnetAdresses
{
    using Lanlavik.Rights;

    [DataContract]
    public partial class CriteresListeCarnetAdresses
    {
        [DataMember] public string Filtre { get; set; }
    }

    [DataContract]
    public partial class TiersCarnetAdresses
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Nom { get; set; }
    }

    public interface ICarnetAdressesDataProvider
    {
        string ChaineVoirClient();
        string ChaineVoirColla();
        string ChaineVoirTiers();
        RightType VoirCheckBoxPourVoirColla();
        BusinessResult<List<TiersCarnetAdresses>> LireListeCarnetAdresses(CriteresListeCarnetAdresses criteresListeCarnetAdresses);
        BusinessResult<List<TiersCarnetAdresses>> LireListeCarnetAdressesParBloc(CriteresListeCarnetAdresses criteresListeCarnetAdresses, Guid idAPartirDe, out Guid idSuivant);
        BusinessResult<int> LireNombresAppelsServices(CriteresListeCarnetAdresses criteresListeCarnetAdresses);
    }

    [ServiceContract]
    public partial interface ICarnetAdressesService
    {
        [OperationContract]
        BusinessResult<List<TiersCarnetAdresses>> LireListeCarnetAdressesParBloc(CriteresListeCarnetAdresses criteres, Guid idAPartirDe, out Guid idSuivant);

        [OperationContract]
        BusinessResult<int> LireNombresAppelsServices(CriteresListeCarnetAdresses criteres);
    }
}

namespace Lanlavik.CFGIP.General.DashBoardMessages
{
    /// <summary>The messages of the platform's dashboard for one application.</summary>
    public abstract partial class CFGIPDashBoardMessageDataProviderBase : BusinessDataProviderBase
    {
        public abstract Lanlavik.CFGIP.Common.Application Application { get; }

        protected abstract string PlugInProductId { get; }

        protected abstract string ApplicationInfoV1 { get; }

        public abstract BusinessResult DoProcessAttachedFile(string localFilePath, string fileType);
    }
}

namespace Lanlavik.Progiciel.Messaging
{
    [DataContract]
    public partial class MessagingParameter
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [ServiceContract]
    public partial interface IMessagingParametersService
    {
        [OperationContract]
        BusinessResult<List<MessagingParameter>> GetMessagingParameters();

        [OperationContract]
        BusinessResult UpdateMessagingParameter(MessagingParameter parameter);
    }

    /// <summary>The messaging (e-mail) settings, read and saved through IMessagingParametersService.</summary>
    public partial class MessagingParametersDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<MessagingParametersDataProvider> DefautDescription = new BusinessDataProviderDescription<MessagingParametersDataProvider>(ObjectScope.Application);

        public BusinessResult<List<MessagingParameter>> GetMessagingParameters()
        {
            return ServiceProviderHelper<IMessagingParametersService>.Instance.GetMessagingParameters();
        }

        public BusinessResult UpdateMessagingParameter(MessagingParameter parameter)
        {
            return ServiceProviderHelper<IMessagingParametersService>.Instance.UpdateMessagingParameter(parameter);
        }
    }
}

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Entreprise
    {
        [DataMember] public string RaisonSociale { get; set; }
    }
}
