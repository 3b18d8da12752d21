// Member read by TraçabiliteRules and filled by ImportInventairesService: the passage times typed
// in for the detail, given to the content it creates.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InfosIntervDetail
    {
        [DataMember] public List<TempsPassage> TempsPassagesSaisis { get; set; } = new List<TempsPassage>();
    }
}
