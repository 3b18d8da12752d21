using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Lookup;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Regroupe les attributs du filtre dans la recherche des clients.
    /// </summary>
    [DataContract]
    public class ClientFiltre
    {
        /// <summary>
        /// Pour rechercher aussi les tiers invisibles
        /// </summary>
        [DataMember]
        public bool AfficherVisiblesEtInvisibles { get; set; }

        /// <summary>
        /// Postal code criterion of the client search.
        /// </summary>
        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// Town criterion of the client search.
        /// </summary>
        [DataMember]
        public string Commune { get; set; }

        /// <summary>
        /// Nom recherché
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [DataMember]
        public string NrIdentification { get; set; }

        /// <summary>
        /// Matching mode that goes with Nom.
        /// </summary>
        [DataMember]
        public ModeFiltreEnum ModeFiltreNom { get; set; }
    }
}
