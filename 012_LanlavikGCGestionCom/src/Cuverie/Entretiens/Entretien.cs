// Missing from the first commit, written from its callers (part 006 EntretienDAL/EntretienService, part 013 EntretienRules and
// EntretienTransformation): a maintenance (row of Cuverie.Entretien) with its operations and what it maintains.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class Entretien
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int Nr { get; set; }
        [DataMember] public DateTime DateEntretien { get; set; }
        [DataMember] public DateTime? HeureEntretien { get; set; }
        [DataMember] public DateTime DtHeureSaisie { get; set; }
        [DataMember] public Guid? MvtDiversId { get; set; }
        [DataMember] public string Observation { get; set; }
        [DataMember] public List<Guid> CollaborateursId { get; set; } = new List<Guid>();

        private List<EntretienDetail> _detail = new List<EntretienDetail>();
        private List<EntretienBatiment> _batiments = new List<EntretienBatiment>();
        private List<EntretienMateriel> _materiels = new List<EntretienMateriel>();
        private List<EntretienContenuGroupeContenant> _contenuGroupeContenant = new List<EntretienContenuGroupeContenant>();

        [DataMember]
        public List<EntretienDetail> Detail
        {
            get { return _detail ?? (_detail = new List<EntretienDetail>()); }
            set { _detail = value; }
        }

        [DataMember]
        public List<EntretienBatiment> Batiments
        {
            get { return _batiments ?? (_batiments = new List<EntretienBatiment>()); }
            set { _batiments = value; }
        }

        [DataMember]
        public List<EntretienMateriel> Materiels
        {
            get { return _materiels ?? (_materiels = new List<EntretienMateriel>()); }
            set { _materiels = value; }
        }

        [DataMember]
        public List<EntretienContenuGroupeContenant> ContenuGroupeContenant
        {
            get { return _contenuGroupeContenant ?? (_contenuGroupeContenant = new List<EntretienContenuGroupeContenant>()); }
            set { _contenuGroupeContenant = value; }
        }
    }
}
