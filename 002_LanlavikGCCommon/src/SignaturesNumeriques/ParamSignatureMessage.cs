namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    using System;
    using System.ServiceModel;

    using Lanlavik.Data;

    /// <summary>
    /// Entité des paramètres de signature des documents PDF.
    /// </summary>
    [MessageContract()]
    public class ParamSignatureMessage
    {
        /// <summary>
        /// SocieteId
        /// </summary>
        [MessageHeader()]
        public System.Guid SocieteId { get; set; }

        /// <summary>
        /// EstSignatureActive
        /// </summary>
        [MessageHeader()]
        public bool EstSignatureActive { get; set; }

        /// <summary>
        /// TypeSignature
        /// </summary>
        [MessageHeader()]
        public TypeSignatureEnum TypeSignature { get; set; }

        /// <summary>
        /// NomSociete
        /// </summary>
        [MessageHeader()]
        public string NomSociete { get; set; }

        /// <summary>
        /// NomSignataire
        /// </summary>        
        [MessageHeader()]
        public string NomSignataire { get; set; }

        /// <summary>
        /// Email
        /// </summary>        
        [MessageHeader()]
        public string Email { get; set; }

        /// <summary>
        /// MotDePasse
        /// </summary>
        [MessageHeader()]
        public string MotDePasse { get; set; }

        /// <summary>
        /// Emetteur du certificat
        /// </summary>
        [MessageHeader()]
        public string Emetteur { get; set; }

        /// <summary>
        /// Numéro de serie du certificat
        /// </summary>
        [MessageHeader()]
        public string NumeroDeSerie { get; set; }

        /// <summary>
        /// CountryId
        /// </summary>
        [MessageHeader()]
        public string CountryId { get; set; }
    }
}
