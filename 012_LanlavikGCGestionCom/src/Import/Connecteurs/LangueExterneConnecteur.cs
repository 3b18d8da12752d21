using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant une langue du connecteur
    /// </summary>
    [DataContract]
    public class LangueExterneConnecteur
    {
        /// <summary>
        /// Obtient ou définit le code de la langue
        /// </summary>
        [DataMember, Key]
        public string Code
        {
            // Marked Key on its own, without ConnecteurId. The languages' cache holds one
            // connector's languages at a time, so the same code under two connectors does not collide.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId
        {
            // Connector that this language belongs to.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le libellé de la langue externe
        /// </summary>
        [DataMember]
        public string Libelle
        {
            get;
            set;
        }
    }
}
