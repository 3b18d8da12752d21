/*
 * Splits duty-suspended exits into those with payment of duty and those without, written as
 * sorties-avec-paiement-droits and then sorties-sans-paiement-droits. Either part left null is
 * omitted from the XML.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class DroitsSuspendusSorties
    {
        [System.Xml.Serialization.XmlElementAttribute("sorties-avec-paiement-droits", Order=1)]
        [DataMember]
        public DroitsSuspendusSortiesAvecPaiementDroits SortiesAvecPaiementDroits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sorties-sans-paiement-droits", Order=2)]
        [DataMember]
        public DroitsSuspendusSortiesSansPaiementDroits SortiesSansPaiementDroits { get; set; }
    }
}
