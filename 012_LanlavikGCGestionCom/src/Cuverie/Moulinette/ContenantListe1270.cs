// Missing from the first commit, written from its callers (InventaireDAL1270's reader, ContenantListeRules1270,
// ContenuListeRules1270), modelled on ContenantListe: a container as listed in the 1270 database.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenantListe1270
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public TypeContenantEnum1270 TypeContenant { get; set; }
        [QuantiteAttribute1270]
        public decimal Capacite { get; set; }
        public int? Hauteur { get; set; }
        public Guid EntrepriseId { get; set; }
        public Guid? LieuId { get; set; }
        public Guid? BatimentId { get; set; }
        public bool? Stockage { get; set; }
        public bool? Vinification { get; set; }
        public bool EstSurUnPlan { get; set; }
        public DateTime DtPremUti { get; set; }
        public DateTime? DtReforme { get; set; }
        public Guid? TypeCuveId { get; set; }
        public Guid? ModeleBarriqueId { get; set; }
        public Guid? CondiBtId { get; set; }
        public Guid? LotId { get; set; }
        public ContenantListeDetail1270 Detail { get; set; }
    }
}
