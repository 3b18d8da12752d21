using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant les filtres de recherche sur les correspondances tiers de connecteurs
    /// </summary>
    [DataContract]
    public class FiltreCorrespondanceTiersConnecteur
    {
        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId { get; set; }
    }
}
