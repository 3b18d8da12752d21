/*
 * Message contract that loads delivery addresses; it adds TiersId and TypeTiers as message headers
 * to what ParametersBase carries.
 */
using System;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class AdressesLivraisonChargerParameters : ParametersBase
    {
        [MessageHeader]
        public Guid TiersId { get; set; }

        [MessageHeader]
        public TypeTiersEnum TypeTiers { get; set; }
    }
}
