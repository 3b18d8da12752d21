/*
 * Serializable data contract holding a decimal Seuil and a decimal Cumul for one year.
 */
using System;
using System.Runtime.Serialization;
using IpTools.EFSerializer.Attributes;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract()]
	public class DepassementSeuilExportUE
	{
		/// <summary>
		/// This is the only Key member, so each Annee identifies one record.
		/// </summary>
		[DataMember()]
		[Key()]
		public Int32 Annee { get; set; }

		[DataMember()]
		public Decimal Seuil { get; set; }

		[DataMember()]
		public Decimal Cumul { get; set; }
	}
}
