// Missing from the first commit, written from its callers (StadeContenuDAL1270's readers, StadeContenuService1270), modelled on
// StadeContenu: the stage of a 1270 content at a date.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class StadeContenu1270
    {
        public Guid ContenuId { get; set; }
        public DateTime Dt { get; set; }
        public Guid? StadeId { get; set; }
    }
}
