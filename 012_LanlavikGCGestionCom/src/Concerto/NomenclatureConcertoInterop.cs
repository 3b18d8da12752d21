using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Concerto
{
	/// <summary>
	/// Une nomenclature BNIC.
	/// </summary>
	[DataContract(Namespace = "")]
	public class NomenclatureConcertoInterop
	{
		/// <summary>
		/// The Order values fix element order: CodeNomenclature first, then CodeConcerto.
		/// CodeNomenclature is the key.
		/// </summary>
		[DataMember(Order = 0)]
		[Key()]
		public string CodeNomenclature { get; set; }

		/// <summary>
		/// Consultation ou Observation.
		/// </summary>
		[DataMember(Order = 1)]
		public string CodeConcerto { get; set; }
	}
}
