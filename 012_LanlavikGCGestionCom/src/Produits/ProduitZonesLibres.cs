/*
 * Holds a product's free fields as a data contract: four list values ZlList1 to ZlList4, four
 * numbers ZlNum1 to ZlNum4, four text values ZlAlpha1 to ZlAlpha4, and two dates ZlDate1 and
 * ZlDate2. The numbers and dates are nullable, so an unset field is null rather than zero or a
 * default date.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
	public class ProduitZonesLibres
	{
		[DataMember]
		public string ZlList1 { get; set; }
		[DataMember]
		public string ZlList2 { get; set; }
		[DataMember]
		public string ZlList3 { get; set; }
		[DataMember]
		public string ZlList4 { get; set; }
		[DataMember]
		public double? ZlNum1 { get; set; }
		[DataMember]
		public double? ZlNum2 { get; set; }
		[DataMember]
		public double? ZlNum3 { get; set; }
		[DataMember]
		public double? ZlNum4 { get; set; }
		[DataMember]
		public string ZlAlpha1 { get; set; }
		[DataMember]
		public string ZlAlpha2 { get; set; }
		[DataMember]
		public string ZlAlpha3 { get; set; }
		[DataMember]
		public string ZlAlpha4 { get; set; }
		[DataMember]
		public DateTime? ZlDate1 { get; set; }
		[DataMember]
		public DateTime? ZlDate2 { get; set; }
	}
}
