/*
 * Data-contract wrapper exposing a FormImpressionCollection as Items. The list starts empty on
 * construction and has a private setter, and a payload without Items leaves it null after
 * deserialization.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class FormImpressionCollectionContainer
    {
        private FormImpressionCollection _items = new FormImpressionCollection();

        [DataMember]
        public FormImpressionCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }
    }
}
