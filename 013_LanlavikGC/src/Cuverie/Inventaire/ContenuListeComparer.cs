/*
 * Treats two ContenuListe values as equal when their Id values are equal, and hashes by Id so
 * equal items share a hash.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public class ContenuListeComparer : EqualityComparer<ContenuListe>
    {
        public override bool Equals(ContenuListe x, ContenuListe y)
        {
            return x.Id.Equals(y.Id);
        }

        public override int GetHashCode(ContenuListe obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
