/*
 * Holds the same date and amount as ReglementEcheance, marked for both DataContractSerializer and
 * XmlSerializer as child elements.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ReglementEcheanceInterop
	{
        [DataMember]
        [XmlElement]
        public DateTime DateEcheance { get; set; }
        
        [DataMember]
        [XmlElement]
        public decimal Montant { get; set; }
		
	}
}
