using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Distribution;
using Lanlavik.GC.GestionCom.Entities;
using System.ServiceModel;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe SelectionExpeditionInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    [ DataContract ]
    public class SelectionExpeditionInterop
    {
        /// <summary>
        /// EstAvecFacture propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecFacture { get; set; }

        /// <summary>
        /// EstAvecBonReservation propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecBonReservation { get; set; }

        /// <summary>
        /// EstAvecBonCommande propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecBonCommande { get; set; }

        /// <summary>
        /// EstAvecBonLivraison propriété de SelectionExpeditionInterop
        /// </summary>
        [XmlElement]
        [DataMember]
        public bool EstAvecBonLivraison { get; set; }

        /// <summary>
        /// EstAvecTransfertDepot propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecTransfertDepot { get; set; }

        /// <summary>
        /// EstAvecVenteDirecte propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecVenteDirecte { get; set; }

        /// <summary>
        /// EstAvecDocEditionExped propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstAvecDocEditionExped { get; set; }

        /// <summary>
        /// DateLivraisonDebut propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateLivraisonDebut { get; set; }

        /// <summary>
        /// DateLivraisonFin propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateLivraisonFin { get; set; }

        /// <summary>
        /// DateDocumentDebut propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateDocumentDebut { get; set; }

        /// <summary>
        /// DateDocumentFin propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateDocumentFin { get; set; }

        /// <summary>
        /// DatePreparationDebut propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DatePreparationDebut { get; set; }

        /// <summary>
        /// DatePreparationFin propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DatePreparationFin { get; set; }

        /// <summary>
        /// DateExpeditionDebut propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateExpeditionDebut { get; set; }

        /// <summary>
        /// DateExpeditionFin propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public DateTimeInteropNullable DateExpeditionFin { get; set; }

        /// <summary>
        /// ListeClientId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeClientId { get; set; }

        /// <summary>
        /// ListeSocieteId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeSocieteId { get; set; }

        /// <summary>
        /// ListeClientLivreId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeClientLivreId { get; set; }

        /// <summary>
        /// ListeTransporteurId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeTransporteurId { get; set; }

        /// <summary>
        /// ListeComiteEntrepriseId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeComiteEntrepriseId { get; set; }

        /// <summary>
        /// ListeParrainId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeParrainId { get; set; }

        /// <summary>
        /// ListeDepotId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeDepotId { get; set; }

        /// <summary>
        /// ListeRepresentantId propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public GuidNullableCollectionContainer ListeRepresentantId { get; set; }

        /// <summary>
        /// ListeFoireCode propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public StringCollectionContainer2 ListeFoireCode { get; set; }

        /// <summary>
        /// ListeNrExpedition propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public string ListeNrExpedition { get; set; }

        /// <summary>
        /// NrDocuments propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public string NrDocuments { get; set; }

        /// <summary>
        /// EstDocSansNrExpedition propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstDocSansNrExpedition { get; set; }

        /// <summary>
        /// EstDocAvecNrExpedition propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool EstDocAvecNrExpedition { get; set; }

        /// <summary>
        /// Comptabilises propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool Comptabilises { get; set; }

        /// <summary>
        /// NonComptabilises propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public bool NonComptabilises { get; set; }

        /// <summary>
        /// ActionCom propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public Int32 ActionCom { get; set; }

        /// <summary>
        /// Reference propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public string Reference { get; set; }

        /// <summary>
        /// ZoneAlphaNum propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public string ZoneAlphaNum { get; set; }

        /// <summary>
        /// ZoneAlphaNumListe propriété de SelectionExpeditionInterop
        /// </summary>
        [ XmlElement ]
        [ DataMember ]
        public StringCollectionContainer2 ZoneAlphaNumListe { get; set; }

    }

}
