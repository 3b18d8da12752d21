// GC's own UI entity (Lanlavik GC client): the data that the EnvoiChorusPro screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro
{
    public partial class EnvoiChorusProUI
    {
        public System.Guid IdFictif { get; set; }
        public string Siret { get; set; }
        public string ReferenceAcheteur { get; set; }
        public string ReferenceCommande { get; set; }
        public System.Guid TiersId { get; set; }
        public string TypeDocument { get; set; }
        public string NumeroDocument { get; set; }
        public System.Nullable<bool> EstDocumentDefinitif { get; set; }
        public string CodeEntrepriseFacturante { get; set; }
        public string CodeClient { get; set; }
    }
}
