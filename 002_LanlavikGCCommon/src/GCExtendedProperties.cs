using System;
namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Constantes pour Les extendedProperties de la base
    /// </summary>
    public static class GCExtendedProperties
    {
        /// <summary>
        /// Nom de l'application utilisateur de la base de données
        /// </summary>
        public static readonly String ApplicationName = "ApplicationName";
        
        /// <summary>
        /// Valeur du mode d'utilisation de la base 
        /// S'appui sur l'enum ModeUtilisationBddEnum dans GCConstante
        /// </summary>
        public static readonly String ModeUtilisation = "ModeUtilisation";
        
        /// <summary>
        /// Valeur de la version de la base
        /// </summary>
        public static readonly String Version = "Version";
    }
}
