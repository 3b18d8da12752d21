namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe de persistance d'InventaireFinCpg
    /// </summary>
	[DataContract]
	public class InventaireFinCpg
	{
		#region Public
		/// <summary>
		/// Identifiant
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Date du système
		/// </summary>
		[DataMember]
		public DateTime DtSysteme { get; set; }

		/// <summary>
		/// Référence de la pièce
		/// </summary>
		[DataMember]
		public string PieceReference { get; set; }

		/// <summary>
		/// Date de référence
		/// </summary>
		[DataMember]
		public DateTime DtReference { get; set; }

		/// <summary>
		/// Document annulé
		/// </summary>
		[DataMember]
		public bool Annule { get; set; }

		/// <summary>
		/// Liste des détails
		/// </summary>
		[DataMember]
		public List<InventaireFinCpgDetail> Details
		{
			get { return this._Details; }
			private set { this._Details = value; }
		}
		/// <summary>
		/// Empty and non-null for an inventory built in code. Deserialisation skips this
		/// initialiser, so a message without details yields null, not an empty list.
		/// </summary>
		private List<InventaireFinCpgDetail> _Details = new List<InventaireFinCpgDetail>();
		#endregion
	}
}
