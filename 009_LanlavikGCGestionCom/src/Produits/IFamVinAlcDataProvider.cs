// GC's own contract (Lanlavik GC client), missing from the first commit, written from its callers (ActivationModuleDataProvider)
// and its implementation (part 015's FamVinAlcDataProvider): the creation of the champagne product families of the
// wine/alcohol kind, done by the screens' assembly, which the activation of the cellar register reaches through
// ActivationModuleHelper's description.
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    public interface IFamVinAlcDataProvider
    {
        BusinessResult<List<FamArt>> CreerFamArtChampagne();
    }
}
