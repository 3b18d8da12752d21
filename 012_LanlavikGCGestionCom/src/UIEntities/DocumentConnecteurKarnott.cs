// GC's own UI entity (Lanlavik GC client): the data that the DocumentConnecteurKarnott screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class DocumentConnecteurKarnott
    {
        public string LibelleDocument { get; set; }
        public int EquipmentSessionId { get; set; } // an int: KarnottUIRules (part 009) gathers the sessions into a set of ints
        // not nullable: the connector's reception summary gives a session left out (EquipmentSessionNonIntegreConnecteurKarnott,
        // int and dates) these values as they are; the view reads them as nullable values
        public int EquipmentId { get; set; }
        public Guid Id { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
