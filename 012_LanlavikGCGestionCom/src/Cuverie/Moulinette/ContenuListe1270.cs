// Missing from the first commit, written from its callers (InventaireDAL1270's reader, ContenuListeRules1270, ContenuRules1270,
// TempsPassageRules1270), modelled on ContenuListe: a 1270 content as listed at a date, with its container; for a group of
// containers, the ids of its members' contents.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenuListe1270 : IContenu1270
    {
        private List<TempsPassage1270> _tempsPassages = new List<TempsPassage1270>();
        private List<Guid> _contenusDuGroupe = new List<Guid>();

        public Guid Id { get; set; }
        public Guid? ContenantId { get; set; }
        public ContenantListe1270 ContenantListe { get; set; }
        public Guid? GroupeContenantsId { get; set; }
        public DateTime DtCreation { get; set; }
        public DateTime? HeureCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public Guid? ProduitId { get; set; }
        public Guid? MillesimeId { get; set; }
        public string CouleurId { get; set; }
        public Guid? FamPdtId { get; set; }
        public Guid? CuveeId { get; set; }
        public Guid? StadeId { get; set; }
        public string TypeProduitId { get; set; }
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
        public bool AUneDescendance { get; set; }

        public List<TempsPassage1270> TempsPassages
        {
            get { return _tempsPassages ?? (_tempsPassages = new List<TempsPassage1270>()); }
            set { _tempsPassages = value; }
        }

        public List<Guid> ContenusDuGroupe
        {
            get { return _contenusDuGroupe ?? (_contenusDuGroupe = new List<Guid>()); }
            set { _contenusDuGroupe = value; }
        }
    }
}
