using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe pour l'entité NotificationExterne (Envoi de mail)
    /// </summary>
    [DataContract]
    public class NotificationExterne
    {
        /// <summary>
        /// Description de la notification
        /// </summary>
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Code du type de notification
        /// </summary>
        [Key]
        [DataMember]
        public String Id { get; set; }

        /// <summary>
        /// Pramètres de la notification
        /// </summary>
        [DataMember]
        public String Parametres { get; set; }
    }
}
