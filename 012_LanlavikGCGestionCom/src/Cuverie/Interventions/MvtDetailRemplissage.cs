// Missing from the first commit, written from its caller (InterventionDAL MvtDetailRemplissage loader):
// the filling detail of a movement line.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class MvtDetailRemplissage
    {
        [DataMember]
        public Guid? TypeRemplissageId { get; set; }

        [DataMember]
        public Guid? TypeJusId { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }
    }
}
