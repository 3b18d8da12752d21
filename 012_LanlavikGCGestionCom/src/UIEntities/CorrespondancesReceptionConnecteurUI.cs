// GC's own UI entity (Lanlavik GC client): the data that the CorrespondancesReceptionConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class CorrespondancesReceptionConnecteurUI
    {
        public CorrespondancesReceptionConnecteur CorrespondancesReception { get; set; }
        public ModeCommunicationConnecteurEnum ModeCommunicationConnecteur { get; set; }
    }
}
