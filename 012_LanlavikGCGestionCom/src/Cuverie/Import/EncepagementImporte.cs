// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class EncepagementImporte
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string ParcelleCode { get; set; }

        [DataMember]
        public string CepageCode { get; set; }

        [DataMember]
        public string FamPdtCode { get; set; }

        [DataMember]
        public DateTime? DtPlantation { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }

        [DataMember]
        public double Surface { get; set; }
    }
}
