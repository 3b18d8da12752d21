/*
 * Describes a geographic zone keyed by its code, with its country, a price zone string and a list
 * of zone tariffs, all serialized as data members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary> Zones geographique</summary>
    [DataContract]
    public class ZoneGeographique
    {
        /// <summary>Code</summary>
        [DataMember, Key]
        public string Code { get; set; }

        /// <summary>Libelle</summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>Pays rattachee</summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>Zone tarifaire</summary>
        [DataMember]
        public string ZoneTarifaire { get; set; }

        /// <summary> Liste des tarifs de la zone geographique </summary>
        [DataMember]
        public List<TarifZoneGeographique> ListeTarifZoneGeographique
        {
            get { return _TarifsZoneGeographique; }
            private set { _TarifsZoneGeographique = value; }
        }
        /// <summary>
        /// The list exists from construction, so callers add tariffs to it rather than assigning a
        /// new one. Only the class or the serializer, through the private setter, can replace it.
        /// The serialized name comes from the property, not from this field.
        /// </summary>
        private List<TarifZoneGeographique> _TarifsZoneGeographique = new List<TarifZoneGeographique>();
    }
}
