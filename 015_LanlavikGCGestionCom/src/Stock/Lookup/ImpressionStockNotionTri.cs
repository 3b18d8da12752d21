/*
 * Pairs a stock-print sort notion, serialized as the key, with a display label that is not
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
	[DataContract]
	public class ImpressionStockNotionTri
	{
		[DataMember]
		[Key]
		public StockCst.ImpressionStockTriNotionEnum NotionTri { get; set; }

		public String Libelle { get; set; }

	}
}
