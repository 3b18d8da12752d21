// Missing from the first commit, written from its callers (part 013's ImportProfilsMesureRules, part 006's
// ImportSuiviVinificationService): a measure criterion of an imported profile, given by its code.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class CritereMesureImporte
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
