/*
 * Mail settings implementing IParamMail: an automatic-relation flag, a message subject, a switch
 * for mailing tickets and invoices, and a per-instance Guid key.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ParamMailGRCTPV : IParamMail
    {
        /// <summary>
        /// A new Guid for each constructed object, used as the Key member; nothing else in this
        /// class derives or checks it.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();

        [DataMember]
        public bool CreationRelationTiersAuto { get; set; }

        [DataMember]
        public string ObjetMessage { get; set; }

        [DataMember]
        public bool EstEnvoiMailTicketFactureActif { get; set; }

        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // interdit l'écriture directe
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
    }
}
