// Missing from the first commit, written from its callers (InterventionDAL1270's reader, TempsPassageRules1270), modelled on
// Assemblage: a 1270 blend, from its source lines to its destination lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Assemblage1270
    {
        public Guid Id { get; set; }
        public Guid? ProfilMesuresId { get; set; }
        public Guid? ProduitId { get; set; }
        public Guid? MillesimeId { get; set; }
        public bool EstRealise { get; set; }
        private List<MvtDetail1270> _Origines = new List<MvtDetail1270>();
        public List<MvtDetail1270> Origines { get { return _Origines ?? (_Origines = new List<MvtDetail1270>()); } set { _Origines = value; } }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
    }
}
