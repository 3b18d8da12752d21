namespace Lanlavik.GC.Common.SignaturesNumeriques
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Lanlavik.Data;

	/// <summary>
	/// Entité des paramètres de signature des documents PDF.
	/// </summary>
	[DataContract]
	public class ParamSignature
	{
		/// <summary>
		/// SocieteId
		/// </summary>
		[DataMember()]
        [Key()]
		public Guid SocieteId { get; set; }

		/// <summary>
		/// EstSignatureActive
		/// </summary>
		[DataMember()]
		public bool EstSignatureActive { get; set; }

        /// <summary>
        /// TypeSignature
        /// </summary>
        [DataMember()]
        public TypeSignatureEnum TypeSignature { get; set; }
        
		/// <summary>
		/// NomSociete
		/// </summary>
		[DataMember()]
		public string NomSociete { get; set; }

		/// <summary>
		/// NomSignataire
		/// </summary>
		[DataMember()]
		public string NomSignataire { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		[DataMember()]
		public string Email { get; set; }

		/// <summary>
		/// MotDePasse
		/// </summary>
		[DataMember()]
		public string MotDePasse { get; set; }

        /// <summary>
        /// Emetteur du certificat
        /// </summary>
        [DataMember()]
        public string Emetteur { get; set; }

        /// <summary>
        /// Numéro de serie du certificat
        /// </summary>
        [DataMember()]
        public string NumeroDeSerie { get; set; }
        
		/// <summary>
		/// CountryId
		/// </summary>
		[DataMember()]
		public string CountryId { get; set; }

		/// <summary>
		/// Contenu du fichier physique P12
		/// </summary>
		[DataMember()]
		public byte[] FichierPKCS { get; set; }
	}
}
