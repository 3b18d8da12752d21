// Missing from the first commit, written from its callers (part 006 ParamDegorgementDAL): the disgorging settings.
using System.Runtime.Serialization;
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class ParamDegorgement
    {
        [DataMember]
        public double? ConcentrationMCR { get; set; }

        [DataMember]
        public bool NumerotationAutomatique { get; set; }

        [DataMember]
        public TypeAdditionEnum DernierTypeAddition { get; set; }

        [DataMember]
        public bool ExpanderBVD { get; set; }

        [DataMember]
        public bool ExpanderRetourDoseuse { get; set; }
    }
}
