/*
 * Data contract linking a product to a ParamGenCaisseId, with both ids marked [Key], plus its
 * Position and its CouleurTPV and LibelleTPV values.
 */
using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
	public class ProduitPreferentiel
	{
		[Key]
		[DataMember]
		public Guid ParamGenCaisseId { get; set; }
		[Key]
		[DataMember]
		public Guid ProduitId { get; set; }
		[DataMember]
		public int Position { get; set; }
		[DataMember]
		public string CouleurTPV { get; set; }
		[DataMember]
		public string LibelleTPV { get; set; }
	}
}
