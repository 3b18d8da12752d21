/*
 * Extends Produit with a balance-stock element holding a DroitsSuspendus balance. XmlSerializer
 * writes Produit's members before this one, and the element is omitted when BalanceStock is null.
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
    public class ProduitDroitsSuspendus : Produit
    {

        [System.Xml.Serialization.XmlElementAttribute("balance-stock", Order = 1)]
        [DataMember]
        public DroitsSuspendus BalanceStock { get; set; }
    }
}
