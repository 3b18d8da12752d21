using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Equipement modifiable
    /// </summary>
    [DataContract(Name = "equipmentToUpdate")]
    public class EquipmentToUpdate
    {
        /// <summary>
        /// Id d'équipement
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Label d'équipement
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Mode de billing
        /// </summary>
        [DataMember(Name = "billing_method")]
        public EquipmentBillingType BillingType { get; set; }

        /// <summary>
        /// Id du cluster
        /// </summary>
        [DataMember(Name = "cluster_id")]
        public int ClusterId { get; set; }

        /// <summary>
        /// Id du modèle d'équipement
        /// </summary>
        [DataMember(Name = "equipment_model_id")]
        public int EquipmentModelId { get; set; }

        /// <summary>
        /// Largeur de l'équipement
        /// </summary>
        [DataMember(Name = "width")]
        public double Width { get; set; }
        /// <summary>
        /// Détails sur l'équipement
        /// </summary>
        [DataMember(Name = "details")]
        public string Details { get; set; }

    }

}
