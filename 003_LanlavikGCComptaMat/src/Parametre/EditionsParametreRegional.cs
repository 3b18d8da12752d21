/*
 * Serializable record keyed by its own Guid. It ties a code string and a type string to a regional
 * parameter set through ParametreRegionalId.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	[DataContract]
	public class EditionsParametreRegional
	{
		#region Propriétés

		[DataMember]
		[Key]
		public Guid Id { get; set; }

		[DataMember]
		public Guid ParametreRegionalId { get; set; }

		[DataMember]
		public String Code { get; set; }

		[DataMember]
		public String Type { get; set; }

		#endregion //Propriétés
	}
}
