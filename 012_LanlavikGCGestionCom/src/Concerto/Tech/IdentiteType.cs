/*
 * Identity of a party: name, address, tax and Siret numbers, excise number and BNIC references.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class IdentiteType
	{
		[DataMember()]
		public string Nom { get; set; }
		
		[DataMember()]
		public AdresseType Adresse { get; set; }
		
		[DataMember()]
		public string Tva { get; set; }
		
		[DataMember()]
		public string Siret { get; set; }
		
		[DataMember()]
		public string NumeroAccise { get; set; }
		
		[DataMember()]
		public ReferencesBnicType ReferencesBnic { get; set; }

		/// <summary>
		/// Sets the strings to empty and creates the references, but leaves Adresse null; these
		/// defaults apply only when the constructor runs.
		/// </summary>
		public IdentiteType()
		{
			Nom = "";
			NumeroAccise = "";
			Siret = "";
			Tva = "";
			ReferencesBnic = new ReferencesBnicType();
		}
	}
}
