/*
 * Streamed response that adds the GRC event type as a message header, so the receiver can read it
 * alongside the stream.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    [MessageContract]
    [DataContract]
    public class EvenementGRCStreamResponse : StreamResponse
    {
        #region TypeEvenement [DataMember]
        [MessageHeader]
        [DataMember]
        public GRCTypeEvenementEnum TypeEvenement { get; set; }
        #endregion
    }
}
