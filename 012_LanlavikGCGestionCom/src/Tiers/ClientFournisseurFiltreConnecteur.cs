/*
 * Filter carrying an optional ConnecteurId; it is nullable, so the filter can be built with no
 * connector set.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ClientFournisseurFiltreConnecteur
    {
        [DataMember]
        public Guid? ConnecteurId { get; set; }
    }
}
