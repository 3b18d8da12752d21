/*
 * Describes one capsule type and volume within a CRD account: opening and closing stock, then
 * entries and exits. The Order values write entrees-capsules before sorties-capsules, even though
 * the exits are declared first. The balance dictionary and the capsule label are ignored by
 * XmlSerializer and travel only through DataContract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Centilisation bordereau CRD
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisCRDCentilisation
    {
        /// <summary>
        /// Type de capsule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("type-capsule", Order=1)]
        [DataMember]
        public TypeCapsule TypeCapsule
        {
            get; set;
        }

        /// <summary>
        /// Volume de la capsule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume-capsule", Order=2)]
        [DataMember]
        public Centilisation VolumeCapsule
        {
            get; set;
        }

        /// <summary>
        /// Stock début de période
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order=3)]
        [DataMember]
        public decimal StockDebutPeriode
        {
            // Always written, even as 0, since no Specified flag goes with it.
            get; set;
        }

        /// <summary>
        /// Stock fin de période
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order=4)]
        [DataMember]
        public decimal StockFinPeriode
        {
            get; set;
        }

        /// <summary>
        /// Sorties en CRD
        /// </summary>
        [XmlElement("sorties-capsules", Order=6)]
        [DataMember]
        public EchangeBeaujolaisCRDCentilisationSortiescapsules SortiesCapsules
        {
            // A null value leaves sorties-capsules out; when it is present, each inner amount
            // still depends on its own Specified flag.
            get; set;
        }

        /// <summary>
        /// Entrées en CRD
        /// </summary>
        [XmlElement("entrees-capsules", Order=5)]
        [DataMember]
        public EchangeBeaujolaisCRDCentilisationEntreescapsules EntreesCapsules
        {
            get; set;
        }

        /// <summary>
        /// Balises
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationCAPSUDemat>> DicBalisesIterationsCAPSUDemat
        {
            get
            {
                return _dicBalisesIterationsCAPSUDemat;
            }
            private set
            {
                _dicBalisesIterationsCAPSUDemat = value;
            }
        }

        /// <summary>
        /// Declared after its property but set up at construction, so the getter never returns null
        /// on a new instance; Dictionary rejects a nullable key that has no value.
        /// </summary>
        private Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationCAPSUDemat>> _dicBalisesIterationsCAPSUDemat = new Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationCAPSUDemat>>();

        /// <summary>
        /// Libelle capsule
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public string LibelleCapsule
        {
            // XmlIgnore keeps the label out of the exchange XML, so it is carried only by
            // DataContract serialization.
            get; set;
        }
    }
}
