using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant un session de taxation equipment non intégrée dans GC
    /// </summary>
    [DataContract]
    public class EquipmentSessionNonIntegreConnecteurKarnott
    {
        /// <summary>
        /// Obtient ou définit le connecteur
        /// </summary>
        [DataMember, Key]
        public Guid ConnecteurId
        {
            // All four members carry Key, so a session is told apart only by connector, equipment
            // and both dates together.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'équipement
        /// </summary>
        [DataMember, Key]
        public int EquipmentId
        {
            // A numeric id of the equipment on the connector side. It is not a GC Guid.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la date de début
        /// </summary>
        [DataMember, Key]
        public DateTime FromDate
        {
            // Part of the key. Changing a date gives a different session.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la date de fin
        /// </summary>
        [DataMember, Key]
        public DateTime ToDate
        {
            // Nothing here checks that ToDate is later than FromDate.
            get;
            set;
        }
    }
}
