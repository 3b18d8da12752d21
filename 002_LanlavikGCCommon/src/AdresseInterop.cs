using System;
using System.Runtime.Serialization;
using CommunCFGIP;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe permettant de passer un object via l'interface tout en se basant sur l'adresse
    /// via DataContract
    /// </summary>
    [DataContract(Namespace = "")]
    public class AdresseInterop
    {

        /// <summary>
        /// Id de l'adresse
        /// </summary>
        [Key]
        [DataMember(Order = 0)]
        public int Nr { get; set; }

        /// <summary>
        /// Titre du contact
        /// </summary>
        [DataMember(Order = 1)]
        public String Titre { get; set; }

        /// <summary>
        /// Nom du contact
        /// </summary>
        [DataMember(Order = 2)]
        public String Nom { get; set; }

        /// <summary>
        /// Prénom du contact
        /// </summary>
        [DataMember(Order = 3)]
        public String Prenom { get; set; }

        /// <summary>
        /// Libellé de l'adresse
        /// </summary>
        [DataMember(Order = 4)]
        public String Libelle { get; set; }

        /// <summary>
        /// Commune de l'adresse
        /// </summary>
        [DataMember(Order = 5)]
        public String Commune { get; set; }

        /// <summary>
        /// Code Postal de l'adresse
        /// </summary>
        [DataMember(Order = 6)]
        public String Cp { get; set; }

        /// <summary>
        /// Pays de l'adresse
        /// </summary>
        [DataMember(Order = 7)]
        public String Pays { get; set; }

        /// <summary>
        /// Adrese email de l'adresse
        /// </summary>
        [DataMember(Order = 8)]
        public String EMail { get; set; }

        /// <summary>
        /// Numéro de téléphone 1 de l'adresse
        /// </summary>
        [DataMember(Order = 9)]
        public String Telephone1 { get; set; }

        /// <summary>
        /// Numéro de téléphone 2 de l'adresse
        /// </summary>
        [DataMember(Order = 10)]
        public String Telephone2 { get; set; }

        /// <summary>
        /// Numéro de téléphone 3 de l'adresse
        /// </summary>
        [DataMember(Order = 11)]
        public String Telephone3 { get; set; }

        /// <summary>
        /// Numéro de fax 1 de l'adresse
        /// </summary>
        [DataMember(Order = 12)]
        public String Fax1 { get; set; }

        /// <summary>
        /// Numéro de fax 2 de l'adresse
        /// </summary>
        [DataMember(Order = 13)]
        public String Fax2 { get; set; }

        /// <summary>
        /// Type d'utilisation du téléphone 1
        /// </summary>
        [DataMember(Order = 14)]
        public String TypeUtilisationTelephone1 { get; set; }

        /// <summary>
        /// Type d'utilisation du téléphone 2
        /// </summary>
        [DataMember(Order = 15)]
        public String TypeUtilisationTelephone2 { get; set; }

        /// <summary>
        /// Type d'utilisation du téléphone 3
        /// </summary>
        [DataMember(Order = 16)]
        public String TypeUtilisationTelephone3 { get; set; }

        /// <summary>
        /// Type d'utilisation du fax 1
        /// </summary>
        [DataMember(Order = 17)]
        public String TypeUtilisationFax1 { get; set; }

        /// <summary>
        /// Type d'utilisation du fax 2
        /// </summary>
        [DataMember(Order = 18)]
        public String TypeUtilisationFax2 { get; set; }
    }
}
