// GC's own UI entity (Lanlavik GC client): the data that the ClientFournisseur screen edits, written from what its view and
// callers in part 015 read and write. Flags the record's transformation copies onto the stored records as bool are held as bool (its views read them as bool?).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ClientFournisseurUI
    {
        public Lanlavik.GC.GestionCom.Tiers.BlocNotesUI BlocNotes { get; set; }
        public string Code { get; set; }
        public System.Nullable<System.Guid> ComiteEntrepriseId { get; set; }
        public System.Nullable<bool> CommentaireModifie { get; set; }
        public bool ConsignesToutesAdrLivr { get; set; }
        public System.Guid FamilleTiersId { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsBanquesUI InformationsBanques { get; set; }
        public System.Guid Id { get; set; }
        public bool Inutilisable { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments ListeFormesDocuments { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers ListeValeursZonesLibresTiers { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.GestionMultiAdressesEnum LivrerAAdresseFact { get; set; }
        public string Nom { get; set; }
        public System.Nullable<System.Guid> ParrainId { get; set; }
        public string Prenom { get; set; }
        public bool RemarquesToutesAdrLivr { get; set; }
        public System.Nullable<System.Guid> Titre { get; set; }
        public Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination TypeDenomination { get; set; }
        public bool ValeursExpedToutesAdrLivr { get; set; }
        public bool Visibilite { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsFacturation InformationsFacturation { get; set; }
        public List<Lanlavik.GC.Common.Telephone> Telephones { get; set; } = new List<Lanlavik.GC.Common.Telephone>();
        public List<Lanlavik.GC.GestionCom.GRC.EvenementGRCListe> ListeRelationsGRC { get; set; } = new List<Lanlavik.GC.GestionCom.GRC.EvenementGRCListe>();
        public Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI ClientFournisseurEntrepriseUI { get; set; }
        public Lanlavik.CFGIP.General.Tiers.PersonnePhysique PersonnePhysique { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsComptables InformationsComptables { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.BanquesUI BanquesUI { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.RolesTiers GestionRolesTiers { get; set; }
        public List<Lanlavik.GC.GestionCom.Documents.TaxeUI> ListeTaxes { get; set; } = new List<Lanlavik.GC.GestionCom.Documents.TaxeUI>();
        public Lanlavik.GC.GestionCom.Tiers.RegroupementsTransfertsDocuments RegroupementsTransfertsDocuments { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsEDI InformationsEDI { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI InformationsGRCUI { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.InformationsAccises InformationsAccises { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.ListeAdressesLivraisonsUI ListeAdressesLivraisons { get; set; }
        public List<Lanlavik.GC.Common.Email> Emails { get; set; } = new List<Lanlavik.GC.Common.Email>();
        public string ErreurImport { get; set; }
        public Lanlavik.CFGIP.General.Tiers.Adresse AdresseTemporaire { get; set; }
        public Lanlavik.CFGIP.General.Tiers.Coordonnees CoordonneesTemporaire { get; set; }
    }
}
