/*
 * Wraps a list of ImportRapportInterop records so DataContract serialization sends them as one
 * object; the list starts empty, and the setter replaces it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class ImportRapportInteropContainer
    {
        private List<ImportRapportInterop> _items = new List<ImportRapportInterop>();

        [DataMember]
        public List<ImportRapportInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
