// Missing from the first commit, written from its caller (GroupeContenantsDAL1270's reader and writer), modelled on
// GroupeContenantsMvt: a container going into or out of a 1270 group at a date.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class GroupeContenantsMvt1270
    {
        public Guid Id { get; set; }
        public Guid GroupeContenantsId { get; set; }
        public Guid ContenantId { get; set; }
        public DateTime Dt { get; set; }
        public TypeMouvementESEnum1270 TypeMouvementES { get; set; }
    }
}
