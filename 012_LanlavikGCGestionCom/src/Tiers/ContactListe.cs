/*
 * Flat row for a contact list: key Id, name, first name, function link, one email, and a landline
 * and a mobile number as plain strings rather than the Email and Telephone lists used in
 * ContactTiersGC.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ContactListe
    {
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public Guid? FonctionInterlocuteurId { get; set; }

        [Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string TelephoneFixe { get; set; }

        [DataMember]
        public string TelephonePortable { get; set; }
    }
}
