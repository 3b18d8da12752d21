/*
 * Maps the DroitsSuspendus stock balance, which is the balance-stock element of
 * ProduitDroitsSuspendus. Its layout matches DroitsAcquittes, but its entry and exit blocks use
 * richer types.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [DataContract]
    public class DroitsSuspendus
    {

        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order = 1)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }

        /// <summary>
        /// Declared second but given Order = 4, so stock-fin-periode is written last, after
        /// entrees-periode and sorties-periode.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order = 4)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }

        /// <summary>
        /// A null nested block is omitted from the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode", Order = 2)]
        [DataMember]
        public DroitsSuspendusEntrees EntreesPeriode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sorties-periode", Order = 3)]
        [DataMember]
        public DroitsSuspendusSorties SortiesPeriode { get; set; }
    }
}
