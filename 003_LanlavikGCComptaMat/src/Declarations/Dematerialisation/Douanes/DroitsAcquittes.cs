/*
 * Gives the duty-paid stock balance for a period: opening stock, entries, exits and closing stock.
 * The Order values put entrees-periode and sorties-periode between the two stocks whatever the
 * declaration order is. The decimal stocks are always written, even when 0, and a null entries or
 * exits object writes no element.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute]
    [DataContract]
    public class DroitsAcquittes {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order=1)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order=4)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode", Order=2)]
        [DataMember]
        public DroitsAcquittesEntrees EntreesPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("sorties-periode", Order=3)]
        [DataMember]
        public DroitsAcquittesSorties SortiesPeriode { get; set; }
    }
}
