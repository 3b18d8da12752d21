// GC's own UI entity (Lanlavik GC client): the data that the CorrespondanceProduitConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur
{
    public partial class CorrespondanceProduitConnecteurUI
    {
        public System.Guid ProduitId { get; set; }
        public Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur Correspondance { get; set; }
    }
}
