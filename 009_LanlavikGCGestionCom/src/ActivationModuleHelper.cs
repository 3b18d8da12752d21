// GC's own helper (Lanlavik GC client), missing from the first commit, written from its caller (ActivationModuleDataProvider):
// the description through which the activation of the cellar register reaches the champagne family creator of the screens'
// assembly (part 015's FamVinAlcDataProvider), which that assembly binds (FamVinAlcDataProviderDescription.TranslateFor) when
// it is initialised; until then, resolving it says that no creator is bound.
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom
{
    public static class ActivationModuleHelper
    {
        public static readonly RefObjectDescription<IFamVinAlcDataProvider> FamVinAlcDataProviderDescription = new RefObjectDescription<IFamVinAlcDataProvider>();

        internal static IObjectDescription<IFamVinAlcDataProvider> FamVinAlcDataProviderDescriptionInternal
        {
            get { return FamVinAlcDataProviderDescription; }
        }
    }
}
