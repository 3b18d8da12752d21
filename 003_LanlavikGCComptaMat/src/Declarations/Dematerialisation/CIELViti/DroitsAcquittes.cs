/*
 * Maps the DroitsAcquittes stock balance both to XML, under the namespace set on the type, and to
 * DataContract. It places a DroitsAcquittesEntrees block and a DroitsAcquittesSorties block
 * between the opening and closing stock.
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
    public class DroitsAcquittes
    {

        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order = 1)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }

        /// <summary>
        /// Order fixes the XML element sequence regardless of declaration order:
        /// stock-debut-periode (1), entrees-periode (2), sorties-periode (3), then
        /// stock-fin-periode (4).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order = 4)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }

        /// <summary>
        /// A null EntreesPeriode or SortiesPeriode is left out of the XML. The stock decimals have
        /// no Specified flag, so they are always written, as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode", Order = 2)]
        [DataMember]
        public DroitsAcquittesEntrees EntreesPeriode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sorties-periode", Order = 3)]
        [DataMember]
        public DroitsAcquittesSorties SortiesPeriode { get; set; }
    }
}
