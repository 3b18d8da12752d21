// GC's own UI entity (Lanlavik GC client): the data that the CorrespondanceTiersConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class CorrespondanceTiersConnecteurUI
    {
        public System.Guid ConnecteurId { get; set; }
        public Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceTiersConnecteur Correspondance { get; set; }
        public string CodeTiersGC { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string CodePostal { get; set; }
        public string Commune { get; set; }
    }
}
