// Missing from the first commit, written from its callers (part 013 EntretienRules, part 006 EntretienDAL/EntretienService).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class Entretien
    {
    }
}
