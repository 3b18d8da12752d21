/*
 * Holds, for XML serialization, a container of nullable client Guids and a container of strings,
 * each written as its own element.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GestionDossier;


namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ClientBaseInteropListeACharger
    {
        [XmlElement]
        public GuidNullableCollectionContainer ListeClientId { get; set; }

        [XmlElement]
        public StringCollectionContainer2 ListeClientChargementEnumString { get; set; }
    }
}
