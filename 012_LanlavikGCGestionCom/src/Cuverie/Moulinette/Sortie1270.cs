// Missing from the first commit, written from its callers (InterventionDAL1270's reader, TempsPassageRules1270), modelled on Sortie:
// a 1270 output of wine and its source lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Sortie1270
    {
        public Guid Id { get; set; }
        public Guid? ClientId { get; set; }
        public Guid? DestinationSortieId { get; set; }
        public string Contrat { get; set; }
        public string DAADSA { get; set; }
        public string Facture { get; set; }
        private List<MvtDetail1270> _Origines = new List<MvtDetail1270>();
        public List<MvtDetail1270> Origines { get { return _Origines ?? (_Origines = new List<MvtDetail1270>()); } set { _Origines = value; } }
    }
}
