/*
 * Message contract that reuses StreamParameters unchanged for loading a client.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class ClientChargerParameters : StreamParameters
    {
    }
}
