/*
 * Data contract for one due date, DateEcheance, with its decimal Montant.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ReglementEcheance
	{
        [DataMember]
        public DateTime DateEcheance { get; set; }
        [DataMember]
        public decimal Montant { get; set; }

	}

}
