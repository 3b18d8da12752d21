using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Objet d'authentification pour Karnott
    /// </summary>
    [DataContract(Name = "user")]
    public class User
    {
        /// <summary>
        /// Id d'utilisateur
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [DataMember(Name = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Nom complet
        /// </summary>
        [DataMember(Name = "fullname")]
        public string Fullname { get; set; }

        /// <summary>
        /// Prénom
        /// </summary>
        [DataMember(Name = "firstname")]
        public string FirstName { get; set; }

        /// <summary>
        /// Nom de famille
        /// </summary>
        [DataMember(Name = "lastname")]
        public string LastName { get; set; }

        /// <summary>
        /// Date de validation
        /// </summary>
        [DataMember(Name = "token_validity_date")]
        public string ValidationDate { get; set; }

        /// <summary>
        /// Compte Actif ou pas
        /// </summary>
        [DataMember(Name = "is_active")]
        public bool IsActiv { get; set; }

        /// <summary>
        /// Client connecteur Admin
        /// </summary>
        [DataMember(Name = "is_admin")]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Numéro de téléphone l'utilisateur
        /// </summary>
        [DataMember(Name = "phonenumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Role de l'utilisateur
        /// </summary>
        [DataMember(Name = "role")]
        public string Role { get; set; }

        /// <summary>
        /// Etat de la session
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
    }
}
