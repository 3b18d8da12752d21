using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enumération des types de contact
    /// </summary>
    [Flags]
    public enum TypeContactEnum
    {
        /// <summary>
        /// Aucun type défini
        /// </summary>
        None = 0,

        /// <summary>
        /// Représente un contact envoyé
        /// </summary>
        [EnumValueDescription("S", "S")]
        Envoye = 1,

        /// <summary>
        /// Représente un contact reçu
        /// </summary>
        [EnumValueDescription("E", "E")]
        Recu = 2,

        /// <summary>
        /// Représente un contact interne à l'entreprise
        /// </summary>
        [EnumValueDescription("I", "I")]
        Interne = 4
    }
}
