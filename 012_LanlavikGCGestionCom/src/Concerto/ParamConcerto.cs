using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Concerto
{
	/// <summary>
	/// Paramétrage de la connexion Concerto.
	/// </summary>
	[DataContract()]
	public class ParamConcerto
	{
		/// <summary>
		/// Identifiant
		/// </summary>
		[DataMember()]
		[Key()]
		public Guid Id { get; set; }

		/// <summary>
		/// Le numéro du ressortissant.
		/// </summary>
		[DataMember()]
		public string NrRessortissant { get; set; }

		/// <summary>
		/// L'opérateur : code à 3 lettres.
		/// </summary>
		[DataMember()]
		public string Operateur { get; set; }
		
		/// <summary>
		/// Le code du certificat.
		/// </summary>
		[DataMember()]
		public string Certificat { get; set; }

		/// <summary>
		/// Le compteur pour les émissions.
		/// </summary>
		[DataMember()]
		public int Compteur { get; set; }
	}
}
