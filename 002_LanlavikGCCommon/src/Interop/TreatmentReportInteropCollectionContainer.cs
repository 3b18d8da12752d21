/*
 * Wraps a TreatmentReportInterop list for XML serialization, writing the number of items as an
 * attribute beside the Items array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop {
    public class TreatmentReportInteropCollectionContainer {
        /// <summary>
        /// The value is read from Items.Count, so three items give ItemsRecordCount="3". The empty
        /// setter lets XmlSerializer treat it as read/write and drops any incoming value.
        /// </summary>
        [XmlAttribute]
        public int ItemsRecordCount { get { return Items.Count; } set {} }
        
        [XmlArray]
        public List<TreatmentReportInterop> Items { get { return _items; } set { _items = value; } }
        private List<TreatmentReportInterop> _items = new List<TreatmentReportInterop>();
    }
}
