// GC's own UI entity (Lanlavik GC client): the data that the Reglement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public partial class ReglementUI
    {
        public Guid Id { get; set; }
        // not nullable: the payments' transformation to the native side (ReglementUITransformation, 015) gives it to
        // ReglementInterop.NrReglement (an int) as it is; the view reads it as a nullable value
        public int NrReglement { get; set; }
        public Guid SocieteId { get; set; }
        public Guid TiersId { get; set; }
        public string ModeReglementCode { get; set; }
        // not nullable: the connector's reception summary gives an allocation line (MvtAffectation, decimal and date) these
        // values as they are; the view reads them as nullable values
        public decimal Montant { get; set; }
        public decimal Ecart { get; set; }
        public DateTime Dt { get; set; }
        public List<MvtAffectation> Affectations { get; set; } = new List<MvtAffectation>();
        public string DeviseCode { get; set; }
        public string CptBq { get; set; }
        public Guid SiteId { get; set; }
        public string ModeSaisie { get; set; }
        public string Reference { get; set; }
    }
}
