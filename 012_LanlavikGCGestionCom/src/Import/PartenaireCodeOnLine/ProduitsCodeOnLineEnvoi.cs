/*
 * The request body of a send, with the GLN under gln and the products under productList. A null
 * product list is still written, as null.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ProduitsCodeOnLineEnvoi
	{		
		[DataMember(Name ="gln")]
		public string Gln { get; set; }

		[DataMember(Name = "productList")]
		public List<ProduitCodeOnLineEnvoi> Produits { get; set; }
	}
}
