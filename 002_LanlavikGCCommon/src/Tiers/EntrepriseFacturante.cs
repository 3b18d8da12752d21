/*
 * Represents a billing company as a data contract. It carries its key Id, its excise and
 * FranceAgriMer numbers, lists of emails and telephones, its establishment and file, and the email
 * and password for Chorus Pro.
 */
namespace Lanlavik.GC.Common.Tiers
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using Lanlavik.Data;
    using Lanlavik.CFGIP.General.Tiers;

    /// <summary>
    /// Représente une Entreprise Facturante.
    /// </summary>
    [DataContract()]
    public class EntrepriseFacturante
    {        
        [DataMember(), Key()]
        public Guid Id { get; set; }

        [DataMember()]
        public string NrAcciseOperateurGamma { get; set; }
        
        [DataMember()]
        public string NrHabilitationFranceAgriMer { get; set; }

        /// <summary>
        /// Starts as an empty list so callers can add emails without a null check; the setter is
        /// private, so outside code changes only the list's contents.
        /// </summary>
        private List<Email> _emails = new List<Email>();
        [DataMember()]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }

        /// <summary>
        /// Starts as an empty list, with a private setter, in the same way as Emails.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();
        [DataMember()]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set { _telephones = value; }
        }

        [DataMember()]
        public Etablissement Etablissement { get; set; }

        [DataMember()]
        public Dossier Dossier { get; set; }

        [DataMember()]
        public string EmailChorusPro { get; set; }

        [DataMember()]
        public string MotPasseChorusPro { get; set; }
    }
}
