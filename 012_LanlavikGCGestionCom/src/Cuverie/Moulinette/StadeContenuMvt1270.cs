// Missing from the first commit, written from its callers (StadeContenuDAL1270's readers and writer, StadeContenuService1270),
// modelled on StadeContenuMvt: a 1270 content entering (ENTREE) or leaving (SORTIE) a stage at a date.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class StadeContenuMvt1270
    {
        public Guid Id { get; set; }
        public Guid ContenuId { get; set; }
        public DateTime Dt { get; set; }
        public Guid StadeId { get; set; }
        public string TypeMvtESId { get; set; }
    }
}
