using System.Runtime.Serialization;
using System.ServiceModel;
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Contrat d'objet d'entrée-sortie pour la classe
    /// <see cref="Lanlavik.GC.GestionCom.Compta.TitreMouvement"/>
    /// </summary>
    [DataContract(Namespace = "")]
    public class TitreMouvementInterop
    {
        /// <summary>
        /// Certificat 1
        /// </summary>
        [DataMember(Order = 1)]
        public string Certificat1 { get; set; }

        /// <summary>
        /// Certificat 2
        /// </summary>
        [DataMember(Order = 2)]
        public string Certificat2 { get; set; }

        /// <summary>
        /// Certificat 3
        /// </summary>
        [DataMember(Order = 3)]
        public string Certificat3 { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember(Order = 4)]
        public string DestNom { get; set; }

        /// <summary>
        /// N° accise
        /// </summary>
        [DataMember(Order = 5)]
        public string DestNumAccise { get; set; }

        /// <summary>
        /// N° TVA
        /// </summary>
        [DataMember(Order = 6)]
        public string DestNumTVA { get; set; }

        /// <summary>
        /// Prenom
        /// </summary>
        [DataMember(Order = 7)]
        public string DestPrenom { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember(Order = 8)]
        public string DestTitre { get; set; }

        /// <summary>
        /// Date d'apurement du titre
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime DtApurement { get; set; }

        /// <summary>
        /// Date d'enlevement
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime DtEnlev { get; set; }

        /// <summary>
        /// Durée de transport
        /// </summary>
        [DataMember(Order = 11)]
        public int DureeTransp { get; set; }

        /// <summary>
        /// Unité de la durée de transport
        /// </summary>
        [DataMember(Order = 12)]
        public string DureeTranspType { get; set; }

        /// <summary>
        /// Heure d'enlevement
        /// </summary>
        [DataMember(Order = 13)]
        public string HrEnlev { get; set; }

        /// <summary>
        /// Identifant du mvt
        /// </summary>
        [DataMember(Order = 0)]
        public Guid Id { get; set; }

        /// <summary>
        /// Lieu de destination
        /// </summary>
        [DataMember(Order = 14)]
        public string LieuDeDestination { get; set; }

        /// <summary>
        /// Lieu de destination via
        /// </summary>
        [DataMember(Order = 15)]
        public string LieuDeDestinationVia { get; set; }

        /// <summary>
        /// Lieu d'expedition
        /// </summary>
        [DataMember(Order = 16)]
        public string LieuDExpedition { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember(Order = 17)]
        public string LieuLivrNom { get; set; }

        /// <summary>
        /// N° accise
        /// </summary>
        [DataMember(Order = 18)]
        public string LieuLivrNumAccise { get; set; }

        /// <summary>
        /// N° TVA
        /// </summary>
        [DataMember(Order = 19)]
        public string LieuLivrNumTVA { get; set; }

        /// <summary>
        /// Prenom
        /// </summary>
        [DataMember(Order = 20)]
        public string LieuLivrPrenom { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember(Order = 21)]
        public string LieuLivrTitre { get; set; }

        /// <summary>
        /// Mode de transport
        /// </summary>
        [DataMember(Order = 22)]
        public string ModeTransport { get; set; }

        /// <summary>
        /// Moyen de transport
        /// </summary>
        [DataMember(Order = 23)]
        public string MoyenTransp { get; set; }

        /// <summary>
        /// N° de document
        /// </summary>
        [DataMember(Order = 24)]
        public string NrDocument { get; set; }

        /// <summary>
        /// N° titre de mouvement
        /// </summary>
        [DataMember(Order = 25)]
        public string NrTitreMvt { get; set; }

        /// <summary>
        /// N° d'achat
        /// </summary>
        [DataMember(Order = 26)]
        public string NumAchat { get; set; }

        /// <summary>
        /// N° bordereau
        /// </summary>
        [DataMember(Order = 27)]
        public string NumBordereau { get; set; }

        /// <summary>
        /// N° d'immatriculation
        /// </summary>
        [DataMember(Order = 28)]
        public string NumImmatriculation { get; set; }

        /// <summary>
        /// Organisme de transport
        /// </summary>
        [DataMember(Order = 29)]
        public string OrganTransport { get; set; }

        /// <summary>
        /// Origine de l'expedition
        /// </summary>
        [DataMember(Order = 30)]
        public string OrigineExpe { get; set; }

        /// <summary>
        /// Représentation fiscale
        /// </summary>
        [DataMember(Order = 31)]
        public Guid RepreFisc { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember(Order = 32)]
        public string TranspNom { get; set; }

        /// <summary>
        /// N° TVA
        /// </summary>
        [DataMember(Order = 33)]
        public string TranspNumTVA { get; set; }

        /// <summary>
        /// Prenom
        /// </summary>
        [DataMember(Order = 34)]
        public string TranspPrenom { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember(Order = 35)]
        public string TranspTitre { get; set; }

        /// <summary>
        /// Destination
        /// </summary>
        [DataMember(Order = 36)]
        public int TypeDestination { get; set; }

        /// <summary>
        /// Type de garant
        /// </summary>
        [DataMember(Order = 37)]
        public string TypeGarant { get; set; }

        /// <summary>
        /// Type du titre de mouvement
        /// </summary>
        [DataMember(Order = 38)]
        public string TypeTitreMvtId { get; set; }

        /// <summary>
        /// Type spécifique du titre de mouvement
        /// </summary>
        [DataMember(Order = 39)]
        public string TypeTitreMvtSpecifique { get; set; }

        /// <summary>
        /// Unité de transport
        /// </summary>
        [DataMember(Order = 40)]
        public int UniteTransport { get; set; }

        /// <summary>
        /// Volume alcool pur
        /// </summary>
        [DataMember(Order = 41)]
        public decimal VolAlcPur { get; set; }

        /// <summary>
        /// Volume du titre de mvt
        /// </summary>
        [DataMember(Order = 42)]
        public decimal Volume { get; set; }

        /// <summary>
        /// Adresse de l'expediteur du document
        /// </summary>
        [DataMember(Order = 43)]
        public AdresseInterop TranspAdresse { get; set; }

        /// <summary>
        /// Adresse du destinataire du document
        /// </summary>
        [DataMember(Order = 44)]
        public AdresseInterop DestAdresse { get; set; }

        /// <summary>
        /// Adresse de livraison du document
        /// </summary>
        [DataMember(Order = 45)]
        public AdresseInterop LieuLivrAdresse { get; set; }

        /// <summary>
        /// Identifiant de l'autorité compétente
        /// </summary>
        [DataMember(Order = 46)]
        public Guid AutoriteComp { get; set; }

        /// <summary>
        /// Identifiant du bureau de douane
        /// </summary>
        [DataMember(Order = 47)]
        public Guid BureauDouane { get; set; }

        /// <summary>
        /// Référence du bureau de douane.
        /// </summary>
        [DataMember(Order = 48)]
        public string NrBureauDouane { get; set; }

        /// <summary>
        /// Numéro de l’entrepôt terrestrial
        /// </summary>
        [DataMember(Order = 49)]
        public string NumUT { get; set; }

        /// <summary>
        /// BEA V4 - Numéro EORI de l'entreprise
        /// </summary>
        [DataMember(Order = 50)]
        public string NumEORI { get; set; }


        /// <summary>
        /// Méthode de libération des ressources explicites
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
