/*
 * XmlSerializer contract holding BIC, IBAN, ICS, Date, a decimal Montant, Reference, the
 * Reglements collection container, and EtatSequence and TypeRUM values. Each property is written
 * as a child element named after it.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    public class BordereauInterop 
    {
        #region Public Properties

        [XmlElement]
        public string BIC { get; set; }

        [XmlElement]
        public DateTime Date { get; set; }

        [XmlElement]
        public string IBAN { get; set; }

        [XmlElement]
        public string ICS { get; set; }

        [XmlElement]
        public decimal Montant { get; set; }

        [XmlElement]
        public string Reference { get; set; }

        [XmlElement]
        public ReglementsInteropCollectionContainer Reglements { get; set; }

        [XmlElement]
        public EtatSequenceInterop EtatSequence { get; set; }

        [XmlElement]
        public TypeRumInterop TypeRUM { get; set; }

        #endregion
    }
}
