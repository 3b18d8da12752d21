using System;
using System.Xml.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProduitDroitsSuspendus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProduitDroitsAcquittes))]
    [System.Runtime.Serialization.DataContractAttribute()]  
    public abstract class Produit
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("libelle-personnalise", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public string LibellePersonnalise { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("libelle-fiscal", Order = 2)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public string Libellefiscal { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tav", Order = 3)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public decimal TAV { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("observations", Order = 4)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public string Observations { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool LibellefiscalSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public bool TAVSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public VinAlc VinAlc { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public string TypeContenant { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]  
    public class ProduitDroitsAcquittes : Produit
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("balance-stock", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public DroitsAcquittes BalanceStock { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]  
    public class ProduitDroitsSuspendus : Produit
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("balance-stock", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public DroitsSuspendus BalanceStock { get; set; }
    }
}
