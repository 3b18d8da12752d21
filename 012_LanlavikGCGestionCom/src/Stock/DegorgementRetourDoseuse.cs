/*
 * Carries one serialisable product volume from a depot and an optional container, tied to its
 * Degorgement header by DegorgementId. It has no member marked [Key].
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;
namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Dégorgement - Retour Doseuse
	/// </summary>
	[DataContract]
	public class DegorgementRetourDoseuse
	{
		[DataMember]
		public Guid DegorgementId
		{
			get; set;
		}
	
		[DataMember]
		public Guid DepotId
		{
			get; set;
		}
		
		[DataMember]
		public Nullable<Guid> ContenantId
		{
			get; set;
		}
		
		[DataMember]
		public Guid ProduitId
		{
			get; set;
		}
		
		[DataMember]
		public decimal Volume
		{
			get; set;
		}
	}
}
