// Missing from the first commit, written from its callers (part 006 ParamInterventionDAL, ParamEntretienDAL): the depot a company destocks from.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamDepotDestockageEntreprise
    {
        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember]
        public Guid? DepotDestockageId { get; set; }
    }
}
