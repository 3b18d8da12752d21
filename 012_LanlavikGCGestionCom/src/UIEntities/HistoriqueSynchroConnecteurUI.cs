// GC's own UI entity (Lanlavik GC client): the data that the HistoriqueSynchroConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur
{
    public partial class HistoriqueSynchroConnecteurUI
    {
        public string CodeConnecteur { get; set; }
        public System.Guid ConnecteurId { get; set; }
        public System.Guid Id { get; set; }
        public List<HistoriqueErreurConnecteur> ListeHistoriqueErreurConnecteur { get; set; } = new List<HistoriqueErreurConnecteur>();
        public List<HistoriqueReceptionConnecteur> ListeHistoriqueReceptionConnecteur { get; set; } = new List<HistoriqueReceptionConnecteur>();
        public FiltreHistoriqueSynchroConnecteur Filtres { get; set; }
        public List<HistoriqueEnvoiConnecteur> ListeHistoriqueEnvoiConnecteur { get; set; } = new List<HistoriqueEnvoiConnecteur>();
    }
}
