// Missing from the first commit, written from its callers (ContenuDAL1270's reader and writer, ContenuRules1270,
// ContenuService1270), modelled on Contenu: a content of a container at a date in the 1270 database.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Contenu1270 : IContenu1270
    {
        private List<TempsPassage1270> _tempsPassages = new List<TempsPassage1270>();

        public Guid Id { get; set; }
        public Guid? ContenantId { get; set; }
        public DateTime DtCreation { get; set; }
        public DateTime? HeureCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public Guid? ProduitId { get; set; }
        public Guid? MillesimeId { get; set; }
        public Guid? StadeId { get; set; }
        [QuantiteAttribute1270]
        public decimal QuantiteInitiale { get; set; }
        [QuantiteAttribute1270]
        public decimal QuantiteEcartTotale { get; set; }
        [QuantiteAttribute1270]
        public decimal QuantiteMvtStockTotale { get; set; }
        public double? Prix { get; set; }
        public TypeContenuEnum1270 TypeContenu { get; set; }
        public Guid UniteId { get; set; }
        public Guid? ZoneLibre1Id { get; set; }
        public Guid? ZoneLibre2Id { get; set; }
        public Guid? ZoneLibre3Id { get; set; }
        public Guid? ZoneLibre4Id { get; set; }
        public Guid? ZoneLibre5Id { get; set; }
        public Guid? ModeleBarriqueId { get; set; }
        public bool AUneAscendance { get; set; }
        public bool AUneDescendance { get; set; }

        public List<TempsPassage1270> TempsPassages
        {
            get { return _tempsPassages ?? (_tempsPassages = new List<TempsPassage1270>()); }
            set { _tempsPassages = value; }
        }
    }
}
