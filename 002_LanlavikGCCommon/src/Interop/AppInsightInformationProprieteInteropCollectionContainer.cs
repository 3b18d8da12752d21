/*
 * Wraps a list of AppInsightInformationProprieteInterop objects so XmlSerializer can read and
 * write it as one XML array element named Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    public class AppInsightInformationProprieteInteropCollectionContainer
    {
        [XmlArray]
        public List<AppInsightInformationProprieteInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Starts empty rather than null, though the setter accepts any list, null included.
        /// </summary>
        private List<AppInsightInformationProprieteInterop> _items = new List<AppInsightInformationProprieteInterop>();
    }
}
