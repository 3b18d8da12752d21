/*
 * Describes one mail relation with a tiers, identified by codes for the commercial action,
 * collaborator, company, subject and tiers rather than by ids.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class RelationTiersMail
    {
        [DataMember]
        public string CodeActionCommerciale { get; set; }
        [DataMember]
        public string CodeCollaborateur { get; set; }
        [DataMember]
        public string CodeEntreprise { get; set; }
        [DataMember]
        public string CodeSujet { get; set; }
        [DataMember]
        public string CodeTiers { get; set; }
        /// <summary>
        /// Date is non-nullable, so an unset Date is serialized as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }
        /// <summary>
        /// Libellé du mail
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
        [DataMember]
        public string LibelleSujet { get; set; }
        [DataMember]
        public string MoyenContact { get; set; }
        /// <summary>
        /// Objet du mail
        /// </summary>
        [DataMember]
        public string Objet { get; set; }
        /// <summary>
        /// Sens and TypeRelation are free strings, not enums, so any value is accepted without
        /// validation.
        /// </summary>
        [DataMember]
        public string Sens { get; set; }
        [DataMember]
        public string TypeRelation { get; set; }
    }
}
