using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les types de synchronisation du connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeSynchroConnecteur")]
    public enum TypeSynchroConnecteurEnum
    {
        /// <summary>
        /// Importation des données depuis l'autre application.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("RECEP", "RECEP")]
        Reception,

        /// <summary>
        /// Envoi des données vers l'autre  application.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ENVOI", "ENVOI")]
        Envoi
    }
}
