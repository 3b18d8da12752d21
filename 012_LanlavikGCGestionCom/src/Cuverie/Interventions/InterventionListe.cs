// Missing from the first commit, written from its callers (part 006 InterventionDAL.ChargerInterventionListeParMouvementId and
// ChargerInterventionListeDepuisDataReader, TraçabiliteDAL): an intervention's line in a list, with its movement and, for
// stock entries and bottlings, the GestionCom stock movement linked to it.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class InterventionListe
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int Nr { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime? Heure { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public Guid? MiseBtId { get; set; }
        [DataMember] public Guid? ModeleInterventionId { get; set; }
        [DataMember] public Guid? MvtId { get; set; }
        [DataMember] public string TypeMvtId { get; set; }
        [DataMember] public MvtStockGC MvtStockGC { get; set; }
    }
}
