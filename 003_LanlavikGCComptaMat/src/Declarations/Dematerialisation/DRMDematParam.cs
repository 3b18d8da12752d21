using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe pour gérer les param utilisé pour la démat
    /// </summary>
    [DataContract]
    public class DRMDematParam
    {
        /// <summary>
        /// Information Postale 1 pour cpgUiGerant (ds table canalmagasin)
        /// </summary>
        [DataMember]
        public string BourgInfo1 { get; set; }

        /// <summary>
        /// Information Postale 2 pour cpgUiGerant (ds table canalmagasin)
        /// </summary>
        [DataMember]
        public string BourgInfo2 { get; set; }

        /// <summary>
        /// Identifiant du pays pour le code postal et le pays
        /// </summary>
        [DataMember]
        public string PaysId { get; set; }
    }
}
