using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité InfosTiersGC
    /// </summary>
    [DataContract]
    public class InfosTiersGC : ITiersGC
    {
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Inutilisable
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Visible ou non
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Fonctionalité de gestion des rôles des tiers
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// The field is declared with its full type name while the property uses the short
        /// Telephone name; both name the same type through the Lanlavik.GC.Common using.
        /// </summary>
        private List<Lanlavik.GC.Common.Telephone> _telephones = new List<Telephone>();
        /// <summary>
        /// Numéros de téléphone.
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones { get { return _telephones; } private set { _telephones = value; } }

        /// <summary>
        /// The emails list starts empty and, like the telephones, is only swapped through the
        /// private setter, so code working with the tiers only edits the contents.
        /// </summary>
        private List<Lanlavik.GC.Common.Email> _emails = new List<Email>();
        /// <summary>
        /// Adresses email.
        /// </summary>
        [DataMember]
        public List<Email> Emails { get { return _emails; } private set { _emails = value; } }
    }
}
