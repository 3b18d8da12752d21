namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe de persistance d'MvtComptaMatCompteur
    /// </summary>
	[DataContract]
    public class MvtComptaMatCompteur
	{
		#region Public
		/// <summary>
		/// Clef étrangère d'EntrFisc
		/// </summary>
        [DataMember]
		public Guid EntrFiscIs { get; set; }

        /// <summary>
		/// Clef étrangère de Campagne
        /// </summary>
		[DataMember]
		public Guid CampagneId { get; set; }

        /// <summary>
        /// Identifiant du registre
        /// </summary>
		[DataMember]
		public string RegistreId { get; set; }

		/// <summary>
		/// Dernier numéro effectué
		/// </summary>
		[DataMember]
        public int DernierNumero { get; set; }
		#endregion
	}
}
