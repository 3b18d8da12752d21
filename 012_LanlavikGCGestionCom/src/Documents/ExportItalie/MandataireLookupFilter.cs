using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un objet métier filtre DocumentLookup pour mandataire pour doc italie.
    /// </summary>
    public class MandataireLookupFilter
    {
        /// <summary>
        /// The filter starts with an empty list that callers fill in place; the private setter
        /// stops callers from replacing it. Nothing here rejects duplicate entries.
        /// </summary>
        private List<ClientListe> _listeMandataire = new List<ClientListe>();
        /// <summary>
        /// Récupère ou définit la liste d'identifiant de Document avec clause le Mandataire (determine aussi si on gere deleg ou pas).
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<ClientListe> ListeMandataire { get { return _listeMandataire; } private set { _listeMandataire = value; } }
    }
}
