/*
 * Serializable customs duty and tax record keyed by a Guid. It holds its category and type ids as
 * strings, an optional date, a list of rates and the loaded type object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.ComptaMat.Parametre
{
	[DataContract(Namespace = "")]
	public class DroitsTaxesDouane
	{
		#region Propriétés

		[DataMember(Order = 0)]
		[Key]
		public Guid Id { get; set; }

		[DataMember(Order = 1)]
		public String CategPdtImposableId { get; set; }

		[DataMember(Order = 2)]
		public String CodeDouane { get; set; }

		[DataMember(Order = 3)]
		public String Commentaire { get; set; }

		[DataMember(Order = 4)]
		public String DroitsTaxesDouaneTypeId { get; set; }

		[DataMember(Order = 5)]
		public DateTime? Dt { get; set; }

		/// <summary>
		/// Members with no Order value are serialized before the ordered ones above. The list
		/// starts empty and its setter is private, so callers add rates to it rather than replace
		/// it.
		/// </summary>
		[DataMember]
		public List<DroitsTaxesDouaneTaux> Taux { get { return _Taux; } private set { _Taux = value; } }
		private List<DroitsTaxesDouaneTaux> _Taux = new List<DroitsTaxesDouaneTaux>();

		[DataMember]
		public DroitsTaxesDouaneType DroitsTaxesDouaneTypes { get; set; }

		#endregion
	}
}
