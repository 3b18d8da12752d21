// GC's own UI entities (Lanlavik GC client): the parameter of an entry opened from a cellar intervention (the
// bottling entry from a tank inventory, SaisieMisesBtModule), written from its callers in part 015: the date, the
// remarks and the origin contents.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class ParamSaisieInterventionUI
    {
        public DateTime Dt { get; set; }
        public string Observations { get; set; }
        public List<ParamIntervDetailUI> Origines { get; set; } = new List<ParamIntervDetailUI>();
    }

    public partial class ParamIntervDetailUI
    {
        public ContenuListe ContenuListe { get; set; }
    }
}
