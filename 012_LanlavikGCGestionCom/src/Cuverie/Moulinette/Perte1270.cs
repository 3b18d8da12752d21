// Missing from the first commit, written from its callers (InterventionDAL1270's reader, TempsPassageRules1270), modelled on Perte:
// a 1270 loss and its source lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Perte1270
    {
        public Guid Id { get; set; }
        public TypePerteEnum1270 TypePerte { get; set; }
        public string NrProcesVerbal { get; set; }
        public Guid MiseBtId { get; set; }
        public Guid DegorgementId { get; set; }
        private List<MvtDetail1270> _Origines = new List<MvtDetail1270>();
        public List<MvtDetail1270> Origines { get { return _Origines ?? (_Origines = new List<MvtDetail1270>()); } set { _Origines = value; } }
    }
}
