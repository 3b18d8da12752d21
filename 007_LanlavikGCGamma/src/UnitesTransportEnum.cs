using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que l'unité de transport peut prendre;
    /// </summary>
    public enum UnitesTransportEnum
    {
        /// <summary>
        /// Conteneur
        /// </summary>
        /// <remarks>
        /// Unité de transport de marchandises pouvant faire l'objet
        /// d'un transbordement (avion cargo, navire, train, véhicule routier)
        /// </remarks>
        [XmlEnum(Name = "1")]
        [EnumValueDescription("Conteneur", "1")]
        Conteneur,

        /// <summary>
        /// Véhicule
        /// </summary>
        /// <remarks>
        /// Un camion ou un avion cargo, un véhicule ferroviaire
        /// </remarks>
        [XmlEnum(Name = "2")]
        [EnumValueDescription("Vehicule", "2")]
        Vehicule,

        /// <summary>
        /// Remorque
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("Remorque", "3")]
        Remorque,

        /// <summary>
        /// Tracteur
        /// </summary>
        [XmlEnum(Name = "4")]
        [EnumValueDescription("Tracteur", "4")]
        Tracteur,

        /// <summary>
        /// Installation fixe
        /// </summary>
        [XmlEnum(Name = "5")]
        [EnumValueDescription("InstallationFixe", "5")]
        InstallationFixe,
        // no file shows its code
        [XmlEnum(Name = "CC")]
        [EnumValueDescription("CC", "CC")]
        CC
    }
}
