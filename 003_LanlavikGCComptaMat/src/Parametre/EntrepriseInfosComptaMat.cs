using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Données associées à une entreprise relatives à la compta matière, utilisables en IHM
    /// </summary>
    [DataContract]
    public class EntrepriseInfosComptaMat
    {
        /// <summary>
        /// Entrepôts fiscaux de l'entreprise
        /// </summary>
        [DataMember]
        public List<EntrFisc> EntrepotsFiscaux { get { return _entrepotsFiscaux; } private set { _entrepotsFiscaux = value; } }
        /// <summary>
        /// The lists start empty, not null, and their setters are private, so callers fill them in
        /// place. The serializer can still replace them when a message is read.
        /// </summary>
        private List<EntrFisc> _entrepotsFiscaux = new List<EntrFisc>();

        /// <summary>
        /// Communes de production de l'entreprise
        /// </summary>
        [DataMember]
        public List<CommuneProduction> CommunesProduction { get { return _communesProduction; } private set { _communesProduction = value; } }
        private List<CommuneProduction> _communesProduction = new List<CommuneProduction>();
    }
}
