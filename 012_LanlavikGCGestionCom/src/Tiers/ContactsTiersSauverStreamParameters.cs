using System;
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Parameters de l'opération ContactsTiersSauver
    /// </summary>
    [MessageContract]
    public class ContactsTiersSauverStreamParameters : StreamParameters
    {
        /// <summary>
        /// Identifiant du tiers
        /// </summary>
        [MessageHeader]
        public Guid TiersId { get; set; }
    }

    /// <summary>
    /// Réponse de l'opération ContactsTiersSauver
    /// </summary>
    [MessageContract]
    public class ContactsTiersSauverResponse : ResponseBase
    {
    }
}
