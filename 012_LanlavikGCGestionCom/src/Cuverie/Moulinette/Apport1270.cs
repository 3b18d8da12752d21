// Missing from the first commit, written from its callers (InterventionDAL1270's reader, TempsPassageRules1270), modelled on Apport:
// a 1270 harvest intake, its destination lines and lots of harvest.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Apport1270
    {
        public Guid Id { get; set; }
        public Guid ApporteurId { get; set; }
        public string Commune { get; set; }
        public Guid CepageId { get; set; }
        public string QualiteAlcId { get; set; }
        public string Numero { get; set; }
        public string NrInterprofession { get; set; }
        public string Immatriculation { get; set; }
        public int PoidsNet { get; set; }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
        private List<LotVendange1270> _LotsVendanges = new List<LotVendange1270>();
        public List<LotVendange1270> LotsVendanges { get { return _LotsVendanges ?? (_LotsVendanges = new List<LotVendange1270>()); } set { _LotsVendanges = value; } }
    }
}
