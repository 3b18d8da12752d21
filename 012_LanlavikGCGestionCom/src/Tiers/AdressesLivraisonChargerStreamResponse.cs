/*
 * Message contract that reuses StreamResponse unchanged, giving the delivery-address load its own
 * response type.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class AdressesLivraisonChargerStreamResponse : StreamResponse
    {
    }
}
