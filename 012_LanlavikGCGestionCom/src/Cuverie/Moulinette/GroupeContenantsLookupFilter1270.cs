// Missing from the first commit, written from its caller (GroupeContenantsDAL1270.ChargerGroupesContenantsAvecFiltre): the criteria
// of a selection of 1270 groups of containers (kind, company, place).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class GroupeContenantsLookupFilter1270
    {
        public TypeContenantEnum1270 TypeContenantId { get; set; }
        public Guid? EntrepriseId { get; set; }
        public Guid? LieuId { get; set; }
    }
}
