// Missing from the first commit, written from their callers (part 014's stock computation, inventories and DRM alcohol
// regularisation): the wines and spirits of the domain loaded at a chosen depth, and those of a list of ids.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        /// <summary>The wines and spirits of the domain in their sort order, loaded at this depth.</summary>
        public List<VinAlc> ChargerEtenduListeVinAlc(VinAlcChargementEnum chargement, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return VinAlcDAL.ChargerEtenduListeVinAlc(chargement, businessResult);
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class VinAlcDAL
    {
        /// <summary>The wines and spirits of these ids, loaded at this depth (an unknown id gives nothing).</summary>
        public static BusinessResult<List<VinAlc>> ChargerListeVinsAlcsParId(List<Guid> listeVinAlcId, VinAlcChargementEnum chargement)
        {
            var resultat = new BusinessResult<List<VinAlc>> { Value = new List<VinAlc>() };
            foreach (Guid vinAlcId in listeVinAlcId)
            {
                resultat.Value.AddRange(Lire(chargement, resultat, " AND V.Id = @VINALCID", new List<Guid> { vinAlcId }));
                if (!resultat.IsSuccess)
                {
                    break;
                }
            }
            return resultat;
        }
    }
}
