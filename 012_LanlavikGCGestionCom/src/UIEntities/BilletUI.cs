// GC's own UI entity (Lanlavik GC client): the data that the Billet screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse
{
    public partial class BilletUI
    {
        public decimal Qt { get; set; }
        public decimal Valeur { get; set; }
        public decimal Mt { get; set; }
        public string Libelle { get; set; }
        public string Ressource { get; set; }
        public string Devise { get; set; }
        public string CodePays { get; set; }
        public ReglementCst.TypeRessource TypeRessourceId { get; set; }
    }
}
