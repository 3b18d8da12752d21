// Missing from the first commit, written from its callers: the category of a free zone (its data value names the category).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum CategorieZoneLibreEnum
    {
        AUCUN,
        Contenant,
        [Lanlavik.Data.EnumValueDescription("ZL1", "ZL1")]
        ZONE_LIBRE1,
        [Lanlavik.Data.EnumValueDescription("ZL2", "ZL2")]
        ZONE_LIBRE2,
        [Lanlavik.Data.EnumValueDescription("ZL3", "ZL3")]
        ZONE_LIBRE3,
        [Lanlavik.Data.EnumValueDescription("ZL4", "ZL4")]
        ZONE_LIBRE4,
        [Lanlavik.Data.EnumValueDescription("ZL5", "ZL5")]
        ZONE_LIBRE5,
        /// <summary>Any category (a lookup filter value: no category filter); no file shows its code.</summary>
        TypeZoneLibre,
    }
}
