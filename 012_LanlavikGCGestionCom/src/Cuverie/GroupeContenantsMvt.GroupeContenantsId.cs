// Missing from the first commit, written from its callers (part 006 GroupeContenantsDAL, GroupeContenantsService):
// a container's entry into or exit from a group at a date.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class GroupeContenantsMvt
    {
        [DataMember]
        public Guid GroupeContenantsId { get; set; }

        [DataMember]
        public Guid ContenantId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public TypeMouvementESEnum TypeMouvementES { get; set; }
    }
}
