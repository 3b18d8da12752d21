using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Filtres de recherche des états de documents à intégrer
    /// </summary>
    [DataContract]
    public class EtatDocAIntegrerLookupFilter
    {
        /// <summary>
        /// GUID du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId { get; set; }
    }
}
