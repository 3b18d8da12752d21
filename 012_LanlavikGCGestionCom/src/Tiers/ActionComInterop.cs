using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité mappant la table ActionCom
    /// </summary>
    public class ActionComInterop
    {
        /// <summary>
        /// Numéro de l'action commerciale
        /// </summary>  
        [XmlElement]
        public int Nr { get; set; }

        /// <summary>
        /// Libelle de l'action commerciale
        /// </summary>  
        [XmlElement]
        public string Libelle { get; set; }
    }
}
