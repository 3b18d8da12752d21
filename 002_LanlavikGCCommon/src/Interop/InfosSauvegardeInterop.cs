/*
 * Data contract for a dossier's backup settings: the dossier code, path, colour and
 * associated-documents option.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    [DataContract]
    public class InfosSauvegardeInterop
    {
        [DataMember]
        public string CodeDossier { get; set; }

        [DataMember]
        public string Chemin { get; set; }

        [DataMember]
        public string Couleur { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, as in FichierLogSauvegarde.
        /// </summary>
        [DataMember]
        public string AvecDocAssocies { get; set; }
    }
}
