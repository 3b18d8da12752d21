/*
 * A page of products received from the partner: the total under total and the items under
 * products. Produits stays null if that field is absent.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ListeProduitsCodeOnLine
	{
		[DataMember(Name = "total")]
		public int Total { get; set; }

		[DataMember(Name = "products")]
		public List<ProduitCodeOnLine> Produits { get; set; }
	}
}
