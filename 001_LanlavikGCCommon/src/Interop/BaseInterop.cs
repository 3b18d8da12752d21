/*
 * XML-serializable pair of a name and a logical name, plus a container that exposes a list of them
 * as an XML array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    public class BaseInterop
    {
        [XmlElement]
        public string Nom { get; set; }

        [XmlElement]
        public string NomLogique { get; set; }
    }

    public class BaseInteropCollectionContainer
    {
        [XmlArray]
        public List<BaseInterop> Items { get; set; }
    }
}
