/*
 * Data contract for a collaborator. It holds code, cost, input rights, function, user flags and
 * user id, role ids, visibility and usability flags, and the person's identity, emails and phones.
 * It holds data only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Paradox;
using Lanlavik.CFGIP.General.Metier.Referentiel;
using Lanlavik.CFGIP.General.Metier.Referentiel.Unites;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class CollaborateurGC : ITiersGC, ITiersPersonnePhysique, IVisibiliteEntite, Common.IInutilisableEntite
    {
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Nullable decimal, so an unset cost (null) is distinct from a cost of zero.
        /// </summary>
        [DataMember]
        public decimal? CoutRevient { get; set; }
        [DataMember]
        public CommonCst.DroitSaisieCollaborateurEnum DroitSaisie { get; set; }
        /// <summary>
        /// FonctionCollaborateurId and UtilisateurId are null when no link is set.
        /// </summary>
        [DataMember]
        public Guid? FonctionCollaborateurId { get; set; }
        /// <summary>
        /// Id is the key member.
        /// </summary>
        [Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public bool Inutilisable { get; set; }
        [DataMember]
        public string MotDePasse { get; set; }

        /// <summary>
        /// Follows the same pattern as the other lists. New instances start with an empty list and
        /// the setter is private. A data-contract deserialized instance holds only what the data
        /// carried.
        /// </summary>
        private List<Guid> _rolesIds = new List<Guid>();
        [DataMember]
        public List<Guid> RolesIds { get { return _rolesIds; } private set { _rolesIds = value; } }

        [DataMember]
        public bool UtilisateurCO { get; set; }
        [DataMember]
        public bool UtilisateurGC { get; set; }

        [DataMember]
        public Guid? UtilisateurId { get; set; }
        [DataMember]
        public bool Visibilite { get; set; }

        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }

        private List<Email> _emails = new List<Email>();
        [DataMember]
        public List<Email> Emails { get => _emails; private set => _emails = value; }

        private List<Telephone> _telephones = new List<Telephone>();
        [DataMember]
        public List<Telephone> Telephones { get => _telephones; private set => _telephones = value; }
    }
}
