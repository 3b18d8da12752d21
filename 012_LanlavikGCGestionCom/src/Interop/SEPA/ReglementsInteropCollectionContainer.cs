using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Lanlavik.GC.GestionCom.Interop.SEPA {
    /// <summary>
    /// XmlSerializer doesn't support to serialize/deserialize List object
    /// Hence, Creating separate object for List of object 
    /// exposing Container, which contain List of object
    /// </summary>
    public class ReglementsInteropCollectionContainer {
        /// <summary>
        /// No name given, so the array element is named Items and each entry uses the
        /// ReglementSEPAInterop type name.
        /// </summary>
        [XmlArray()]
        public List<ReglementSEPAInterop> Items { get { return _items; } set { _items = value; } }

        /// <summary>
        /// Starts empty so a new container never exposes a null list, unless the setter assigns
        /// one.
        /// </summary>
        private List<ReglementSEPAInterop> _items = new List<ReglementSEPAInterop>();
    }

}
