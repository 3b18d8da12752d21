/*
 * Data contract carrying two product flags, GestionStockLot and IndicationLot, with no behaviour
 * of its own.
 */
using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
	public class ProduitParamStockEtLot
	{
		[DataMember]
		public bool GestionStockLot { get; set; }

		[DataMember]
		public bool IndicationLot { get; set; }
	}
}
