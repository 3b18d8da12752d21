// Missing from the first commit, written from its caller (InterventionDAL1270's reader), modelled on MvtDetailRemplissage:
// the filling detail of a 1270 movement line.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class MvtDetailRemplissage1270
    {
        public Guid? TypeRemplissageId { get; set; }
        public Guid? TypeJusId { get; set; }
        public Guid? FournisseurId { get; set; }
    }
}
