namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

    /// <summary>
    /// Représente le résultat de l'édition d'un état Report GWEB
    /// </summary>
    [DataContract(Namespace = "")]
    public class ReportGInfoRetour
    {
        /// <summary>
        /// Indique si l'édition a été abandonnée
        /// </summary>        
        [DataMember(Order = 0)]
        public bool Abandon { get; set; }

        /// <summary>
        /// Destination
        /// </summary>
        [DataMember(Order = 1)]
        public ReportGInfoRetourDestination Destination { get; set; }

        /// <summary>
        /// Nom de l'imprimante si écran sélectionné
        /// </summary>
        [DataMember(Order = 2)]
        public string NomImprimante { get; set; }

        /// <summary>
        /// Adresse mail
        /// </summary>
        [DataMember(Order = 3)]
        public string EMail { get; set; }

        /// <summary>
        /// Chemin export si écran sélectionné
        /// </summary>
        [DataMember(Order = 4)]
        public string CheminFichierExport { get; set; }

        /// <summary>
        /// N° de fax
        /// </summary>
        [DataMember(Order = 5)]
        public string Fax { get; set; }

        /// <summary>
        /// Code formulaire
        /// </summary>
        [DataMember(Order = 6)]
        public string CodeForm { get; set; }

        /// <summary>
        /// Nom fichier export sélectionné
        /// </summary>
        [DataMember(Order = 7)]
        public string NomFichier { get; set; }

        /// <summary>
        /// Type de l'export fichier
        /// </summary>
        [DataMember(Order = 8)]
        public ReportGInfoRetourTypeExportFichier TypeExportFichier { get; set; }

        /// <summary>
        /// Titre eMail si écran sélectionné
        /// </summary>
        [DataMember(Order = 9)]
        public string TitreEMail { get; set; }

        /// <summary>
        /// Nombre d'exemplaires à imprimer
        /// </summary>
        [DataMember(Order = 10)]
        public int NbExemplaires { get; set; }
    }      
}
