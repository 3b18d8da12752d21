/*
 * WCF stream response that adds one identifier, generated for each instance.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	[MessageContract]
    public class ControleIntegriteChargerStreamResponse : StreamResponse
	{
        /// <summary>
        /// Guid.NewGuid gives each new response its own random value, and the private setter keeps
        /// outside code from changing it.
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
