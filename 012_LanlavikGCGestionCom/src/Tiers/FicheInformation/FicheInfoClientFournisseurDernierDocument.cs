using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Informations sur les contacts des fiches info client fournisseur
	/// </summary>
	[DataContract]
	public class FicheInfoClientFournisseurDernierDocument
	{
		/// <summary>
		/// Date du dernier document
		/// </summary>
		[DataMember]
		public DateTime DateDernierDocument { get; set; }

		/// <summary>
		/// Identifiant fictif permettant de manipuler rapidement l'objet dans les collections d'oubils
		/// </summary>
		[DataMember, Key]
		public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
		/// <summary>
		/// A new Guid is assigned only when built with new. Deserialization restores the
		/// transmitted id, since the private setter is still used.
		/// </summary>
		private Guid _idFictifOutils = Guid.NewGuid();

		/// <summary>
		/// Numero du dernier document
		/// </summary>
		[DataMember]
		public string NumeroDernierDocument { get; set; }

		/// <summary>
		/// Type du dernier document
		/// </summary>
		[DataMember]
		public TypeDocumentEnum TypeDeDocument { get; set; }
	}
}
