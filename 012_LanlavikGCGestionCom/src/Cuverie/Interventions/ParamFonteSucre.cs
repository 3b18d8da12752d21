// Missing from the first commit, written from its callers (part 006 ParamFonteSucreDAL/ParamFonteSucreService, part 015
// FonteSucreView): the estate's sugar-melting setting, the quantity of sugar melted in kg (Cuverie.ParamFonteSucre).
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class ParamFonteSucre
    {
        [DataMember] public decimal? QuantiteFonteKgSucre { get; set; }
    }
}
