// GC's own UI entity (Lanlavik GC client): the data that the FiltreAvanceExpedition screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class FiltreAvanceExpeditionUI
    {
        public List<System.Guid> ListeComiteEntrepriseId { get; set; } = new List<System.Guid>();
        public List<System.Guid> ListeParrainId { get; set; } = new List<System.Guid>();
        public System.Nullable<bool> EstDocAvecNrExpedition { get; set; }
        public System.Nullable<bool> EstDocAvecEditionExped { get; set; }
        public string Reference { get; set; }
        public string ZoneAlphaNum { get; set; }
        public List<string> ZoneAlphaNumListe { get; set; } = new List<string>();
        public System.Nullable<bool> NonComptabilises { get; set; }
        public System.Nullable<bool> Comptabilises { get; set; }
        public System.Nullable<System.Guid> ActionCom { get; set; }
    }
}
