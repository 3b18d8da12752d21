/*
 * Models the StockReserve section: repeated produit entries, each with a code, a label,
 * observations and a volume, followed by a stockEpuise flag. Both classes carry only DataContract
 * at type level. XmlSerializer still handles them through their public parameterless constructors
 * and their XmlElement members.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    [DataContract]
    public class StockReserve
    {
        /// <summary>
        /// The property is named StockReserveProduit but is written as repeated produit elements.
        /// </summary>
        [DataMember]
        [XmlElement("produit", Order = 1)]
        public List<StockReserveProduit> StockReserveProduit
        {
            get
            {
                return _stockReserveProduit;
            }
            private set
            {
                _stockReserveProduit = value;
            }
        }
        [DataMember]
        [XmlElement("stockEpuise", Order = 2)]
        public bool StockEpuise
        {
            get;
            set;
        }
        #region Variables
        private System.Collections.Generic.List<StockReserveProduit> _stockReserveProduit = new System.Collections.Generic.List<StockReserveProduit>();
        #endregion
    }

    [DataContract]
    public class StockReserveProduit
    {
        [DataMember]
        [XmlElement("code-inao", Order = 1)]
        public string CodeInao
        {
            get;
            set;
        }
        [DataMember]
        [XmlElement("libelle-personnalise", Order = 2)]
        public string LibellePersonnalise
        {
            get;
            set;
        }
        [DataMember]
        [XmlElement("observations", Order = 3)]
        public string Observations
        {
            get;
            set;
        }

        /// <summary>
        /// Has no Specified flag, so the volume element is always written, 0 included, while the
        /// three strings above are omitted when null.
        /// </summary>
        [DataMember]
        [XmlElement("volume", Order = 4)]
        public decimal Volume
        {
            get;
            set;
        }
    }
}
