/*
 * Top of the SEPA XML tree: two path strings, CheminSEPA and CheminXSD, and the PrelevementInterop
 * that carries the BordereauInterop.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    public class PrelevementSEPAInterop 
    {
        #region Public properties

        [XmlElement]
        public string CheminSEPA { get; set; }

        [XmlElement]
        public string CheminXSD { get; set; }

        [XmlElement]
        public PrelevementInterop Prelevement { get; set; }

        #endregion
    }
}
