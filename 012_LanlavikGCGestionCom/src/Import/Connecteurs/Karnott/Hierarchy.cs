using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Objet d'accueil pour les informations sur les clusters
    /// </summary>
    [DataContract(Name = "hierarchy")]
    public class Hierarchy
    {
        /// <summary>
        /// Id de cluster parent (0 si pas de parent)
        /// </summary>
        [DataMember(Name = "parent_id")]
        public int ClusterParentId { get; set; }

        /// <summary>
        /// Id de cluster enfant
        /// </summary>
        [DataMember(Name = "child_id")]
        public int ClusterChildId { get; set; }
    }
}
