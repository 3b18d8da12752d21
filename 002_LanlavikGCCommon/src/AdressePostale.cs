using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using CommunCFGIP;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe représentant la table web_adressepostale
    /// </summary>
    [DataContract]
    public class AdressePostale
    {
        /// <summary>
        /// Id de l'adresse
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Titre du contact
        /// </summary>
        [DataMember]
        public String Titre { get; set; }

        /// <summary>
        /// Nom du contact
        /// </summary>
        [DataMember]
        public String Nom { get; set; }

        /// <summary>
        /// Prénom du contact
        /// </summary>
        [DataMember]
        public String Prenom { get; set; }

        /// <summary>
        /// Libellé de l'adresse
        /// </summary>
        [DataMember]
        public String Libelle { get; set; }

        /// <summary>
        /// Code Postal de l'adresse
        /// </summary>
        [DataMember]
        public String CodePostal { get; set; }

        /// <summary>
        /// Ville de l'adresse
        /// </summary>
        [DataMember]
        public String Ville { get; set; }

        /// <summary>
        /// Pays de l'adresse
        /// </summary>
        [DataMember]
        public String Pays { get; set; }

        /// <summary>
        /// Numéro de téléphone 1 de l'adresse
        /// </summary>
        [DataMember]
        public String Telephone1 { get; set; }

        /// <summary>
        /// Numéro de téléphone 2 de l'adresse
        /// </summary>
        [DataMember]
        public String Telephone2 { get; set; }

        /// <summary>
        /// Numéro de téléphone 3 de l'adresse
        /// </summary>
        [DataMember]
        public String Telephone3 { get; set; }

        /// <summary>
        /// Numéro de fax 1 de l'adresse
        /// </summary>
        [DataMember]
        public String Fax1 { get; set; }

        /// <summary>
        /// Numéro de fax 2 de l'adresse
        /// </summary>
        [DataMember]
        public String Fax2 { get; set; }

        /// <summary>
        /// Adrese email de l'adresse
        /// </summary>
        [DataMember]
        public String EMail { get; set; }

        /// <summary>
        /// Type Utilisation Telephone 1
        /// </summary>
        [DataMember]
        public CommonCst.TypeUtilisationTelephoneEnum? TypeUtilisationTelephone1 { get; set; }

        /// <summary>
        /// Type Utilisation Telephone 2
        /// </summary>
        [DataMember]
        public CommonCst.TypeUtilisationTelephoneEnum? TypeUtilisationTelephone2 { get; set; }

        /// <summary>
        /// Type Utilisation Telephone 3
        /// </summary>
        [DataMember]
        public CommonCst.TypeUtilisationTelephoneEnum? TypeUtilisationTelephone3 { get; set; }

        /// <summary>
        /// Type Utilisation fax 1
        /// </summary>
        [DataMember]
        public CommonCst.TypeUtilisationTelephoneEnum? TypeUtilisationFax1 { get; set; }

        /// <summary>
        /// Type Utilisation fax 2
        /// </summary>
        [DataMember]
        public CommonCst.TypeUtilisationTelephoneEnum? TypeUtilisationFax2 { get; set; }

    }
}
