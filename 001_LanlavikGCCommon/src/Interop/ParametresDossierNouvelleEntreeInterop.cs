using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Paramètres d'une nouvelle entree dans un dossier envoyés à Delphi.
    /// </summary>
    public class ParametresDossierNouvelleEntreeInterop
    {
        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [XmlElement]
        public int DomaineId { get; set; }

        /// <summary>
        /// Mot de passse du dossier.
        /// </summary>
        [XmlElement]
        public string MotDePasse { get; set; }

        /// <summary>
        /// Collaborateur d'entrée.
        /// </summary>
        [XmlElement]
        public string CollaborateurEntree { get; set; }

        /// <summary>
        /// Date d'entree.
        /// </summary>
        [XmlElement]
        public string DateEntree { get; set; }

        /// <summary>
        /// Répertoire racine.
        /// </summary>
        [XmlElement]
        public string RepertoireBase { get; set; }

        /// <summary>
        /// Société d'entrée.
        /// </summary>
        [XmlElement]
        public string SocieteEntree { get; set; }

        /// <summary>
        /// Etiquette envoyée au serveur (CF/CS).
        /// </summary>
        [XmlElement]
        public string Etiquette { get; set; }

        /// <summary>
        /// Indique si la version Paradox du dossier sélectionné est obsolète.
        /// </summary>
        [XmlElement]
        public bool VersionPerimee { get; set; }

        /// <summary>
        /// Indique si le dossier sélectionné est en mode démonstration ou en mode ecole.
        /// </summary>
        [XmlElement]
        public bool EstDemoOuEcole { get; set; }
    }
}
