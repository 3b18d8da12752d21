/*
 * Identifier strings that VinAlcBaseRGIteration assigns as NomId to its fields. Each value equals
 * its member name and also the column name it is paired with there.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public static class VinAlcBaseRGChampCst
    {
        public static readonly string Id = "Id";
        public static readonly string Code = "Code";
        public static readonly string ZoneViticoleId = "ZoneViticoleId";
        public static readonly string QualiteAlcId = "QualiteAlcId";
        public static readonly string TypeVinAlcId = "TypeVinAlcId";
        public static readonly string CouleurId = "CouleurId";
    }
}
