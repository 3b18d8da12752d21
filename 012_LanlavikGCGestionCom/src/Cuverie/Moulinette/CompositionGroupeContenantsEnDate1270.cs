// Missing from the first commit, written from its caller (GroupeContenantsDAL1270), modelled on CompositionGroupeContenantsEnDate:
// the containers of a 1270 group at a date.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class CompositionGroupeContenantsEnDate1270
    {
        public Guid GroupeContenantsId { get; set; }
        public DateTime Date { get; set; }
        private List<Guid> _Composition = new List<Guid>();
        public List<Guid> Composition { get { return _Composition ?? (_Composition = new List<Guid>()); } set { _Composition = value; } }
    }
}
