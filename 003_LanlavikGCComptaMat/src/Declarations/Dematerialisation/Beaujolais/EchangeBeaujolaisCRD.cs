/*
 * One CRD capsule account per fiscal category. It holds a list of capsule packaging lines, which
 * XmlSerializer writes as repeated conditionnement-capsules elements after
 * categorie-fiscale-capsules.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Compte CRD
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisCRD
    {
        /// <summary>
        /// Categorie fiscale
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("categorie-fiscale-capsules", Order=1)]
        [DataMember]
        public FiscaliteCapsule CategorieFiscaleCapsules
        {
            // Always written, since no Specified flag goes with it.
            get; set;
        }

        /// <summary>
        /// Created at construction so ConditionnementCapsules is never null on a new instance; the
        /// private setter leaves additions to Add.
        /// </summary>
        private List<EchangeBeaujolaisCRDCentilisation> _conditionnementCapsules = new List<EchangeBeaujolaisCRDCentilisation>();

        /// <summary>
        /// Données détaillées de conditionnement capsule
        /// </summary>
        [DataMember]
        [XmlElement("conditionnement-capsules", Order=2)]
        public List<EchangeBeaujolaisCRDCentilisation> ConditionnementCapsules
        {
            get { return _conditionnementCapsules; }
            private set { _conditionnementCapsules = value; }
        }
    }
}
