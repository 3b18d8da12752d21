/*
 * Serializable record of a carrier code, a port type, and HT and TTC totals.
 */
using System;
using System.Runtime.Serialization;
using IpTools.EFSerializer.Attributes;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	#region RetourCalculFraisPort
	/// <summary>
	/// The empty Namespace and the Order values fix the serialized namespace and element sequence.
	/// </summary>
	[DataContract(Namespace = "")]
	public class RetourCalculFraisPort
	{
		[DataMember(Order = 0)]
		public String CodeTransporteur { get; set; }

		[DataMember(Order = 1)]
		public String TypePort { get; set; }

		[DataMember(Order = 2)]
		public Double TotalHT { get; set; }

        [DataMember(Order = 3)]
        public Double TotalTTC { get; set; }
	}
	#endregion 
}
