using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité TiersCommunOdyssey qui centralise les infos utilisées pour le contact commercial et les contacts
    /// </summary>
    [DataContract]
    public class TiersCommunOdyssey
    {
        #region Propriétés

        /// <summary>
        /// Identifiant du Tiers
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Type de tiers
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Nom de la personne physique ou Nom de l'entreprise
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Nom commercial
        /// </summary>
        [DataMember]
        public string NomCommercial { get; set; }

        /// <summary>
        /// Titre d'une personnes physique
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Prenom d'une personne physique
        /// </summary>
        [DataMember]
        public string Prenom { get; set; }

        /// <summary>
        /// Code postal de l'adresse
        /// </summary>
        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// Email pricipal
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Nom facturation, si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string NomFacturation { get; set; }

        /// <summary>
        /// Prenom facturation si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string PrenomFacturation { get; set; }

        /// <summary>
        /// Titre facturation si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string TitreFacturation { get; set; }

        /// <summary>
        /// Nom livraison, si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string NomLivraison { get; set; }

        /// <summary>
        /// Prenom livraison si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string PrenomLivraison { get; set; }

        /// <summary>
        /// Titre livraison si renseigné sinon celui de l'adresse principale
        /// </summary>
        [DataMember]
        public string TitreLivraison { get; set; }

        /// <summary>
        /// Adresse principale ligne 1
        /// </summary>
        [DataMember]
        public string Adresse1 { get; set; }

        /// <summary>
        /// Adresse principale ligne 2
        /// </summary>
        [DataMember]
        public string Adresse2 { get; set; }

        /// <summary>
        /// Adresse principale ligne 3
        /// </summary>
        [DataMember]
        public string Adresse3 { get; set; }

        /// <summary>
        /// Adresse principale ligne 4
        /// </summary>
        [DataMember]
        public string Adresse4 { get; set; }

        /// <summary>
        /// Adresse principale ligne 5
        /// </summary>
        [DataMember]
        public string Adresse5 { get; set; }

        /// <summary>
        /// Commune de l'adresse principale
        /// </summary>
        [DataMember]
        public string Commune { get; set; }

        /// <summary>
        /// Pays de l'adresse principale
        /// </summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>
        /// Accepte les contacts commerciaux : boolean
        /// </summary>
        [DataMember]
        public bool AccepteContactsCommerciaux { get; set; } = true;

        /// <summary>
        /// Identifiant du tiers pour les établissements et adresses de livraison
        /// </summary>
        [DataMember]
        public Guid? IdTiersParent { get; set; }

        #endregion
    }
}
