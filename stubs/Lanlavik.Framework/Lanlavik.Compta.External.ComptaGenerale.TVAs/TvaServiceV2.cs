// Stand-in for the maker's accounting program reached from the GC (Lanlavik.Compta.External.ComptaGenerale.TVAs): the
// automatic creation of a company's VAT code from a reference code (the VAT lookup asks for it when a reference code is
// picked). The program is outside these sources; its services are reached through the ServiceProvider.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.TVAs
{
    /// <summary>The reference VAT code to copy into a company's accounting year.</summary>
    [DataContract]
    public partial class TVACreationParamV1
    {
        [DataMember] public string CodeTva { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid ExerciceId { get; set; }
    }

    public partial interface ITvaServiceV2
    {
        [OperationContract]
        SimpleBusinessResultV2<TVAV1> CreerTvaEnAutomatique(ExternalContextV1 contexte, TVACreationParamV1 parametres);
    }
}
