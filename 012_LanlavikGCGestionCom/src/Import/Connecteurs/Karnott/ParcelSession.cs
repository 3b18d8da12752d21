using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// ParcelSession
    /// </summary>
    [DataContract]
    public class ParcelSession
    {
        /// <summary>
        /// Id de parcellesession
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Id de la parcelle
        /// </summary>
        [DataMember(Name = "parcel_id")]
        public int ParcelId { get; set; }

        /// <summary>
        /// Id de la session
        /// </summary>
        [DataMember(Name = "equipment_session_id")]
        public int EquipmentSessionId { get; set; }

        /// <summary>
        /// Date de début
        /// </summary>
        [DataMember(Name = "from_date")]
        public string FromDate { get; set; }

        /// <summary>
        /// Date de fin
        /// </summary>
        [DataMember(Name = "to_date")]
        public string ToDate { get; set; }

        /// <summary>
        /// Distance
        /// </summary>
        [DataMember(Name = "distance")]
        public double Distance { get; set; }

        /// <summary>
        /// Durée de l'actif
        /// </summary>
        [DataMember(Name = "motor_duration")]
        public double MotorDuration { get; set; }

        /// <summary>
        /// Area
        /// </summary>
        [DataMember(Name = "area")]
        public double Area { get; set; }

        /// <summary>
        /// Area in parcel
        /// </summary>
        [DataMember(Name = "parcel_area")]
        public double ParcelArea { get; set; }

        /// <summary>
        /// Nom de la parcelle
        /// </summary>
        [DataMember(Name = "parcel_name")]
        public string ParcelName { get; set; }
    }
}
