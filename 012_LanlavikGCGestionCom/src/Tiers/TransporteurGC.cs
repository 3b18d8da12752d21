using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité transporteur
    /// </summary>
    [DataContract]
    public class TransporteurGC : IVisibiliteEntite, ITiersGC, IInutilisableEntite
	{
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Code postal
        /// </summary>
        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// Commune
        /// </summary>
        [DataMember]
        public string Commune { get; set; }

        /// <summary>
        /// Complement
        /// </summary>
        [DataMember]
        public string Complement { get; set; }

        /// <summary>
        /// Collection des adresse mails
        /// </summary>
        [DataMember]
        public List<Email> Emails { get { return _emails; } private set { _emails = value; } }
        /// <summary>
        /// Holds all addresses, while Email below is a separate string for the main one. Nothing
        /// here keeps the two in step.
        /// </summary>
        private List<Email> _emails = new List<Email>();

        /// <summary>
        /// Courrier électronique principal
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        [Key, DataMember]
        public Guid Id { get; set; }

         /// <summary>
        /// Inutilisable
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Libelle
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Libelle de l'adresse
        /// </summary>
        [DataMember]
        public string LibelleAdresse { get; set; }

        /// <summary>
        /// Livraison par nous même
        /// </summary>
        [DataMember]
        public bool LivraisonParNousMeme { get; set; }

        /// <summary>
        /// Nr accise
        /// </summary>
        [DataMember]
        public string NrAccise { get; set; }

        /// <summary>
        /// Nr client
        /// </summary>
        [DataMember]
        public string NrClient { get; set; }

        /// <summary>
        /// Nr tva intracommunautaire
        /// </summary>
        [DataMember]
        public string NrTvaIntracommunautaire { get; set; }

        /// <summary>
        /// Pays
        /// </summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>
        /// Téléphone fax
        /// </summary>
        [DataMember]
        public string TelephoneFax { get; set; }
        
        /// <summary>
        /// Téléphone fixe
        /// </summary>
        [DataMember]
        public string TelephoneFixe { get; set; }
        
        /// <summary>
        /// Collection des téléphones
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones { get { return _telephones; } private set { _telephones = value; } }
        /// <summary>
        /// Starts empty for new instances. TelephoneFixe, TelephoneFax and TelephonePortable are
        /// separate strings, and nothing here syncs them with this list.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();

        /// <summary>
        /// Téléphone portable
        /// </summary>
        [DataMember]
        public string TelephonePortable { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember]
        public Nullable<Guid> Titre { get; set; }
        
        /// <summary>
        /// Transporteur visible
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Gestion des rôles tiers
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }
    }
}
