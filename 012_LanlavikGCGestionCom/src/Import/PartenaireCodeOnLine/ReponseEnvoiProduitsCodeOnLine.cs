/*
 * The response to a send, splitting products into rejected entries with error details and
 * synchronised entries in the sent shape. Either list stays null when its field is absent.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ReponseEnvoiProduitsCodeOnLine
	{	

		[DataMember(Name = "rejectedProducts")]
		public List<ProduitCodeOnLineEnvoiErreur> ProduitsRejetes { get; set; }

		[DataMember(Name ="synchronisedProduct")]
		public List<ProduitCodeOnLineEnvoi> ProduitsSynchronises { get; set; }		
	}
}
