// Members of a tasting read and written by part 006's DegustationDAL (columns SocieteId, NoteOeil, NoteNez, NoteBouche,
// PriseEnCompteITK of Cuverie.Degustation), and the tasters of a tastings-list line.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    public partial class Degustation
    {
        [DataMember]
        public Guid EntrepriseId { get; set; }

        [DataMember]
        public double? NoteOeil { get; set; }

        [DataMember]
        public double? NoteNez { get; set; }

        [DataMember]
        public double? NoteBouche { get; set; }

        [DataMember]
        public bool? PriseEnCompteITK { get; set; }
    }

    public partial class DegustationListe
    {
        [DataMember]
        public List<Guid> DegustateursIds { get; set; } = new List<Guid>();
    }
}
