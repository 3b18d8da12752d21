// Missing from the first commit, written from its data access (part 006 ImportDonneesDAL, table Cuverie.ParamImportDonnees):
// the estate's three flags telling which first imports have been done.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Entities.Common
{
    [DataContract]
    public partial class ParamImportDonnees
    {
        [DataMember]
        public bool ImportParamRealise { get; set; }

        [DataMember]
        public bool ImportVinAlcOuHistoriqueRealise { get; set; }

        [DataMember]
        public bool ImportInventaireIntrants { get; set; }
    }
}
