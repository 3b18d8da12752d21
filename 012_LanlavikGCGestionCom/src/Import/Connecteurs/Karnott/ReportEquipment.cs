using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Rapport d'utilisation d'un équipement
    /// </summary>
    [DataContract]
    public class ReportEquipment
    {
        /// <summary>
        /// Id de l'équipement
        /// </summary>
        [DataMember(Name = "equipment_id")]
        public int IdEquipment { get; set; }

        /// <summary>
        /// Nom de l'équipement
        /// </summary>
        [DataMember(Name = "equipment_name")]
        public string NameEquipment { get; set; }

        /// <summary>
        /// Mode de facturation de l'équipement
        /// </summary>
        [DataMember(Name = "equipment_billing_method")]
        public EquipmentBillingType EquipmentBillingMethod { get; set; }

        /// <summary>
        /// Id du cluster
        /// </summary>
        [DataMember(Name = "cluster_id")]
        public int IdCluster { get; set; }

        /// <summary>
        /// Nom du cluster
        /// </summary>
        [DataMember(Name = "cluster_name")]
        public string NameCluster { get; set; }

        /// <summary>
        /// Durée totale
        /// </summary>
        [DataMember(Name = "total_duration")]
        public double DurationComplete { get; set; }

        /// <summary>
        /// Durée totale dans les parcelles
        /// </summary>
        [DataMember(Name = "total_in_parcels_duration")]
        public double DurationInParcel { get; set; }

        /// <summary>
        /// Durée totale hors des parcelles
        /// </summary>
        [DataMember(Name = "total_out_of_parcels_duration")]
        public double DurationOutParcel { get; set; }

        /// <summary>
        /// Durée totale moteur
        /// </summary>
        [DataMember(Name = "total_motor_duration")]
        public double DurationEngineComplete { get; set; }

        /// <summary>
        /// Durée moteur dans les parcelles
        /// </summary>
        [DataMember(Name = "total_in_parcels_motor_duration")]
        public double DurationEngineInParcel { get; set; }

        /// <summary>
        /// Durée moteur hors des parcelles
        /// </summary>
        [DataMember(Name = "total_out_of_parcels_motor_duration")]
        public double DurationEngineOutParcel { get; set; }

        /// <summary>
        /// Distance totale
        /// </summary>
        [DataMember(Name = "total_distance")]
        public double RoadComplete { get; set; }

        /// <summary>
        /// Distance dans les parcelles
        /// </summary>
        [DataMember(Name = "total_in_parcels_distance")]
        public double RoadInParcel { get; set; }

        /// <summary>
        /// Distance hors des parcelles
        /// </summary>
        [DataMember(Name = "total_out_of_parcels_distance")]
        public double RoadOutParcel { get; set; }

        /// <summary>
        /// Surface totale
        /// </summary>
        [DataMember(Name = "total_area")]
        public double AreaComplete { get; set; }

        /// <summary>
        /// Sessions de l'équipement
        /// </summary>
        [DataMember(Name = "equipment_sessions")]
        public List<EquipmentSession> ListEquipmentSessions { get; set; }
    }
}
