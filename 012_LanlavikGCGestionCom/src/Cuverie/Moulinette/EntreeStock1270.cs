// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on EntreeStock: a 1270
// stock entry and its destination lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class EntreeStock1270
    {
        public Guid Id { get; set; }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
    }
}
