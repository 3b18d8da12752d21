using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// Modes de filtrage d'une liste de résultats à partir d'un code ou libellé
    /// </summary>
    [DataContract]
    public enum ModeFiltreEnum
    {
        /// <summary>
        /// Contient is 0, so an unset mode filters by substring rather than by prefix.
        /// </summary>
        [EnumMember]
        Contient = 0x0,
        [EnumMember]
        CommencePar = 0x1,
        // named by callers; no file shows its code
        [EnumMember]
        CommenceParEtFiltreExact = 0x2,
    }
}
