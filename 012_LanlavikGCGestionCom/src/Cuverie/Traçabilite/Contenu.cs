// Missing from the first commit, written from its callers (ContenuDAL's reader, ContenuRules, IContenuRules):
// a content (lot of wine) of a container at a date, node of the traceability tree.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class Contenu : IContenu
    {
        private List<TempsPassage> _tempsPassages = new List<TempsPassage>();

        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? ContenantId { get; set; }
        [DataMember] public DateTime DtCreation { get; set; }
        [DataMember] public DateTime? HeureCreation { get; set; }
        [DataMember] public DateTime? DateModification { get; set; }
        [DataMember] public Guid? ProduitId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public decimal QuantiteInitiale { get; set; }
        [DataMember] public decimal QuantiteEcartTotale { get; set; }
        [DataMember] public decimal QuantiteMvtStockTotale { get; set; }
        [DataMember] public double? Prix { get; set; }
        [DataMember] public TypeContenuEnum TypeContenu { get; set; }
        [DataMember] public Guid UniteId { get; set; }
        [DataMember] public Guid? ZoneLibre1Id { get; set; }
        [DataMember] public Guid? ZoneLibre2Id { get; set; }
        [DataMember] public Guid? ZoneLibre3Id { get; set; }
        [DataMember] public Guid? ZoneLibre4Id { get; set; }
        [DataMember] public Guid? ZoneLibre5Id { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public bool AUneAscendance { get; set; }
        [DataMember] public bool AUneDescendance { get; set; }

        [DataMember]
        public List<TempsPassage> TempsPassages
        {
            get { return _tempsPassages ?? (_tempsPassages = new List<TempsPassage>()); }
            set { _tempsPassages = value; }
        }
    }
}
