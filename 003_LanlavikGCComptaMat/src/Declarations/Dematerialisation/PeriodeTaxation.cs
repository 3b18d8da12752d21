/*
 * Names the taxed month and year as mois and then annee. Both are ints written as given, with no
 * range check here, so a Mois of 3 is written as the element mois with the value 3, not as 03.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute]
    [DataContract]
    public class PeriodeTaxation {
        [System.Xml.Serialization.XmlElementAttribute("mois", Order=1)]
        [DataMember]
        public int Mois { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("annee", Order=2)]
        [DataMember]
        public int Annee { get; set; }
    }
}
