// Missing from the first commit, written from its callers: the look of a shape on a cellar plan (outline colour, style and width, fill colour and pattern).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    [DataContract]
    public partial class Aspect
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string CouleurContour { get; set; }

        [DataMember]
        public Lanlavik.GC.Common.StyleLigneEnum StyleLigneContour { get; set; }

        [DataMember]
        public int EpaisseurContour { get; set; }

        [DataMember]
        public string CouleurRemplissage { get; set; }

        [DataMember]
        public Lanlavik.GC.Common.MotifRemplissageEnum MotifRemplissage { get; set; }

        [DataMember]
        public string CouleurMotifRemplissage { get; set; }
    }
}
