/*
 * Plain row, without data contract attributes, that pairs a duty record's Guid with its category
 * and type labels.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class DroitsTaxesDouaneListe
    {
        public Guid Id { get; set; }
        public string CategorieLibelle { get; set; }
        public string TypeDroitLibelle { get; set; }
    }
}
