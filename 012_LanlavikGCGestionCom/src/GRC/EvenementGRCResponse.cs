/*
 * Response message that returns collaborator ids and event ids as message headers. Neither list
 * has an initializer, so each stays null until the producer assigns it.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    [MessageContract]
    [DataContract]
    public class EvenementGRCResponse : ResponseBase
    {
        #region ListeCollaId [DataMember]
        [MessageHeader]
        [DataMember]
        public List<Guid> ListeCollaId { get; set; }
        #endregion

        #region ListeEvenementId [DataMember]
        [MessageHeader]
        [DataMember]
        public List<Guid> ListeEvenementId { get; set; }
        #endregion
    }
}
