/*
 * Data contract for a Gratuite entry, keyed by a Guid Id, with a Code and a Libelle.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract]
	public class Gratuite
	{
        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
	}
}
