using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Objet d'accueil pour les informations du device
    /// </summary>
    [DataContract(Name = "device")]
    public class Device
    {
        /// <summary>
        /// Id du device
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Nom du device
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Etat de connexion du device
        /// </summary>
        [DataMember(Name = "status")]
        public EquipmentState Status { get; set; }

        /// <summary>
        /// Numéro de série
        /// </summary>
        [DataMember(Name = "serialnumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Identifiant noolitic
        /// </summary>
        [DataMember(Name = "noolitic_serialnumber")]
        public string NooliticSN { get; set; }

        /// <summary>
        /// Id du cluster
        /// </summary>
        [DataMember(Name = "cluster_id")]
        public int ClusterId { get; set; }

        /// <summary>
        /// Modèle du device
        /// </summary>
        [DataMember(Name = "device_model")]
        public DeviceModel Model { get; set; }
        
        /// <summary>
        /// Statut de la baterrie
        /// </summary>
        [DataMember(Name = "battery_status")]
        public PowerState BatteryStatus { get; set; }
        
        /// <summary>
        /// Niveau de la baterrie
        /// </summary>
        [DataMember(Name = "battery_level")]
        public int PowerLevel { get; set; }
        
        /// <summary>
        /// Niveau de la baterrie extérieur (panneau solaire)
        /// </summary>
        [DataMember(Name = "external_battery_level")]
        public int PowerExtLevel { get; set; }

        /// <summary>
        /// Date de dernière information
        /// </summary>
        [DataMember(Name = "lastinfo_date")]
        public string LastUpdate { get; set; }

        /// <summary>
        /// Id de l'équipement actuel
        /// </summary>
        [DataMember(Name = "current_equipment_instance_id")]
        public int ActualToolId { get; set; }
    }

    /// <summary>
    /// Modèle de device
    /// </summary>
    [DataContract(Name = "device_model")]
    public class DeviceModel
    {
        /// <summary>
        /// Label du modèle
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Type d'équipement
        /// </summary>
        [DataMember(Name = "equipment_type")]
        public int Type { get; set; }
    }
}
