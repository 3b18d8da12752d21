/*
 * Data contract for one line of a ZoneLibre list, keyed by Code, with a Libelle.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract]
	public class ZoneLibreListeLigne
	{
        [DataMember]
		[Lanlavik.Data.KeyAttribute]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
	}
}
