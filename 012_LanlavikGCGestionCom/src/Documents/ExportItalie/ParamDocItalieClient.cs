using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour un client.
    /// </summary>
    [DataContract]
    public class ParamDocItalieClient
    {
        /// <summary>
        /// Récupère ou définit l'adresse email PEC (Posta Elettronica Certificata) qui sert pour le format de transmission trasmissione telecomatica.
        /// </summary>
        [DataMember]
        public string AdressePEC { get; set; }
        /// <summary>
        /// Récupère ou définit le code SDI (Sistema di Interscambio).
        /// </summary>
        [DataMember]
        public string CodeSDI { get; set; }
        /// <summary>
        /// Récupère ou définit le type format de transmission.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeFormatTransmissionEnum> FormatTransmission { get; set; }
        /// <summary>
        /// Récupère ou définit si le client est une organisation stable en Italie (indicateur).
        /// </summary>
        [DataMember]
        public bool EstOrganisationStableItalie { get; set; }
        /// <summary>
        /// Récupère ou définit si le client est un représentant fiscal (indicateur).
        /// </summary>
        [DataMember]
        public bool EstRepresentantFiscal { get; set; }
        /// <summary>
        /// Identifiant du client.
        /// </summary>
        [DataMember]
        [Key]
        public Guid TiersId { get; set; }
        /// <summary>
        /// Récupère ou définit la chaine balise utilisée dans en-tête pour le fournisseur (assemble TrasmittenteDF.ProgressivoDF). Par defaut avec X.
        /// </summary>
        [DataMember]
        public string BaliseFournisseur { get; set; }
        /// <summary>
        /// Récupère ou définit la chaine balise utilisée dans le corps pour le lieu de livraison (assemble DatiGeneralDoc.LuogoConsegna.Progressivo). Par defaut avec X.
        /// </summary>
        [DataMember]
        public string BaliseLieuLivraison { get; set; }
        /// <summary>
        /// Récupère ou définit la chaine balise utilisée dans le corps pour les articles (assemble DettaglioLineeDoc.RiferimentoArticolo).Par defaut avec X.
        /// </summary>
        [DataMember]
        public string BaliseArticles { get; set; }
        /// <summary>
        /// Récupère ou définit la chaine balise utilisée dans le corps pour le ou les point de vente (assemble DatiGeneralDoc.PuntoVendita.RiferimentoPV).Par defaut avec X.
        /// </summary>
        [DataMember]
        public string BalisePointVente { get; set; }
    }
}
