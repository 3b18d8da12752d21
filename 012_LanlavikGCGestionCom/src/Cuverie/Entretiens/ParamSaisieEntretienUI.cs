// Missing from the first commit, written from its caller (part 015's bottling entry, which opens the upkeep of the
// containers a run filled): the parameter of the cellar's simplified upkeep entry, its date and the contents to upkeep.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    public class ParamSaisieEntretienUI
    {
        /// <summary>The date the upkeep is entered on.</summary>
        public DateTime Dt { get; set; }

        /// <summary>The contents whose containers are to be upkept.</summary>
        public List<ContenuListe> ContenuListeAEntretenir { get; } = new List<ContenuListe>();
    }
}
