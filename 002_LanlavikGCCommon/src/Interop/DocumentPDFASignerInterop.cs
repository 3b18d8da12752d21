using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité du type Document A SIGNER.
    ///</summary>
    [DataContract]
    public class DocumentPDFASignerInterop
    {
        /// <summary>
        /// Id de la société du document.
        /// </summary>
        [DataMember]
        public System.Guid SocieteId { get; set; }

        /// <summary>
        /// Nom du fichier du document.
        /// </summary>
        [DataMember]
        public System.String NomFichier { get; set; }
    }
}
