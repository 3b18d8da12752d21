/*
 * Adds no members; it gives GRC event streams their own StreamParameters message contract.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    [MessageContract]
    [DataContract]
    public class EvenementGRCStreamParameters : StreamParameters
    {
    }
}
