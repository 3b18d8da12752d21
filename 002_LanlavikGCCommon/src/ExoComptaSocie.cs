/*
 * Data-contract record with three members marked [Key] (SocieteCode, SocieteId and Id), a start
 * and end DateTime, a Cloture flag and a CodeExercice. Order fixes the element sequence, so Id is
 * written last.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
	[DataContract(Namespace = "")]
	public class ExoComptaSocie
	{
		[Key]
		[DataMember(Order = 0)]
        public string SocieteCode { get; set; }
		[Key]
		[DataMember(Order = 1)]
		public Guid SocieteId { get; set; }
		[DataMember(Order = 2)]
		public DateTime DtDebut { get; set; }
		[DataMember(Order = 3)]
		public DateTime DtFin { get; set; }
		[DataMember(Order = 4)]
        public bool Cloture { get; set; }
		[DataMember(Order = 5)]
        public string CodeExercice { get; set; }
		[Key]
		[DataMember(Order = 6)]
        public Guid Id { get; set; }
	}

}
