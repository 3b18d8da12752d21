/*
 * Holds the denomination lookup's criteria: the appellation id, the searched text, the
 * production-communes switch and the commune list sent to the service.
 */
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class INAODenominationListeFilter
    {
        private List<CommuneProduction> _ListeCommunesProduction = new List<CommuneProduction>();

        public int? INAOAppellationId { get; set; }

        public string Contient { get; set; }

        public bool CommunesProduction { get; set; }

        /// <summary>
        /// Starts as an empty list and its setter is private, so callers fill this one instance.
        /// </summary>
        public List<CommuneProduction> ListeCommunesProduction
        {
            get { return _ListeCommunesProduction; }
            private set { _ListeCommunesProduction = value; }
        }
    }
}
