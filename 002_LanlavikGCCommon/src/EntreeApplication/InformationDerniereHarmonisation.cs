using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.EntreeApplication
{
    /// <summary>
    /// A null DerniereHamonisationId means no harmonisation is known. The message flag is sent
    /// separately and is not derived from the id.
    /// </summary>
    [DataContract]
    public class InformationDerniereHarmonisation
    {
        /// <summary>
        /// Id de la dernière harmonisation.
        /// </summary>
        [DataMember]
        public Guid? DerniereHamonisationId { get; set; }

        /// <summary>
        /// Indique si on affiche le message de la dernière harmonisation.
        /// </summary>
        [DataMember]
        public bool VoirMsgDerniereHarmonisation { get; set; }


    }
}
