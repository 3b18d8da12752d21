/*
 * Request shape for loading carriers. It holds a container of Guid ids and a container of
 * TiersCst.TransporteurChargementEnum values, both in an empty namespace. Each container and its
 * inner list is created on construction, so a new request starts with empty lists. The setters are
 * public, so either container can be replaced, including with null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.Common.DataTransfer;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// ItemName gives each enum item the element name TransporteurChargementEnum.
    /// </summary>
    [CollectionDataContract(Namespace = "", ItemName = "TransporteurChargementEnum")]
    public class InfosAChargerTranspEnumCollection : List<TiersCst.TransporteurChargementEnum>
    {
    }

    [DataContract(Namespace = "")]
    public class InfosAChargerTranspEnumCollectionContainer
    {

        InfosAChargerTranspEnumCollection _items = new InfosAChargerTranspEnumCollection();
        [DataMember]
        public InfosAChargerTranspEnumCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }

    /// <summary>
    /// Classe conteneur des infos à charger pour les transporteurs.
    /// </summary>
    [DataContract(Namespace = "")]
    public class InfosTransporteurACharger
    {
        GuidCollectionContainer _listeId = new GuidCollectionContainer();
        /// <summary>
        /// The Order values 0 and 1 serialize ListeId before InfosACharger.
        /// </summary>
        [DataMember(Order=0)]
        public GuidCollectionContainer ListeId
        {
            get { return _listeId; }
            set { _listeId = value; }
        }

        InfosAChargerTranspEnumCollectionContainer _infosACharger = new InfosAChargerTranspEnumCollectionContainer();
        [DataMember(Order = 1)]
        public InfosAChargerTranspEnumCollectionContainer InfosACharger
        {
            get { return _infosACharger; }
            set { _infosACharger = value; }
        }
    }
}
