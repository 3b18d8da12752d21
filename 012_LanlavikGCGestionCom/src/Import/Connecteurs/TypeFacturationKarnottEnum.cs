using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les types de facturation possibles pour KarnottWeb.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeFacturationKarnott")]
    public enum TypeFacturationKarnottEnum
    {
        /// <summary>
        /// Pour les prestations à la surface.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("SURFA", "SURFA")]
        Surface,
        /// <summary>
        /// Pour les prestations à la distance.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("DISTA", "DISTA")]
        Distance,
        /// <summary>
        /// Pour les prestations au temps.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("TEMPS", "TEMPS")]
        Temps,
        /// <summary>
        /// Pour les prestations à l'unitaire.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("UNIT", "UNIT")]
        Unitaire,
        // Named by the connector rules (part 013); no file shows their codes.
        [EnumMember] [EnumValueDescription("Automatique", "Automatique")] Automatique,
        [EnumMember] [EnumValueDescription("Prestation", "Prestation")] Prestation
    }
}
