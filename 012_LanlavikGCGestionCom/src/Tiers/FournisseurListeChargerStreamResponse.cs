/*
 * Defines the streamed response for loading the supplier list, adding only a key to
 * StreamResponse.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Réponse de l'opération FournisseurListeCharger
    /// </summary>
    [MessageContract]
    public class FournisseurListeChargerStreamResponse : StreamResponse
    {
        /// <summary>
        /// Each instance gets a fresh random Guid when it is constructed.
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();
    }
}
