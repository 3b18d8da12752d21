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
    public class DroitsSuspendusSortiesSansPaiementDroits
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-definitives", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal SortiesDefinitives { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool SortiesDefinitivesSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-exoneration-droits", Order = 2)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal SortiesExonerationDroits { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool SortiesExonerationDroitsSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("travail-a-facon", Order = 3)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal TravailAFacon { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool TravailAFaconSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fabrication-autre-produit", Order = 4)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal FabricationAutreProduit { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool FabricationAutreProduitSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lies-vins-distilles", Order = 5)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal LiesVinsDistilles { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool LiesVinsDistillesSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autres-sorties", Order = 6)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal AutresSorties { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool AutresSortiesSpecified { get; set; }
    }
}
