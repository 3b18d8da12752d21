using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Mailing recipient record. Address lines 1 to 5 are free text and may be null.
    /// </summary>
    [DataContract]
    public class TiersCourrierMailing
    {
        #region Accesseurs

        /// <summary>
        /// Adresse courrier 1 [DataMember]
        /// </summary>
        [DataMember]
        public string Adresse1 { get; set; }

        /// <summary>
        /// Adresse courrier 2 [DataMember]
        /// </summary>
        [DataMember]
        public string Adresse2 { get; set; }

        /// <summary>
        /// Adresse courrier 3 [DataMember]
        /// </summary>
        [DataMember]
        public string Adresse3 { get; set; }

        /// <summary>
        /// Adresse courrier 4 [DataMember]
        /// </summary>
        [DataMember]
        public string Adresse4 { get; set; }

        /// <summary>
        /// Adresse courrier 5 [DataMember]
        /// </summary>
        [DataMember]
        public string Adresse5 { get; set; }

        /// <summary>
        /// Code tiers [DataMember]
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Code Postal courrier [DataMember]
        /// </summary>
        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// Commune [DataMember]
        /// </summary>
        [DataMember]
        public string Commune { get; set; }

        /// <summary>
        /// Email [DataMember]
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Identifiant interne [DataMember]
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du tiers parent [DataMember]
        /// </summary>
        [DataMember]
        public Guid? IdTiersParent { get; set; }

        /// <summary>
        /// Nom du tiers [DataMember]
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Nom commercial du tiers [DataMember]
        /// </summary>
        [DataMember]
        public string NomCommercial { get; set; }

        /// <summary>
        /// Nom de facturation du tiers [DataMember]
        /// </summary>
        [DataMember]
        public string NomFacturation { get; set; }

        /// <summary>
        /// Nom de livraison du tiers [DataMember]
        /// </summary>
        [DataMember]
        public string NomLivraison { get; set; }

        /// <summary>
        /// Pays [DataMember]
        /// </summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>
        /// Prenom [DataMember]
        /// </summary>
        [DataMember]
        public string Prenom { get; set; }

        /// <summary>
        /// Prenom de facturation [DataMember]
        /// </summary>
        [DataMember]
        public string PrenomFacturation { get; set; }

        /// <summary>
        /// Prenom de livraison [DataMember]
        /// </summary>
        [DataMember]
        public string PrenomLivraison { get; set; }

        /// <summary>
        /// Titre [DataMember]
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Titre de facturation [DataMember]
        /// </summary>
        [DataMember]
        public string TitreFacturation { get; set; }

        /// <summary>
        /// Titre de livraison [DataMember]
        /// </summary>
        [DataMember]
        public string TitreLivraison { get; set; }

        /// <summary>
        /// Type [DataMember]
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        #endregion
    }
}
