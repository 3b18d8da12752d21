/*
 * Streamed response for loading a client, extended with a per-instance Guid key.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class ClientChargerStreamResponse: StreamResponse
    {
        /// <summary>
        /// A fresh Guid for each constructed response; the private setter keeps callers from
        /// overwriting it.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();

        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
    }
}
