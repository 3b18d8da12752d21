using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IpTools.EFSerializer.Attributes;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Classe DocDetailArtAss
	/// </summary>
	[DataContract()]
	public class DocDetailArtAss
	{
		#region Membres

		/// <summary>
		/// Id produit
		/// </summary>
		[DataMember()]
		public Guid ProduitId { get; set; }

		/// <summary>
		/// Id lot
		/// </summary>
		[DataMember()]
		public Guid? LotId { get; set; }

		/// <summary>
		/// Quantite du produit
		/// </summary>
		[DataMember()]
		public double Quantite { get; set; }

		/// <summary>
		/// Capsule par defaut (Viticole)
		/// </summary>
		[DataMember()]
		public Guid? CapsuleDefautId { get; set; }

		/// <summary>
		/// Etat fiscal par defaut (Viticole)
		/// </summary>
		[DataMember()]
		public string EtatFiscalLogeDefautId { get; set; }

		/// <summary>
		/// Liste des articles associés
		/// </summary>
		private List<DocDetailArtAss> _ArticlesAssocies = new List<DocDetailArtAss>();
		/// <summary>
		/// Liste des articles associés
		/// </summary>
		[DataMember()]
		public List<DocDetailArtAss> ArticlesAssocies
		{
			// Each associated item can hold its own associated items, so this forms a tree that
			// callers must walk recursively.
			get { return _ArticlesAssocies; }
			private set { _ArticlesAssocies = value; }
		}
		#endregion Membres
	}

}
