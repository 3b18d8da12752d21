// Missing from the first commit, written from its caller (part 015's re-entry line: whether its product, in its
// packaging, is in the champagne cellar-register context): the product, its wine/spirit, the wine's INAO appellation and
// the packaging come from the client caches, the register module from the dossier's context, and ProduitRules decides.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitUIService
    {
        public BusinessResult<bool> EstProduitContexteChampagneRCA(Guid produitId, Guid condiId)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            BusinessResult<Produit> brProduit = DonnerElement(produitId);
            resultat.Merge(brProduit);
            if (!resultat.IsSuccess || brProduit.Value == null)
                return resultat;

            BusinessResult<VinAlc> brVinAlc = ProduitRules.DonnerVinAlcDuProduit(produitId, DonnerElement,
                InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement,
                InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement);
            resultat.Merge(brVinAlc);
            if (!resultat.IsSuccess || brVinAlc.Value == null)
                return resultat;

            BusinessResult<Conditionnement> brCondi = InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(condiId);
            resultat.Merge(brCondi);
            if (!resultat.IsSuccess)
                return resultat;

            INAOAppellation appellation = null;
            if (brVinAlc.Value.InaoAppelationId.HasValue)
            {
                BusinessResult<INAOAppellation> brAppellation = InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(brVinAlc.Value.InaoAppelationId.Value);
                resultat.Merge(brAppellation);
                if (!resultat.IsSuccess)
                    return resultat;
                appellation = brAppellation.Value;
            }

            bool registreDeCaveActif = RegistreCaveRules.EstContexteRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif,
                InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
            BusinessResult<bool> brContexte = ProduitRules.EstProduitContexteChampagneRCA(brProduit.Value, brVinAlc.Value, appellation, registreDeCaveActif, brCondi.Value);
            resultat.Merge(brContexte);
            resultat.Value = brContexte.Value;
            return resultat;
        }
    }
}
