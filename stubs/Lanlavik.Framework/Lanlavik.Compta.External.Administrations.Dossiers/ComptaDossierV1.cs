// Stand-in for the maker's accounting product reached from the GC (Lanlavik.Compta.External.*):
// its V1 folder settings and the folder service that reads them (reached through the ServiceProvider).
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.Administrations.Dossiers
{
    [DataContract]
    public partial class DossierParamV1
    {
        [DataMember] public string CodeRadicalClient { get; set; }
        [DataMember] public string CodeRadicalFournisseur { get; set; }
        [DataMember] public int LongueurCompte { get; set; }
        [DataMember] public int NbCaracRadicalTiers { get; set; }
    }
}

namespace Lanlavik.Compta.External.Common.Dossiers
{
    [ServiceContract]
    public partial interface IDossierServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<Lanlavik.Compta.External.Administrations.Dossiers.DossierParamV1> ChargerDossierParam(ExternalContextV1 contexte, Guid entrepriseId);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Intervalles
{
    [ServiceContract]
    public partial interface IIntervalleServiceV1
    {
        /// <summary>The accounts of one numbered interval of the company, as "count,start,end,...".</summary>
        [OperationContract]
        SimpleBusinessResultV2<string> ChargerDetailIntervalle(ExternalContextV1 contexte, Guid entrepriseId, short numeroIntervalle);
    }
}
