// Missing from the first commit, written from its callers: a piece of cellar equipment, its category, type and dates.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Materiel
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public Guid? CategorieMaterielId { get; set; }

        [DataMember]
        public string TypeMaterielId { get; set; }

        [DataMember]
        public DateTime? DtAchat { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }

        [DataMember]
        public string Marque { get; set; }

        [DataMember]
        public string Observations { get; set; }
    }
}
