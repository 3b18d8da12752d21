// Missing from the first commit, written from its callers (TraçabiliteService, FicheInfoService): what to
// load of the traceability around a content.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class ParamChargementTraca
    {
        [DataMember] public Guid ContenuRacineId { get; set; }
        [DataMember] public int? ProfondeurMax { get; set; }
        [DataMember] public bool ChargerEntretiens { get; set; }
    }
}
