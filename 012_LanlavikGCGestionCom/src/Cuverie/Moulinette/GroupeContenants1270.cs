// Missing from the first commit, written from its callers (GroupeContenantsDAL1270's reader and writer, ContenantListeRules1270,
// ContenuListeRules1270), modelled on GroupeContenants: a 1270 group of containers.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class GroupeContenants1270
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public Guid EntrepriseId { get; set; }
        public Guid LieuId { get; set; }
        public TypeContenantEnum1270 TypeContenantId { get; set; }
        public string Observations { get; set; }
        public bool EstSurUnPlan { get; set; }
    }
}
