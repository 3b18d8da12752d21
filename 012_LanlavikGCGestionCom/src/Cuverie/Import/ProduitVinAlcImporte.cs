// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class ProduitVinAlcImporte
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string TypeProduitId { get; set; }

        [DataMember]
        public string FamilleCode { get; set; }

        [DataMember]
        public Guid FamPdtId { get; set; }

        [DataMember]
        public string CuveeLibelle { get; set; }

        [DataMember]
        public Guid CuveeId { get; set; }

        [DataMember]
        public string CouleurId { get; set; }

        [DataMember]
        public string CahierChargesLibelle { get; set; }

        [DataMember]
        public string AutreInfoLibelle { get; set; }
    }
}
