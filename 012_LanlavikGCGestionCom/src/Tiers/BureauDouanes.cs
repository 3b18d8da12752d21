using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité Interface Bureau de Douanes
    /// </summary>
    [DataContract]
    public class BureauDouanes : IInutilisableEntite, IVisibiliteEntite, ITiersGC
    {
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// N° bureau douane AF
        /// </summary>
        [DataMember]
        public string NrBureauDouane { get; set; }

        /// <summary>
        /// Inutilisable
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Coordonnees
        /// </summary>
        [DataMember]
        public Coordonnees Coordonnees { get; set; }

        /// <summary>
        /// Adresse
        /// </summary>
        [DataMember]
        public Lanlavik.CFGIP.General.Tiers.Adresse Adresse { get; set; }

        /// <summary>
        /// Visibilité
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// TypeTiers
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// The collections start empty, so a new customs office can be filled through Emails.Add
        /// and Telephones.Add without allocating the lists first.
        /// </summary>
        private List<Lanlavik.GC.Common.Email> _emails = new List<Lanlavik.GC.Common.Email>();

        /// <summary>
        /// Email
        /// </summary>
        [DataMember]
        public List<Lanlavik.GC.Common.Email> Emails
        {
            // The getter returns the stored list, so changes made through it change this entity.
            get { return _emails; }
            // The private setter lets the serializer replace the list when it reads a message,
            // while other code can only edit the existing list.
            private set { _emails = value; }
        }

        /// <summary>
        /// Same rule as the email list: it starts empty and the instance is replaced only when the
        /// message is read.
        /// </summary>
        private List<Lanlavik.GC.Common.Telephone> _telephones = new List<Lanlavik.GC.Common.Telephone>();

        /// <summary>
        /// Telephones
        /// </summary>
        [DataMember]
        public List<Lanlavik.GC.Common.Telephone> Telephones
        {
            // Callers add or remove telephones on this returned list, not on a copy.
            get { return _telephones; }
            // Only the serializer and this class can swap the list instance.
            private set { _telephones = value; }
        }

        /// <summary>
        /// Id
        /// </summary>
        [DataMember, Key]
        public System.Guid Id { get; set; }
    }

    /// <summary>
    /// Classe réferentiel Bureau de Douanes
    /// </summary>
    public class BureauDouanesReferentiel
    {
        /// <summary>
        /// NrBureauDouane
        /// </summary>
        [Key]
        public string NrBureauDouane { get; set; }
        /// <summary>
        /// Nom
        /// </summary>
        public string Nom { get; set; }
        /// <summary>
        /// Adresse
        /// </summary>
        public string Adresse { get; set; }
        /// <summary>
        /// CodePostal
        /// </summary>
        public string CodePostal { get; set; }
        /// <summary>
        /// Commune
        /// </summary>
        public string Commune { get; set; }
        /// <summary>
        /// Pays
        /// </summary>
        public string Pays { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// TelephoneFixe
        /// </summary>
        public string TelephoneFixe { get; set; }
        /// <summary>
        ///  TelephoneFax
        /// </summary>
        public string TelephoneFax { get; set; }
    }
}
