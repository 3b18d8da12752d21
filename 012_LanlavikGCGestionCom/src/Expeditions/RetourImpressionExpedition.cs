using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Renvoi le retour de l'impression de l'expédition
    /// </summary>
    /// <since>11.5.100</since>
    [DataContract]
    public class RetourImpressionExpedition
    {
        /// <summary>
        /// Le retour d'information de reportg
        /// </summary>
        [DataMember]
        public ReportGInfoRetour InfoRetour { get; set; }

        /// <summary>
        /// S'il s'agit du retour d'une impression correcte
        /// </summary>
        [DataMember]
        public bool EstImpressionCorrect { get; set; }
    }
}
