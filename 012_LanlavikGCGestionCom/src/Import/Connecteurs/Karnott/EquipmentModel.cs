using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Modèle d'équipement
    /// </summary>
    [DataContract]
    public class EquipmentModel
    {
        /// <summary>
        /// Id du modèle
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Marque
        /// </summary>
        [DataMember(Name = "trademark")]
        public string Mark { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Mode de facturation
        /// </summary>
        [DataMember(Name = "billing_method")]
        public EquipmentBillingType BillingType { get; set; }

        /// <summary>
        /// Type d'équipement
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
}
