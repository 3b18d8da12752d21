using System;

using IW.Common.Constantes;
using Lanlavik.Data;



namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Groupings of TypeDocumentEnum flags. Each property builds a new combined value on every
    /// read, so callers test membership with a bitwise AND or HasFlag against one of these masks.
    /// </summary>
    public static partial class DocumentCst
    {
        /// <summary>
        /// All document types handled, purchase quotes included. RetourLivraison, Avoir,
        /// AvoirAchat, RetourLivraisonAchat and Inconnu are left out of this mask, so a membership
        /// test on them returns false here.
        /// </summary>
        public static TypeDocumentEnum Documents
        {
            get
            {
                return TypeDocumentEnum.Devis | 
                       TypeDocumentEnum.Proforma | 
                                                                            TypeDocumentEnum.Reservation | 
                       TypeDocumentEnum.Commande | 
                       TypeDocumentEnum.Livraison | 
                                                 TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.ModeleMiss |         TypeDocumentEnum.ModeleFact |    
                                                           TypeDocumentEnum.FactureAchat | 
                                                           TypeDocumentEnum.ReservationAchat | 
                       TypeDocumentEnum.CommandeAchat | 
                       TypeDocumentEnum.LivraisonAchat | 
                       TypeDocumentEnum.DevisAchat | 
                       TypeDocumentEnum.TransfertDepot |
                       TypeDocumentEnum.Ticket;
            }
        }



        /// <summary>
        /// Sales-side types. Proforma and the ModeleMiss and ModeleFact templates are not part of
        /// this set, unlike in Documents.
        /// </summary>
        public static TypeDocumentEnum DocumentsVente
        {
            get
            {
                return TypeDocumentEnum.Devis | 
                       TypeDocumentEnum.Reservation | 
                       TypeDocumentEnum.Commande | 
                       TypeDocumentEnum.Livraison | 
                       TypeDocumentEnum.RetourLivraison | 
                       TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.Avoir |
                       TypeDocumentEnum.Ticket;
            }
        }



        /// <summary>
        /// Purchase-side types, which carry the A-prefixed codes. TransfertDepot and Ticket belong
        /// to neither the sales nor the purchase set.
        /// </summary>
        public static TypeDocumentEnum DocumentsAchat
        {
            get
            {
                return TypeDocumentEnum.FactureAchat | 
                       TypeDocumentEnum.AvoirAchat | 
                       TypeDocumentEnum.ReservationAchat | 
                       TypeDocumentEnum.CommandeAchat | 
                       TypeDocumentEnum.LivraisonAchat | 
                       TypeDocumentEnum.RetourLivraisonAchat | 
                       TypeDocumentEnum.DevisAchat;
            }
        }



        /// <summary>
        /// A mask holding a single flag, kept as a property so that it is used in the same way as
        /// the other groupings.
        /// </summary>
        public static TypeDocumentEnum DocumentsTrfDepot
        {
            get
            {
                return TypeDocumentEnum.TransfertDepot;
            }
        }

        /// <summary>
        /// Delivery and delivery-return types, on both the sales and the purchase side.
        /// </summary>
        public static TypeDocumentEnum DocumentsLivraison
        {
            get
            {
                return TypeDocumentEnum.Livraison | 
                       TypeDocumentEnum.RetourLivraison | 
                       TypeDocumentEnum.LivraisonAchat | 
                       TypeDocumentEnum.RetourLivraisonAchat;
            }
        }



        /// <summary>
        /// Invoices and credit notes, on both the sales and the purchase side.
        /// </summary>
        public static TypeDocumentEnum DocumentsFacture
        {
            get
            {
                return TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.Avoir | 
                       TypeDocumentEnum.FactureAchat | 
                       TypeDocumentEnum.AvoirAchat;
            }
        }

        

        /// <summary>
        /// Types that affect stock, reservations and orders included. Quotes, proformas and
        /// templates are absent, so they never count here.
        /// </summary>
        public static TypeDocumentEnum DocumentsGenerantStocks
        {
            get
            {
                return TypeDocumentEnum.Reservation | 
                       TypeDocumentEnum.Commande | 
                       TypeDocumentEnum.Livraison | 
                       TypeDocumentEnum.RetourLivraison | 
                       TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.Avoir | 
                       TypeDocumentEnum.FactureAchat | 
                       TypeDocumentEnum.AvoirAchat | 
                       TypeDocumentEnum.ReservationAchat | 
                       TypeDocumentEnum.CommandeAchat | 
                       TypeDocumentEnum.LivraisonAchat | 
                       TypeDocumentEnum.RetourLivraisonAchat | 
                       TypeDocumentEnum.TransfertDepot |
                       TypeDocumentEnum.Ticket;
            }
        }



        /// <summary>
        /// A narrower set than DocumentsGenerantStocks: reservations and orders (sales and
        /// purchase) are dropped, so only deliveries, invoices, returns, credits, transfers and
        /// tickets produce stock movements.
        /// </summary>
        public static TypeDocumentEnum DocumentsGenerantMouvementsStocks
        {
            get
            {
                return TypeDocumentEnum.Livraison | 
                       TypeDocumentEnum.RetourLivraison | 
                       TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.Avoir | 
                       TypeDocumentEnum.FactureAchat |
                       TypeDocumentEnum.AvoirAchat | 
                       TypeDocumentEnum.LivraisonAchat | 
                       TypeDocumentEnum.RetourLivraisonAchat | 
                       TypeDocumentEnum.TransfertDepot |
                       TypeDocumentEnum.Ticket;
            }
        }



        /// <summary>
        /// Returns and credit notes, i.e. the types whose quantities run in the opposite direction
        /// to their counterpart document.
        /// </summary>
        public static TypeDocumentEnum DocumentsInverses
        {
            get
            {
                return TypeDocumentEnum.RetourLivraison | 
                       TypeDocumentEnum.Avoir | 
                       TypeDocumentEnum.AvoirAchat | 
                       TypeDocumentEnum.RetourLivraisonAchat;
            }
        }
        


        /// <summary>
        /// Sales-side types plus depot transfers; returns and credit notes are excluded.
        /// </summary>
        public static TypeDocumentEnum DocumentsExpedition
        {
            get
            {
                return TypeDocumentEnum.Reservation | 
                       TypeDocumentEnum.Commande | 
                       TypeDocumentEnum.Livraison | 
                       TypeDocumentEnum.Facture | 
                       TypeDocumentEnum.TransfertDepot;
            }
        }

        /// <summary>
        /// The description strings match the LieuTaxationCode constants, so the enum name and the
        /// stored code are the same text.
        /// </summary>
        [EnumDescription("GestionCom.Documents.LieuTaxation")]
        public enum LieuTaxationEnum
        {
            [EnumValueDescription("N", "N")]
            N,

            [EnumValueDescription("UE", "UE")]
            UE,

            [EnumValueDescription("HUE", "HUE")]
            HUE,
        }

        /// <summary>
        /// Each member maps to a single-digit code. The code 6 has no member, so the stored code
        /// can't be derived from the member's integer position: TransportParInstallationFixe sits
        /// at position 6 but maps to "7".
        /// </summary>
        public enum ModeTransportEnum
        {
            [EnumValueDescription("0", "0")]
            Autre,
            [EnumValueDescription("1", "1")]
            TransportMaritime,
            [EnumValueDescription("2", "2")]
            TransportFeroviaire,
            [EnumValueDescription("3", "3")]
            TransportRoutier,
            [EnumValueDescription("4", "4")]
            TransportAerien,
            [EnumValueDescription("5", "5")]
            EnvoiPostal,            
            [EnumValueDescription("7", "7")]
            TransportParInstallationFixe,
            [EnumValueDescription("8", "8")]
            TransportParVoieNavigable,
            // named by the movement-title view (its default mode): road transport under another name
            Route = TransportRoutier,
        }

        /// <summary>
        /// The codes run from 1, while the implicit integer values start at 0, so code and integer
        /// differ by one (Expediteur = 0 ↔ "1").
        /// </summary>
        public enum OrganTransportEnum
        {
            [EnumValueDescription("1", "1")]
            Expediteur,
            [EnumValueDescription("2", "2")]
            Destinataire,
            [EnumValueDescription("3", "3")]
            ProprietaireMarchandise,
            [EnumValueDescription("4", "4")]
            Autre,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Aucun", "Aucun")]
            Aucun
        }

        
        /// <summary>
        /// The member names OE and ONE do not match their codes ENREG and NONEN; the code is taken
        /// from the attribute.
        /// </summary>
        public enum StatutMvtAcciseEnum
        {
            [EnumValueDescription("AUCUN", "AUCUN")]
            Aucun,
            [EnumValueDescription("AGREE", "AGREE")]
            Agree,
            [EnumValueDescription("ENREG", "ENREG")]
            OE,                        
            [EnumValueDescription("NONEN", "NONEN")]
            ONE,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Ce", "Ce")]
            Ce,
            [EnumValueDescription("HorsCe", "HorsCe")]
            HorsCe,
            [EnumValueDescription("HorsTerritoire", "HorsTerritoire")]
            HorsTerritoire,
            [EnumValueDescription("Travailleur", "Travailleur")]
            Travailleur,
            // named by the movement-title entry; no file shows their codes: their names stand as their codes
            [EnumValueDescription("AprésDistribution", "AprésDistribution")] AprésDistribution = 8,
            [EnumValueDescription("DepotTransitaire", "DepotTransitaire")] DepotTransitaire = 9,
            [EnumValueDescription("Transitaire", "Transitaire")] Transitaire = 10,
        }        

        /// <summary>
        /// The first attribute argument differs from the code for Jour and Heure ("jours"/"J",
        /// "heures"/"H"); Autre uses "A" for both.
        /// </summary>
        public enum TitreMvtDureeTranspType
        {
            [EnumValueDescription("jours", "J")]
            Jour,
            [EnumValueDescription("heures", "H")]
            Heure,
            [EnumValueDescription("A", "A")]
            Autre,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Aucun", "Aucun")]
            Aucun,
            // named by the movement-title view: days and hours under other names
            Jours = Jour,
            Heures = Heure,
        }

        public static class LieuTaxationCode
        {
            /// <summary>
            /// Ce code indique que le lieu de taxation est la France. 
            /// </summary>
            public static readonly string LIEU_TAXATION_NATIONAL = "N";
            /// <summary>
            /// Ce code indique que le lieu de taxation est l'Union Européenne.
            /// </summary>
            public static readonly string LIEU_TAXATION_UE = "UE";
            /// <summary>
            /// Ce code indique que le lieu de taxation est hors Union Européenne.
            /// </summary>
            public static readonly string LIEU_TAXATION_HUE = "HUE";
        }

        /// <summary>
        /// The values match the codes of TypeFacturationEnum.HT and TTC.
        /// </summary>
        public static class TypeFacturation
        {
            public static readonly string TYPE_FACTURATION_HT = "H";
            public static readonly string TYPE_FACTURATION_TTC = "T";
        }
        /// <summary>
        /// The values match the codes of TypeDocumentDetailEnum.
        /// </summary>
        public static class TypeLigne
        {
            public static readonly string TYPE_LIGNE_LIGNE = "L";
            public static readonly string TYPE_LIGNE_PORT = "P";
            public static readonly string TYPE_LIGNE_RISTOURNE = "R";
            public static readonly string TYPE_LIGNE_CONSIGNE = "C";
        }

        public static class TypeModeSaisie
        {
            public static readonly string TYPE_MODE_SAISIE_TPV = "TPV";
        }

        /// <summary>
        /// The billing process code depends on whether the invoice is settled.
        /// </summary>
        public static class TypeBusinessProcessFacturX
        {
            /* Cas de réglements dont la facture n'est pas soldée. */
            public static readonly string FACTURE_NON_SOLDEE = "A1";
            /* Cas de réglements dont la facture est soldée. */
            public static readonly string FACTURE_SOLDEE = "A2";
        }

        /// <summary>
        /// Code des types de composition d'entête de lignes de documents commerciaux.
        /// </summary>
        public static class TypeCompositionLigne
        {
            /// <summary>
            /// Représente l'entête palette composant un document.
            /// </summary>
            public static readonly string Palette = "P";
            /// <summary>
            /// Représente l'entête article composé composant un document.
            /// </summary>
            public static readonly string ArticleCompose = "C";            
            /// <summary>
            /// Représente une ligne normale d'un document.
            /// </summary>
            public static readonly string Normal = "O";
        }
        

        /// <summary>
        /// Every member is a distinct power of two, so any combination can be held in one value, as
        /// the DocumentCst groupings do. A new member must take the next free power of two,
        /// 1048576, or membership tests would overlap. There is no zero member: an empty value
        /// prints as "0" and matches no type.
        /// </summary>
        [EnumDescription("GestionCom.Documents.TypeDocument")]
        [Flags]
        public enum TypeDocumentEnum
        {
            [EnumValueDescription("Inconnu", "Inconnu")]
            Inconnu = 1,
            [EnumValueDescription("DV", "DV")]
            Devis = 2,
            [EnumValueDescription("PF", "PF")]
            Proforma = 4,
            [EnumValueDescription("RS", "RS")]
            Reservation = 8,
            [EnumValueDescription("CM", "CM")]
            Commande = 16,
            [EnumValueDescription("LV", "LV")]
            Livraison = 32,
            [EnumValueDescription("RT", "RT")]
            RetourLivraison = 64,
            [EnumValueDescription("FA", "FA")]
            Facture = 128,
            [EnumValueDescription("AV", "AV")]
            Avoir = 256,
            [EnumValueDescription("MM", "MM")]
            ModeleMiss = 512,
            [EnumValueDescription("MF", "MF")]
            ModeleFact = 1024,             
            [EnumValueDescription("AF", "AF")]
            FactureAchat = 2048,
            [EnumValueDescription("AA", "AA")]
            AvoirAchat = 4096,
            [EnumValueDescription("AR", "AR")]
            ReservationAchat = 8192,
            [EnumValueDescription("AK", "AK")]
            CommandeAchat = 16384,
            [EnumValueDescription("AL", "AL")]
            LivraisonAchat = 32768,
            [EnumValueDescription("AT", "AT")]
            RetourLivraisonAchat = 65536,
            [EnumValueDescription("AD", "AD")]
            DevisAchat = 131072,
            [EnumValueDescription("TD", "TD")]
            TransfertDepot = 262144,
            [EnumValueDescription("TK", "TK")]
            Ticket = 524288,
            // The members below: no file shows their codes (their names stand as codes).
            [EnumValueDescription("FactureInverse", "FactureInverse")]
            FactureInverse = 1048576,
            [EnumValueDescription("BonReintegration", "BonReintegration")]
            BonReintegration = 2097152,
            [EnumValueDescription("Casse", "Casse")]
            Casse = 4194304,
            [EnumValueDescription("VentevracFiscal", "VentevracFiscal")]
            VentevracFiscal = 8388608,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("BonDemandeArticDest", "BonDemandeArticDest")]
            BonDemandeArticDest = 16777216,
            [EnumValueDescription("Production", "Production")]
            Production = 33554432,
            [EnumValueDescription("FactureEsp", "FactureEsp")]
            FactureEsp = 67108864,
            [EnumValueDescription("DI", "DI")]
            DI = 134217728,
            [EnumValueDescription("TE", "TE")]
            TE = 268435456,
            [EnumValueDescription("TP", "TP")]
            TP = 536870912,
            [EnumValueDescription("IE", "IE")]
            IE = 1073741824,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("BL", "BL")] BL,
            [EnumValueDescription("BLCuivre", "BLCuivre")] BLCuivre,
            [EnumValueDescription("BlAchat", "BlAchat")] BlAchat,
            [EnumValueDescription("BlAchatAvoir", "BlAchatAvoir")] BlAchatAvoir,
            [EnumValueDescription("FactureAchatAvoir", "FactureAchatAvoir")] FactureAchatAvoir,
            [EnumValueDescription("FactureAcompteVente", "FactureAcompteVente")] FactureAcompteVente,
            [EnumValueDescription("FactureDSE", "FactureDSE")] FactureDSE,
            // no file shows its code; the last free flag bit
            [EnumValueDescription("Acompte", "Acompte")]
            Acompte = int.MinValue,
            // No file shows the codes of the members below (the movement-title DAL of part 014 reads them): their names stand as their codes.
            [EnumValueDescription("Exportation", "Exportation")]
            Exportation,
            [EnumValueDescription("ExportationUE", "ExportationUE")]
            ExportationUE,
            [EnumValueDescription("ExpeditionReceptionDestUE", "ExpeditionReceptionDestUE")]
            ExpeditionReceptionDestUE,
            [EnumValueDescription("ExpeditionReceptionDestUEAvecAcq", "ExpeditionReceptionDestUEAvecAcq")]
            ExpeditionReceptionDestUEAvecAcq,
            // No file shows the codes of the members below (the document DAL of part 014 takes them as the default type): their names stand as their codes.
            [EnumValueDescription("TYPE_DOCUMENT_VENTE", "TYPE_DOCUMENT_VENTE")]
            TYPE_DOCUMENT_VENTE,
            [EnumValueDescription("TYPE_DOCUMENT_FACTURE_MATIERE", "TYPE_DOCUMENT_FACTURE_MATIERE")]
            TYPE_DOCUMENT_FACTURE_MATIERE,
            // named by callers (ControleIntegriteRules); no file shows its code: the name stands as the code
            [EnumValueDescription("DocumentFacture", "DocumentFacture")] DocumentFacture,
            [EnumValueDescription("DocumentAvoir", "DocumentAvoir")] DocumentAvoir,
            [EnumValueDescription("TicketCaisse", "TicketCaisse")] TicketCaisse,
            // named by callers (ReceptionDonneesDocumentConnecteurRules); no file shows its code: the name stands as the code
            [EnumValueDescription("Despacho", "Despacho")] Despacho,
            // named by callers (DocumentInteropService: no type selected); no file shows its code
            [EnumValueDescription("Aucun", "Aucun")] Aucun = 0,
            // named by the connector settings screen: the order and the delivery note under other names
            [EnumValueDescription("CM", "CM")] BonCommande = Commande,
            [EnumValueDescription("LV", "LV")] BonLivraison = Livraison,
            // named by the movement-title view (purchase, reservation, order and EDI documents); no file shows their codes: their names stand as their codes, each the next free value
            [EnumValueDescription("ENFO_Bordereau", "ENFO_Bordereau")] ENFO_Bordereau = int.MinValue + 11,
            [EnumValueDescription("LIVC_Moussage", "LIVC_Moussage")] LIVC_Moussage = int.MinValue + 12,
            [EnumValueDescription("ENFO_Raccompte", "ENFO_Raccompte")] ENFO_Raccompte = int.MinValue + 13,
            [EnumValueDescription("LIVC_OSD", "LIVC_OSD")] LIVC_OSD = int.MinValue + 14,
            [EnumValueDescription("ENLE_brutANO", "ENLE_brutANO")] ENLE_brutANO = int.MinValue + 15,
            [EnumValueDescription("ENLE_Bordereau", "ENLE_Bordereau")] ENLE_Bordereau = int.MinValue + 16,
            [EnumValueDescription("ENFO_Stock", "ENFO_Stock")] ENFO_Stock = int.MinValue + 17,
            [EnumValueDescription("ENLE_Broker", "ENLE_Broker")] ENLE_Broker = int.MinValue + 18,
            [EnumValueDescription("BL4_1", "BL4_1")] BL4_1 = int.MinValue + 19,
            [EnumValueDescription("CDV_Commande", "CDV_Commande")] CDV_Commande = int.MinValue + 20,
            [EnumValueDescription("ENLE_Facture", "ENLE_Facture")] ENLE_Facture = int.MinValue + 21,
            [EnumValueDescription("LIVC_Livraison", "LIVC_Livraison")] LIVC_Livraison = int.MinValue + 22,
            // named by the till's tickets-and-invoices printout (ImpressionTPVTicketsFacturesModule): the invoice and the ticket under their codes, as BonCommande/BonLivraison above
            [EnumValueDescription("FA", "FA")] FA = Facture,
            [EnumValueDescription("TK", "TK")] TK = Ticket,
            // named by the till ticket: the counter invoice and the till ticket under other names, and the type a ticket goes
            // back to when it stops being an invoice (a till ticket)
            [EnumValueDescription("FA", "FA")] FactureTPVComptoir = Facture,
            [EnumValueDescription("TK", "TK")] TKTPV = Ticket,
            [EnumValueDescription("TK", "TK")] AvoirDepart = Ticket,
            // named by the till's "other actions" screen (its restaurant bills' list); no file shows its code: the name stands as the code, the next free value
            [EnumValueDescription("NoteRestaurant", "NoteRestaurant")] NoteRestaurant = int.MinValue + 23,
        }



        [EnumDescription("GestionCom.Documents.TypeDocumentDetail")]
        public enum TypeDocumentDetailEnum
        {
            [EnumValueDescription("Ligne", "L")]
            Ligne,
            [EnumValueDescription("Port", "P")]
            Port,
            [EnumValueDescription("Ristourne", "R")]
            Ristourne,
            [EnumValueDescription("Consigne", "C")]
            Consigne,
        }


        /// <summary>
        /// None maps to an empty first attribute argument, so it stands apart from HT and TTC.
        /// </summary>
        [EnumDescription("GestionCom.Documents.TypeFacturation")]
        public enum TypeFacturationEnum
        {
            [EnumValueDescription("", "None")]
            None,
            [EnumValueDescription("H", "H")]
            HT,
            [EnumValueDescription("T", "T")]
            TTC,
            // named by the shipment's spreading screens: the same billing types under other names
            TypeFacturationHT = HT,
            TypeFacturationTTC = TTC,
            HorsTaxe = HT,
            TaxeComprise = TTC,
            // named by the shipment entry (no billing type found yet): None under another name
            Aucun = None,
        }

        
        [EnumDescription("GestionCom.Documents.SensFacturation")]
        public enum SensFacturationEnum
        {
            [EnumValueDescription("Achat", "AC")]
            Achat,
            [EnumValueDescription("Vente", "VE")]
            Vente,
        }

        /// <summary>
        /// Ticket is pinned to 0, and CodeClientPassage follows at 1.
        /// </summary>
        public enum ModeComptabilisationEnum
        {
            [EnumValueDescription("TICKE", "TICKE")]
            Ticket = 0,
            [EnumValueDescription("CLIEN", "CLIEN")]
            CodeClientPassage,
            // no file shows its code
            [EnumValueDescription("Detail", "Detail")]
            Detail,
            // named by the till settings' defaults (Spain: every invoice; elsewhere: online numbering); no file shows their codes
            [EnumValueDescription("AllInvoice", "AllInvoice")]
            AllInvoice = 3,
            [EnumValueDescription("NumOnLine", "NumOnLine")]
            NumOnLine = 4
        }
    }
}
