// Missing from the first commit, written from its caller (InventaireDAL1270), modelled on ContenuListeLookupFilter: the date of a
// load of 1270 content lines.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenuListeLookupFilter1270
    {
        public DateTime Date { get; set; }
    }
}
