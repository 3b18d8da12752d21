/*
 * Describes one line under ventes-france-crd-suspendus-detail: jourMvt, numeroCRA and an optional
 * volume. These are the same leading elements as SortiesDefinitivesDetail, without contratAchat.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class VentesFranceCRDSuspendusDetail
    {

        [DataMember]
        [XmlElement("jourMvt", Order = 1)]
        public string JourMvt
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("numeroCRA", Order = 2)]
        public string NumeroCRA
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("volume", Order = 3)]
        public decimal Volume
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set to true along with Volume; leaving it false drops the volume element even
        /// when Volume is nonzero.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool VolumeSpecified
        {
            get;
            set;
        }
    }
}
