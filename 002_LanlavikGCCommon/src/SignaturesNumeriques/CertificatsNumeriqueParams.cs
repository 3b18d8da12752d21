/*
 * Holds the file path and password used to reach a certificate file, as two data members with no
 * key.
 */
namespace Lanlavik.GC.Common.SignaturesNumeriques
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Lanlavik.Data;

	/// <summary>
	/// Paramètres d'accès à un certificat numérique.
	/// </summary>
	[DataContract]
	public class CertificatsNumeriqueParams
	{
		[DataMember()]
        public string CheminFichier { get; set; }

		[DataMember()]
		public string Password { get; set; }
	}
}
