namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Runtime.Serialization;
	using Lanlavik.Common;
	using Lanlavik.Data;

	/// <summary>
	/// Classe de persistance des informations spécifiques
	/// à un mouvement de cuverie au niveau du détail du mouvement
	/// </summary>
	[DataContract]
	public class MvtComptaMatDetailCuverie
	{
		#region Public
		/// <summary>
		/// Identifiant du détail de mouvement comptamat
		/// </summary>
		[DataMember]
		[Key]
		public Guid MvtComptaMatDetailId { get; set; }

		/// <summary>
		/// Dérivé associé au mvt de cuverie
		/// </summary>
		[DataMember]
		public Guid? ProduitId { get; set; }

		/// <summary>
		/// Contenant permettant de trouver le cépage associé
		/// </summary>
		[DataMember]
		public Guid? ContenantId { get; set; }

		/// <summary>
		/// Produit oenologique associé au détail de mouvement
		/// </summary>
		[DataMember]
		public Guid? PdtOenoId { get; set; }

		/// <summary>
		/// Qantité du produit oenologique
		/// </summary>
		[DataMember]
		public double? QteOpOeno { get; set; }

		/// <summary>
		/// Dose du produit oenologique
		/// </summary>
		[DataMember]
		public double? DoseOpOeno { get; set; }
		#endregion
	}
}
