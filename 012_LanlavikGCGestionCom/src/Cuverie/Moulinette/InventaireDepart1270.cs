// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on InventaireDepart:
// a 1270 opening inventory and its destination lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class InventaireDepart1270
    {
        public Guid Id { get; set; }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
    }
}
