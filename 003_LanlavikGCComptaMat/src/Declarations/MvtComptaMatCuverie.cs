namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe de persistance des informations spécifiques à un mouvement de cuverie
    /// </summary>
	[DataContract]
	public class MvtComptaMatCuverie
	{
		#region Public
		/// <summary>
		/// Identifiant du mouvement comptamat
		/// </summary>
		[DataMember]
		[Key]
		public Guid MvtComptaMatId { get; set; }

		/// <summary>
		/// Identifiant du cépage
		/// </summary>
		[DataMember]
		public Guid? CepageId { get; set; }

		/// <summary>
		/// Identifiant de la qualité alcool associée au mouvement de cuverie
		/// </summary>
		[DataMember]
		public String QualiteAlcId { get; set; }
		
		/// <summary>
		/// Référence DAA/DSA associée à ce mouvement cuverie
		/// </summary>
		[DataMember]
		public String DaaDsa { get; set; }
		#endregion
	}
}
