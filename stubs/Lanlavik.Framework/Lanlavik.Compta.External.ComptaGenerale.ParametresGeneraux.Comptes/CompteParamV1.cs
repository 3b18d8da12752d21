// Stand-in for the maker's accounting product reached from the GC (Lanlavik.Compta.External...Comptes): an account of the
// dossier read by id, for a company and accounting year. The product is outside these sources; its services are reached
// through the ServiceProvider.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    [DataContract]
    public partial class CompteParamV1
    {
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid ExerciceId { get; set; }
    }

    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<CompteV1> ChargerCompteDossierParId(ExternalContextV1 contexte, CompteParamV1 parametres, Guid compteId);
    }
}
