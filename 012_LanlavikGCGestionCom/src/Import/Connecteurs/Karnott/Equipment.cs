using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Objet d'accueil pour les informations de l'équipement
    /// </summary>
    [DataContract(Name = "equipment")]
    public class Equipment
    {
        /// <summary>
        /// Id de l'équipement
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Nom de l'équipement
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Mode de facturation de l'équipement
        /// </summary>
        [DataMember(Name = "billing_method")]
        public EquipmentBillingType BillingMethod { get; set; }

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
        /// Mapped to the same "width" member as EquipmentToUpdate.Width, so both types must keep
        /// the same numeric meaning for an equipment read and then sent back.
        /// </summary>
        [DataMember(Name = "width")]
        public double Width { get; set; }

        /// <summary>
        /// Etat de connexion du device
        /// </summary>
        [DataMember(Name = "status")]
        public EquipmentState Status { get; set; }

        /// <summary>
        /// Id du device actuel
        /// </summary>
        [DataMember(Name = "current_device_id")]
        public int CurrentDeviceId { get; set; }
    }
}
