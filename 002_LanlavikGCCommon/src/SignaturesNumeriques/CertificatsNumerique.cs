/*
 * Describes one digital certificate as a data contract: its display names, the path of its PKCS#12
 * file with the password, the issuer and serial number, and the machine, store location and store
 * name, all kept as plain strings.
 */
namespace Lanlavik.GC.Common.SignaturesNumeriques
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Lanlavik.Data;

	/// <summary>
    /// Informations d'un certificat numérique.
	/// </summary>
	[DataContract]
	public class CertificatsNumerique
	{
        /// <summary>
        /// Nom ami du certificat
        /// </summary>
        [DataMember()]
        public string FriendlyName { get; set; }

        [DataMember()]
        public string CertificateName { get; set; }
            
        /// <summary>
        /// One of four members marked Key, together with the password, the issuer and the serial
        /// number.
        /// </summary>
        [DataMember(), Key()]
        public string CheminFichierPKCS12 { get; set; }

        [DataMember(), Key()]
        public string MotDePasse { get; set; }

        [DataMember(), Key()]
        public string Emetteur { get; set; }

        [DataMember(), Key()]
        public string NumeroDeSerie { get; set; }

        [DataMember()]
        public string MachineName { get; set; }

        [DataMember()]
        public string StoreLocation { get; set; }

        [DataMember()]
        public string StoreName { get; set; }
	}
}
