/*
 * Data contract for a contact used in this module. It holds boolean flags for which documents the
 * contact is a recipient of and which responsibilities it holds, an optional messaging type and
 * identifier, and its phones and emails. The shared ContactTiers record sits in ContactTiersCFGIP.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Paradox;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ContactTiersGC
    {
        /// <summary>
        /// Every boolean in this class is false on a new instance.
        /// </summary>
        [DataMember]
        public bool AccepteContactsComm { get; set; }

        [DataMember]
        public bool EstDestinataireCommande { get; set; }

        [DataMember]
        public bool EstDestinataireDevis { get; set; }

        [DataMember]
        public bool EstDestinataireExpedition { get; set; }

        [DataMember]
        public bool EstDestinataireFacture { get; set; }

        [DataMember]
        public bool EstDestinataireLivraison { get; set; }

        [DataMember]
        public bool EstDestinataireRelance { get; set; }

        [DataMember]
        public bool EstDestinataireReserv { get; set; }

        [DataMember]
        public bool EstDestinataireTicket { get; set; }

        [Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string IdentifiantMessInst { get; set; }

        [DataMember]
        public bool ResponsableFacturation { get; set; }

        [DataMember]
        public bool ResponsableLivraison { get; set; }

        /// <summary>
        /// Null when no type is set. IdentifiantMessInst is a free string kept alongside it.
        /// </summary>
        [DataMember]
        public Guid? TypeMessInstId { get; set; }
        /// <summary>
        /// The lists start empty on new instances and cannot be replaced from outside.
        /// Deserialization yields whatever the data carried.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();
        [DataMember]
        public List<Telephone> Telephones { get => _telephones; private set => _telephones = value; }
        private List<Email> _emails = new List<Email>();
        [DataMember]
        public List<Email> Emails { get => _emails; private set => _emails = value; }

        [DataMember]
        public ContactTiers ContactTiersCFGIP { get; set; }

    }

}
