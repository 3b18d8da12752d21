using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Session d'équipement
    /// </summary>
    [DataContract]
    public class EquipmentSession
    {
        /// <summary>
        /// Id d'équipement session
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Id d'équipement
        /// </summary>
        [DataMember(Name = "equipment_instance_id")]
        public int EquipmentInstanceId { get; set; }

        /// <summary>
        /// Id de device
        /// </summary>
        [DataMember(Name = "device_instance_id")]
        public int DeviceInstanceId { get; set; }

        /// <summary>
        /// Nom du device
        /// </summary>
        [DataMember(Name = "device_instance_name")]
        public string DeviceInstanceName { get; set; }

        /// <summary>
        /// Date de début de la session
        /// </summary>
        [DataMember(Name = "from_date")]
        public DateTime FromDate { get; set; }

        /// <summary>
        /// Date de fin de la session
        /// </summary>
        [DataMember(Name = "to_date")]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Id du clusteur
        /// </summary>
        [DataMember(Name = "cluster_id")]
        public int ClusterId { get; set; }

        /// <summary>
        /// duration actif (en seconde)
        /// </summary>
        [DataMember(Name = "motor_duration")]
        public double MotorDuration { get; set; }

        /// <summary>
        /// en ha
        /// </summary>
        [DataMember(Name = "area")]
        public double Area { get; set; }

        /// <summary>
        /// en km
        /// </summary>
        [DataMember(Name = "distance")]
        public double Distance { get; set; }

        /// <summary>
        /// nom (label) de l'équipement 
        /// </summary>
        [DataMember(Name = "equipment_instance_label")]
        public string EquipmentInstanceLabel { get; set; }

        /// <summary>
        /// mode de facturation de l'équipement 
        /// </summary>
        [DataMember(Name = "equipment_billing_method")]
        public EquipmentBillingType EquipmentBillingMethod { get; set; }

        /// <summary>
        /// paracelle_session
        /// </summary>
        [DataMember(Name = "parcel_sessions")]
        public List<ParcelSession> ListParcelSessions { get; set; }

        /// <summary>
        /// device_session_id
        /// </summary>
        [DataMember(Name = "device_session_id")]
        public int DeviceSessionId { get; set; }

        /// <summary>
        /// duration actif in parcel (en seconde)
        /// </summary>
        [DataMember(Name = "in_parcel_motor_duration")]
        public double InParcelMotorDuration { get; set; }

        /// <summary>
        /// duration actif hors parcelle (en seconde)
        /// </summary>
        [DataMember(Name = "out_parcel_motor_duration")]
        public double OutParcelMotorDuration { get; set; }

        /// <summary>
        /// duration active totale (en seconde)
        /// </summary>
        [DataMember(Name = "in_parcel_duration")]
        public double InParcelDuration { get; set; }

        /// <summary>
        /// duration totale hors de la parcelle (en seconde)
        /// </summary>
        [DataMember(Name = "out_parcel_duration")]
        public double OutParcelDuration { get; set; }

        /// <summary>
        /// Distance in parcelle
        /// </summary>
        [DataMember(Name = "in_parcel_distance")]
        public double InParcelDistance { get; set; }

        /// <summary>
        /// Distance out parcelle
        /// </summary>
        [DataMember(Name = "out_parcel_distance")]
        public double OutParcelDistance { get; set; }

        /// <summary>
        /// Is freezed
        /// </summary>
        [DataMember(Name = "frozen")]
        public bool Freezed { get; set; }

        /// <summary>
        /// pour l'état utilisation la semaine (%) = unit
        /// </summary>
        [DataMember(Name = "unit")]
        public int Unit { get; set; }
    }
}
