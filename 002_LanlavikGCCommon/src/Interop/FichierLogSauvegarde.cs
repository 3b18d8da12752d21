using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Every field, Date included, is a string, so the caller formats dates and flags and the
    /// receiver must parse them in the same format.
    /// </summary>
    [DataContract]
	public class FichierLogSauvegarde
    {
        /// <summary>
        /// Code dossier des fichiers de sauvegarde
        /// </summary>
        [DataMember]
        public string CodeDossier { get; set; }

        /// <summary>
        /// Date de la sauvegarde
        /// </summary>
        [DataMember]
        public string Date { get; set; }

        /// <summary>
        /// Raison sociale du dossier dont on fait la synchro des fichiers de sauvegarde
        /// </summary>
        [DataMember]
        public string RaisonSociale { get; set; }

        /// <summary>
        /// Chemin de la copie de la sauvegarde
        /// </summary>
        [DataMember]
        public string Chemin { get; set; }

        /// <summary>
        /// Couleur sélectionnée pour la sauvegarde
        /// </summary>
        [DataMember]
        public string Couleur { get; set; }

        /// <summary>
        /// Indique si la sauvegarde contient les documents associés
        /// </summary>
        [DataMember]
        public string AvecDocAssocies { get; set; }

        /// <summary>
        /// Indique le type de stockage, serveur ou tablette
        /// </summary>
        [DataMember]
        public string TypeStockage { get; set; }

        /// <summary>
        /// Utilisateur
        /// </summary>
        [DataMember]
        public string Utilisateur { get; set; }

        /// <summary>
        /// Nom de l'ordi
        /// </summary>
        [DataMember]
        public string NomPC { get; set; }
    }
}
