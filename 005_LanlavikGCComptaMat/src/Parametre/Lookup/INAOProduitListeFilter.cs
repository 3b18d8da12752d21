/*
 * Holds a product lookup's criteria: the denomination id, the production-communes switch, the
 * searched text and a commune list.
 */
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class INAOProduitListeFilter
    {
        private List<CommuneProduction> _ListeCommunesProduction = new List<CommuneProduction>();

        public int? InaoDenominationId { get; set; }

        public bool CommunesProduction { get; set; }

        public string Contient { get; set; }

        /// <summary>
        /// Starts empty and cannot be replaced from outside, so it is never null.
        /// </summary>
        public List<CommuneProduction> ListeCommunesProduction
        {
            get { return _ListeCommunesProduction; }
            private set { _ListeCommunesProduction = value; }
        }
    }
}
