/*
 * Holds a pair of codes, CodeIsafact and CodeInterface, that XmlSerializer writes as child
 * elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class CorrespondanceGammaInterop
    {
        #region Properties

        [XmlElement]
        public string CodeIsafact { get; set; }

        [XmlElement]
        public string CodeInterface { get; set; }

        #endregion
    }
}
