// Missing from the first commit, written from its callers (part 013 LegendeRules, part 006 LegendeDAL).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [DataContract]
    public partial class ValeurLegende
    {
    }
}
