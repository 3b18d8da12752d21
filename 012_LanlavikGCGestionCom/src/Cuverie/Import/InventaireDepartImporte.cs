// Missing from the first commit, written from its callers (part 013's ImportInventairesDepartRules, part 006's
// ImportInventairesService): a line of an opening-inventory import file, with the codes of what it refers to.
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Inventaire.Import
{
    [DataContract]
    public partial class InventaireDepartImporte
    {
        [DataMember] public int NumeroLigne { get; set; }
        [DataMember] public DateTime? DateInventaire { get; set; }
        [DataMember] public string SocieteCode { get; set; }
        [DataMember] public string ContenantCode { get; set; }
        [DataMember] public TypeContenantEnum ContenantType { get; set; }
        [DataMember] public string ModeleBarriqueCode { get; set; }
        [DataMember] public int NbBarriques { get; set; }
        [DataMember] public decimal VolumeEntre { get; set; }
        [DataMember] public string ProduitCode { get; set; }
        [DataMember] public string MillesimeCode { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public string StadeCode { get; set; }
        [DataMember] public int NbJoursCuves { get; set; }
        [DataMember] public int NbJoursBarriques { get; set; }
        [DataMember] public int NbJoursBt { get; set; }
        [DataMember] public int NbJoursBtDegorgee { get; set; }
    }
}
