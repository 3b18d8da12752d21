// GC's own UI entity (Lanlavik GC client): the data that the RecapitulatifReceptionConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class RecapitulatifReceptionConnecteurUI
    {
        public List<TiersConnecteur> ListeTiersConnecteur { get; set; } = new List<TiersConnecteur>();
        public List<DocumentConnecteur> ListeDocumentConnecteur { get; set; } = new List<DocumentConnecteur>();
        public List<DocumentConnecteurKarnott> ListeDocumentConnecteurKarnott { get; set; } = new List<DocumentConnecteurKarnott>();
        public List<ReceptionArticleConnecteur> ListeReceptionArticleConnecteur { get; set; } = new List<ReceptionArticleConnecteur>();
    }
}
