using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;


namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Soap parameters header
    /// </summary>
    [MessageContract]
    public class ParamDematerialisation
    {
        /// <summary>
        /// Identifiant de la DRM dématérialisé
        /// </summary>
        [MessageHeader]
        public Guid DrmId { get; set; }

        /// <summary>
        /// Fichier  dématérialisé
        /// </summary>
        [MessageHeader]
        public byte[] Fichier { get; set; }

        /// <summary>
        /// Identifiant du type de démat
        /// </summary>
        [MessageHeader]
        public TypeDeclarationFichierEnum TypeDeclarationId { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise fiscale
        /// </summary>
        [MessageHeader]
        public Guid EntrFiscId { get; set; }
    }
}
