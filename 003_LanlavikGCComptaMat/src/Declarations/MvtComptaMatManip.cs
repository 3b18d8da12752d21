namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe de persistance d'MvtComptaMatManip
    /// </summary>
	[DataContract]
	public class MvtComptaMatManip
	{
		#region Public
		/// <summary>
		/// Identifiant de la manipulation
		/// </summary>
		[DataMember]
		public Guid ManipulationId { get; set; }
		#endregion
	}
}
