/*
 * Groups the entries and exits for one packaging of a paid-duty product. The Order values put
 * entrees-vin-acquittes before sorties-vin-acquittes in the XML, even though the exits are
 * declared first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Centilisation Droits acquittés
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisAcqProduitCentilisation
    {
        /// <summary>
        /// EALIBCONDIT - Conditionnement
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("conditionnement-produit", Order=1)]
        [DataMember]
        public Centilisation ConditionnementProduit
        {
            get; set;
        }

        /// <summary>
        /// Données détaillées de SortiesVinAcquittes
        /// </summary>
        [XmlElement("sorties-vin-acquittes", Order=3)]
        [DataMember]
        public EchangeBeaujolaisAcqSorties SortiesVinAcquittes
        {
            get; set;
        }

        /// <summary>
        /// Données détaillées de EntreesVinAcquittes
        /// </summary>
        [XmlElement("entrees-vin-acquittes", Order=2)]
        [DataMember]
        public EchangeBeaujolaisAcqEntrees EntreesVinAcquittes
        {
            get; set;
        }

        /// <summary>
        /// The key type is a nullable CodeBaliseEnum, but Dictionary rejects a key that has no
        /// value, so only real enum values can be stored.
        /// </summary>
        private Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationBALAN>> _dicBalisesIterationsBALAN = new Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationBALAN>>();

        /// <summary>
        /// Balises
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Dictionary<Nullable <CodeBaliseEnum>, List<DRMBalanceIterationBALAN>> DicBalisesIterationsBALAN
        {
            // XmlIgnore keeps this dictionary out of the exchange XML, which XmlSerializer could
            // not write anyway; only DataContract serialization carries it.
            get
            {
                return _dicBalisesIterationsBALAN;
            }
            // The private setter is used by DataContract deserialization; callers change the
            // contents, not the instance.
            private set
            {
                _dicBalisesIterationsBALAN = value;
            }
        }
    }
}
