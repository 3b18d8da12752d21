// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on MiseBt: a 1270
// bottling, its source and destination lines, liqueur outputs and additional products.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class MiseBt1270
    {
        public Guid Id { get; set; }
        private List<MvtDetail1270> _Origines = new List<MvtDetail1270>();
        public List<MvtDetail1270> Origines { get { return _Origines ?? (_Origines = new List<MvtDetail1270>()); } set { _Origines = value; } }
        private List<MvtDetail1270> _Destinations = new List<MvtDetail1270>();
        public List<MvtDetail1270> Destinations { get { return _Destinations ?? (_Destinations = new List<MvtDetail1270>()); } set { _Destinations = value; } }
        private List<MvtDetail1270> _SortiesLiqueur = new List<MvtDetail1270>();
        public List<MvtDetail1270> SortiesLiqueur { get { return _SortiesLiqueur ?? (_SortiesLiqueur = new List<MvtDetail1270>()); } set { _SortiesLiqueur = value; } }
        private List<LotPdtAdditionnel1270> _LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>();
        public List<LotPdtAdditionnel1270> LotsPdtAdditionnel { get { return _LotsPdtAdditionnel ?? (_LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>()); } set { _LotsPdtAdditionnel = value; } }
    }
}
