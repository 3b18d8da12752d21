using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Runtime.Serialization.DataContractAttribute()]  
    public class DroitsSuspendusSortiesAvecPaiementDroits
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-avec-paiement-annee-precedente", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal SortiesAvecPaiementAnneePrecedente { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool SortiesAvecPaiementAnneePrecedenteSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-avec-paiement-annee-courante", Order = 2)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal SortiesAvecPaiementAnneeCourante { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool SortiesAvecPaiementAnneeCouranteSpecified { get; set; }
    }
}
