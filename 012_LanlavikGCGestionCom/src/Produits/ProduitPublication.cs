/*
 * Publication settings for a product, as a data contract. It has the flags EstPublieTPV,
 * EstPublieBalance and EstPublieExportConnecteur, the connector export's price type, price and
 * unit, and a forced TPV price with its unit. The nullable price and type can be left unset.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
	public class ProduitPublication
	{
		[DataMember]
		public bool EstPublieTPV { get; set; }
		[DataMember]
		public bool EstPublieBalance { get; set; }
		[DataMember]
		public bool EstPublieExportConnecteur { get; set; }
		[DataMember]
		public Lanlavik.GC.GestionCom.Import.Connecteurs.TypePrixExportConnecteurEnum? TypePrixExportConnecteurId { get; set; }
		[DataMember]
		public double? PrixExportConnecteur { get; set; }
		[DataMember]
		public string UniteExportConnecteur { get; set; }
		[DataMember]
		public bool EstPrixForceTPV { get; set; }
		[DataMember]
		public double? PrixForceTPV { get; set; }
		[DataMember]
		public string UnitePrixForceTPV { get; set; }
	}
}
