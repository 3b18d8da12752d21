// GC's own UI entity (Lanlavik GC client): the data that the InfosTracabiliteDocument screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.TracabiliteSSCC
{
    public partial class InfosTracabiliteDocumentUI
    {
        public System.String AdresseFacture { get; set; }
        public System.String AdresseLivre { get; set; }
        public System.String CodeClientFacture { get; set; }
        public System.String NomClientFacture { get; set; }
        public System.String CodeClientLivre { get; set; }
        public System.String NomClientLivre { get; set; }
        public System.String DtFacturation { get; set; }
        public System.String DtLivraison { get; set; }
        public System.String NrLivraison { get; set; }
        public System.String NrDocument { get; set; }
        public System.String Societe { get; set; }
    }
}
