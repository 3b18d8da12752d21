using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup
{
    /// <summary>
    /// Classe de contexte de filtre pour le <see cref="MandataireLookupModule"/> : les mandataires proposés
    /// </summary>
    [DataContract]
    public class MandataireLookupFilter
    {
        /// <summary>
        /// Mandataires proposés par la recherche
        /// </summary>
        [DataMember]
        public List<ClientListe> ListeMandataire { get; set; } = new List<ClientListe>();
    }
}
