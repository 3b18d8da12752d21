/*
 * XML contract for company identifiers and capital: NrAPE, NrCNUF, NrAccise, NrTVA, NrSIRET and a
 * decimal CapitalSociete.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class SocieteInterop
    {

        #region Public properties

        /// <summary>
        /// This property has no XmlElement attribute, but XmlSerializer still writes public
        /// read-write properties as elements by default.
        /// </summary>
        public GuidNullableContainer Id { get; set; }

        [XmlElement]
        public string NrAPE { get; set; }

        [XmlElement]
        public string NrCNUF { get; set; }

        [XmlElement]
        public string NrAccise { get; set; }

        [XmlElement]
        public decimal CapitalSociete { get; set; }

        [XmlElement]
        public string NrTVA { get; set; }

        [XmlElement]
        public string NrSIRET { get; set; }

        #endregion
    }
}
