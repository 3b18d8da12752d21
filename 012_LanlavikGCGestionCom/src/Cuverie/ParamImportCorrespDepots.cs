// Missing from the first commit, written from its callers (part 006 ParamImportCorrespDepotsDAL and service): which
// depot of the current version a depot code of the imported older version stands for.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class ParamImportCorrespDepots
    {
        [DataMember]
        public string CodeDepotV8 { get; set; }

        [DataMember]
        public Guid DepotV13Id { get; set; }
    }
}
