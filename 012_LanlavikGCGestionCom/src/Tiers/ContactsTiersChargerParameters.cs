using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data.DBMapping;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres de l'opération ContactsTiersCharger
    /// </summary>
    [MessageContract]
    public class ContactsTiersChargerParameters : ParametersBase
    {
        /// <summary>
        /// Filtre
        /// </summary>
        [MessageHeader]
        public ContactLookupFilter Filtre { get; set; }

        /// <summary>
        /// Identifiant du tiers
        /// </summary>
        [MessageHeader]
        public Guid TiersId { get; set; }
    }

    /// <summary>
    /// Réponse de l'opération ContactsTiersCharger
    /// </summary>
    [MessageContract]
    public class ContactsTiersChargerStreamResponse : StreamResponse
    {
    }
}
