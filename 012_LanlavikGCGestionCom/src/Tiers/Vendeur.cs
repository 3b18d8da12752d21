using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>Entité de vendeur</summary>
    [DataContract]
    public class Vendeur : ITiersGC, ITiersPersonnePhysique, IInutilisableEntite, IVisibiliteEntite
    {
        /// <summary>Code vendeur</summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>Id</summary>
        [Key, DataMember]
        public Guid Id { get; set; }

        /// <summary>Vendeur inutilisable</summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Visibilité de du vendeur
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Collection des adresse mails
        /// </summary>
        [DataMember]
        public List<Email> Emails { get { return _emails; } private set { _emails = value; } }
        /// <summary>
        /// Starts empty for objects built with new. DataContractSerializer skips this initializer,
        /// so a payload without Emails leaves the list null.
        /// </summary>
        private List<Email> _emails = new List<Email>();

        /// <summary>
        /// Personne Physique
        /// </summary>
        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }

        /// <summary>
        /// Gestion des rôles tiers
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// Collection des téléphones
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones { get { return _telephones; } private set { _telephones = value; } }
        /// <summary>
        /// Same rule as Emails. Only construction with new guarantees a non-null list.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();
    }
}
