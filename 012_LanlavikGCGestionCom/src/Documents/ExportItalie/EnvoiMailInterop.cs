using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un envoi mail Interop pour document italie.
    /// </summary>
    public class EnvoiMailInterop
    {
        /// <summary>
        /// Récupère ou définit le sujet.
        /// </summary>
        [DataMember]
        public string Sujet { get; set; }
        /// <summary>
        /// Récupère ou définit le e-mail du destinataire.
        /// </summary>
        [DataMember]        
        public string Destinataire { get; set; }
        /// <summary>
        /// Récupère ou définit le chemin du fichier pj.
        /// </summary>
        [DataMember]
        public string CheminFichierPieceJointe { get; set; }
    }

}
