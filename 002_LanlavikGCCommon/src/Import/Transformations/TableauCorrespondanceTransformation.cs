// GC's import transformation (Lanlavik GC), written from the customer/supplier import wizard of part 015 that lists
// it: a table of correspondences, each value found in the table's source values given as its destination value
// (compared without case), any other value kept as it is.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Import
{
    public class TableauCorrespondanceTransformation : TransformationBase
    {
        public TableauCorrespondanceTransformation()
        {
            TypeTransformation = "TableauCorrespondance";
            Description = "TableauCorrespondanceDescription";
        }

        public List<Correspondance> Correspondances { get; set; } = new List<Correspondance>();

        public override string Execute(string valeur)
        {
            Correspondance correspondance = Correspondances.FirstOrDefault(c => string.Equals(c.ValeurSource ?? string.Empty, valeur ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            return correspondance == null ? valeur : correspondance.ValeurDestination;
        }

        /// <summary>A source value and the value it is given.</summary>
        public class Correspondance
        {
            public string ValeurSource { get; set; }
            public string ValeurDestination { get; set; }
        }
    }
}
