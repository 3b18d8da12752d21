/*
 * XML contract for one RUM, with Nr, DtSignature, IBAN, BIC, TypeRum and EtatSequence written as
 * child elements. ReglementSEPAInterop holds two of these, RumPrecedent and RumActuel.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
   public class RUMInterop
    {
       #region Public Properties

       [XmlElement]
       public string Nr { get; set; }

       [XmlElement]
       public DateTime DtSignature { get; set; }

       [XmlElement]
       public string IBAN { get; set; }

       [XmlElement]
       public string BIC { get; set; }

       [XmlElement]
       public Lanlavik.GC.GestionCom.Interop.SEPA.TypeRumInterop TypeRum { get; set; }

       [XmlElement]
       public Lanlavik.GC.GestionCom.Interop.SEPA.EtatSequenceInterop EtatSequence { get; set; }
       #endregion

    }
}
