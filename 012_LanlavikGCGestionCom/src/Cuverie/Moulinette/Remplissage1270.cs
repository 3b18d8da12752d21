// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on Remplissage: a 1270
// filling, its destination lines and lots of harvest.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Remplissage1270
    {
        public Guid Id { get; set; }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
        private List<LotVendange1270> _LotsVendanges = new List<LotVendange1270>();
        public List<LotVendange1270> LotsVendanges { get { return _LotsVendanges ?? (_LotsVendanges = new List<LotVendange1270>()); } set { _LotsVendanges = value; } }
    }
}
