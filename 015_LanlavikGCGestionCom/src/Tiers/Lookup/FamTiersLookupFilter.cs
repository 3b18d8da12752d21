using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Classe da contexte de filtre pour le <see cref="FamTiersLookupModule"/>
    /// </summary>
    [DataContract]
    public class FamTiersLookupFilter
    {
        /// <summary>
        /// Type du tiers
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Sur Connecteur ?
        /// </summary>
        [DataMember]
        public bool EstSurParametrageConnecteur { get; set; }
    }
}
