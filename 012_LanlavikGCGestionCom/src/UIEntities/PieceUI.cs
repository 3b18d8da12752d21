// GC's own UI entity (Lanlavik GC client): the data that the Piece screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse
{
    public partial class PieceUI
    {
        public Decimal Qt { get; set; }
        public Decimal Valeur { get; set; }
        public Decimal Mt { get; set; }
        public String Libelle { get; set; }
        public String Ressource { get; set; }
        public String Devise { get; set; }
        public String CodePays { get; set; }
        public GestionCom.Reglements.ReglementCst.TypeRessource TypeRessourceId { get; set; }
    }
}
