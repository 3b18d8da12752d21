/*
 * Describes one definitive-exit detail line for XML: jourMvt, numeroCRA, an optional volume and
 * contratAchat, written in that order.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class SortiesDefinitivesDetail
    {

        /// <summary>
        /// JourMvt is a string, so the serializer writes whatever text it holds with no date
        /// formatting.
        /// </summary>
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
        /// With VolumeSpecified false no volume element is written, so a line can carry only its
        /// jourMvt and numeroCRA.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool VolumeSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("contratAchat", Order = 4)]
        public string ContratAchat
        {
            get;
            set;
        }
    }
}
