/*
 * Defines the message contracts for loading suppliers. The parameters add nothing to
 * StreamParameters, and the response adds only a key identifier to StreamResponse.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres de l'opération FournisseurListeCharger
    /// </summary>
    [MessageContract]
    public class FournisseurChargerParameters : StreamParameters
    {
    }

    /// <summary>
    /// Réponse de l'opération FournisseurListeCharger
    /// </summary>
    [MessageContract]
    public class FournisseurChargerStreamResponse : StreamResponse
    {
        /// <summary>
        /// Guid.NewGuid gives each new response its own Key value, and only the class itself can
        /// reassign it.
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();
    }
}
