/*
 * Serializable reference entry made of a string key and a label, with no other state.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	[DataContract]
	public class DroitsTaxesDouaneBase
	{
		#region Propriétés

		[DataMember]
		[Key]
		public String Id { get; set; }

		[DataMember]
		public String Libelle { get; set; }

		#endregion //Propriétés
	}
}
