using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    public class TreatmentReportInformationInteropCollectionContainer
    {
        #region Properties

        /// <summary>
        /// Nombre d'éléments dans la liste
        /// </summary>
        [XmlAttribute()]
        public Int32 ItemsRecordCount
        {
            get
            {
                return Items.Count;
            }
            // The setter exists only so XmlSerializer writes this attribute; a deserialized value
            // is discarded, keeping the count equal to Items.Count.
            set { }
        }

        /// <summary>
        /// Liste des données de rapport de traitement aux formats de services interopérables
        /// </summary>
        [XmlArray()]
        public List<TreatmentReportInformationInterop> Items
        {
            get { return _items; }
            // Assigning null makes reading ItemsRecordCount throw.
            set { _items = value; }
        }

        #endregion

        List<TreatmentReportInformationInterop> _items = new List<TreatmentReportInformationInterop>(); 
    }
}
