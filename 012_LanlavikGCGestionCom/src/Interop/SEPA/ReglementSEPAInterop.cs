/*
 * XML contract with a decimal MontantReglement, Nom, NumFactures as a single string, and
 * ReferenceOperationDebiteur. It also holds RumPrecedent and RumActuel, two separate RUMInterop
 * references, either of which may be null.
 */
using System;
using System.Xml.Serialization;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    public class ReglementSEPAInterop
    {
         #region Public Properties

        [XmlElement]
        public decimal MontantReglement
        {
            get;
            set;
        }

        [XmlElement]
        public string Nom
        {
            get;
            set;
        }

        [XmlElement]
        public string NumFactures { get; set; }

        [XmlElement]
        public string ReferenceOperationDebiteur { get;set;}

        [XmlElement]
        public RUMInterop RumPrecedent { get;set;}

        [XmlElement]
        public RUMInterop RumActuel { get; set; }
        #endregion
    }
}
