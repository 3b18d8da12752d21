// GC's own UI entity (Lanlavik GC client): the data that the Identification screen edits, written from what its view and
// callers in part 015 read and write (the till's identification module names it Tiers.IdentificationUI).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class IdentificationUI
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Mdp { get; set; }
        public Guid SocieteId { get; set; }
        public bool? EstVendeurParDefaut { get; set; }
    }
}
