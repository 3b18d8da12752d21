/*
 * Postal and contact address used by identities and authorities; every field is a plain data
 * member, and the country is a PaysType holding its code, label and subdivision.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class AdresseType
	{
		[DataMember()]
		public string Libelle { get; set; }
		
		[DataMember()]
		public string Complement { get; set; }
		
		[DataMember()]
		public string CodePostal { get; set; }
		
		[DataMember()]
		public string Ville { get; set; }
		
		[DataMember()]
		public string Etat { get; set; }
		
		[DataMember()]
		public PaysType Pays { get; set; }
		
		[DataMember()]
		public string Telephone { get; set; }

		[DataMember()]
		public string Fax { get; set; }
		
		[DataMember()]
		public string Email { get; set; }
	}
}
