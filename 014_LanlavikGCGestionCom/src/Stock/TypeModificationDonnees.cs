namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Xml.Serialization;

    /// <summary>
    /// Type des modifications de données
    /// </summary>
    public enum TypeModificationDonnees
    {
        /// <summary>
        /// Création
        /// </summary>
        [XmlEnum("CREATION")]
        Creation,

        /// <summary>
        /// Modification
        /// </summary>
        [XmlEnum("MODIFICATION")]
        Modification,

        /// <summary>
        /// Suppression
        /// </summary>
        [XmlEnum("SUPPRESION")]
        Suppression
    }
}
