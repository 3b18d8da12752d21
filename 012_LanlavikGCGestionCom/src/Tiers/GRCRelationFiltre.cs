using Lanlavik.CFGIP.General.Tiers;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Filtre des relations contact
    /// </summary>
    [DataContract]
    public class GRCRelationFiltre
    {

        /// <summary>
        /// Date la plus récente
        /// </summary>
        [DataMember]
        public DateTime? DateAuPlusTard { get; set; }

        /// <summary>
        /// Date la plus ancienne.
        /// </summary>
        [DataMember]
        public DateTime? DateAuPlusTot { get; set; }

        /// <summary>
        /// The contact-type list starts empty. An empty list is still sent, unlike a null list.
        /// </summary>
        private List<TypeDeContact> _listeMoyenContact = new List<TypeDeContact>();
        /// <summary>
        /// Liste des types de contact utilisé..
        /// </summary>
        [DataMember]
        public List<TypeDeContact> ListeMoyenContact { get { return _listeMoyenContact; } private set { _listeMoyenContact = value; } }
    }
}
