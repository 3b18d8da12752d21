// Missing from the first commit, written from its callers (part 006 DegustationDAL, AnalyseService): one line of the
// tastings list (the tasting, its company, profile and date, and the content and product tasted).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class DegustationListe
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid? ProfilMesuresId { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
    }
}
