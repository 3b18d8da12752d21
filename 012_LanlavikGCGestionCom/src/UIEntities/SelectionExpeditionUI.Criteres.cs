// GC's own UI entity (Lanlavik GC client): the shipment selection's criteria, written from what the selection module
// (SelectionExpeditionModule) reads, writes and saves in its visual filters, and the documents its filter found.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Entities.Expeditions
{
    public partial class SelectionExpeditionUI
    {
        public DateTime? DateDocumentDebut { get; set; }
        public DateTime? DateDocumentFin { get; set; }
        public DateTime? DateLivraisonDebut { get; set; }
        public DateTime? DateLivraisonFin { get; set; }
        public DateTime? DatePreparationDebut { get; set; }
        public DateTime? DatePreparationFin { get; set; }
        public DateTime? DateExpeditionDebut { get; set; }
        public DateTime? DateExpeditionFin { get; set; }
        public bool? EstAvecBonCommande { get; set; }
        public bool? EstAvecBonLivraison { get; set; }
        public bool? EstAvecBonReservation { get; set; }
        public bool? EstAvecFacture { get; set; }
        public bool? EstAvecTransfertDepot { get; set; }
        public bool? EstAvecVenteDirecte { get; set; }
        public bool? EstAvecDocEditionExped { get; set; }
        public bool? EstDocSansNrExpedition { get; set; }
        public bool? EstDocAvecNrExpedition { get; set; }
        public bool? Comptabilises { get; set; }
        public bool? NonComptabilises { get; set; }
        public List<Guid> ListeClientId { get; set; } = new List<Guid>();
        public List<Guid> ListeClientLivreId { get; set; } = new List<Guid>();
        public List<Guid> ListeComiteEntrepriseId { get; set; } = new List<Guid>();
        public List<Guid> ListeDepotId { get; set; } = new List<Guid>();
        public List<Guid> ListeParrainId { get; set; } = new List<Guid>();
        public List<Guid> ListeSocieteId { get; set; } = new List<Guid>();
        public List<Guid> ListeTransporteurId { get; set; } = new List<Guid>();
        public List<Guid> ListeRepresentantId { get; set; } = new List<Guid>();
        public List<Guid> ListeNrExpedition { get; set; } = new List<Guid>();
        public List<Guid> ListeFoireSalon { get; set; } = new List<Guid>();
        public List<Guid> ListeFiltreDocumentId { get; set; } = new List<Guid>();
        public List<string> ZoneAlphaNumListe { get; set; } = new List<string>();
        public string NrDocuments { get; set; }
        public string Reference { get; set; }
        public string ZoneAlphaNum { get; set; }
        public Guid? ActionCom { get; set; }
    }
}
