/*
 * Streamed counterpart of the load parameters: the same TiersId and TypeTiers headers, on top of
 * StreamParameters.
 */
using System;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class AdressesLivraisonStreamParameters : StreamParameters
    {
        [MessageHeader]
        public Guid TiersId { get; set; }

        [MessageHeader]
        public TypeTiersEnum TypeTiers { get; set; }
    }
}
