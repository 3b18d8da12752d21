/*
 * Middle level of the SEPA XML tree: the RaisonSociale and ReferenceFichier strings plus a single
 * BordereauInterop, all written as child elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    public class PrelevementInterop
    {
        #region Public Properties

        [XmlElement]
        public string RaisonSociale { get; set; }

        [XmlElement]
        public string ReferenceFichier { get; set; }

        [XmlElement]
        public BordereauInterop Bordereau { get; set; }

        #endregion
    }
}
