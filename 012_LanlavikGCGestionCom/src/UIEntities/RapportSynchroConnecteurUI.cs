// GC's own UI entity (Lanlavik GC client): the data that the RapportSynchroConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur
{
    public partial class RapportSynchroConnecteurUI
    {
        public System.Guid Id { get; set; }
        public Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur RapportSynchroConnecteur { get; set; }
    }
}
