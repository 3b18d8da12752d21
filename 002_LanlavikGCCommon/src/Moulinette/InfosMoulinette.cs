namespace Lanlavik.GC.Common.Moulinette
{
    using System.Xml.Serialization;

    /// <summary>
    /// Regroupe des informations liées à l'exécution de la moulinette.
    /// </summary>
    public class InfosMoulinette
    {
        #region Public methods and operators

        /// <summary>
        /// Obtient ou définit le nom de la base logique de la base de données cible de la moulinette
        /// </summary>
        [XmlElement]
        public string NomBaseLogique { get; set; }

        /// <summary>
        /// Obtient ou définit la version carbone d'origine actuelle du dossier cible de la moulinette
        /// </summary>
        [XmlElement]
        public string VersionOrigine { get; set; }

        /// <summary>
        /// Obtient ou définit la version carbone finale que doit atteindre le dossier cible de la moulinette
        /// </summary>
        [XmlElement]
        public string VersionFinale { get; set; }

        /// <summary>
        /// Obtient ou définit le pays du dossier cible de la moulinette
        /// </summary>
        [XmlElement]
        public string PaysDuDossier { get; set; }

        #endregion
    }
}
