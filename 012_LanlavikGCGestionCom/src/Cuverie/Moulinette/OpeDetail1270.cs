// Missing from the first commit, written from its caller (InterventionDAL1270's reader), modelled on OpeDetail: a line of a 1270
// operation, on one content or on the contents of a group of containers.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class OpeDetail1270
    {
        public Guid Id { get; set; }
        public double? Dose { get; set; }
        public double? Quantite { get; set; }
        public Guid? GroupeContenantsId { get; set; }
        public Guid? ContenuId { get; set; }
        public string Observations { get; set; }
        private List<Guid> _ContenusDuGroupe = new List<Guid>();
        public List<Guid> ContenusDuGroupe { get { return _ContenusDuGroupe ?? (_ContenusDuGroupe = new List<Guid>()); } set { _ContenusDuGroupe = value; } }
        private List<Guid> _Collaborateurs = new List<Guid>();
        public List<Guid> Collaborateurs { get { return _Collaborateurs ?? (_Collaborateurs = new List<Guid>()); } set { _Collaborateurs = value; } }
    }
}
