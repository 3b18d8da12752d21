/*
 * Gives the duty-suspended stock balance for a period in the same shape as the duty-paid one:
 * stock-debut-periode, entrees-periode, sorties-periode and stock-fin-periode, by Order. Both
 * stocks are always written, 0 included; entries and exits are separate objects, and a null one is
 * omitted.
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
    public class DroitsSuspendus {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order=1)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order=4)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode", Order=2)]
        [DataMember]
        public DroitsSuspendusEntrees EntreesPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("sorties-periode", Order=3)]
        [DataMember]
        public DroitsSuspendusSorties SortiesPeriode { get; set; }
    }
}
