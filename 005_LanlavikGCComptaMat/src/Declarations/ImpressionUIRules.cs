/*
 * Stops a treatment when any champagne product lacks an appellation. It lists those products in an
 * error box, opens the family-article form for the first one's family, and returns false. It
 * returns true only when none is found.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public static class ImpressionUIRules
    {
        public static bool ControlerAppellationChampagne(MIBEVIOModule module, DateTime date, Guid entrFiscId)
        {
            Requires.NotNull(module, "module");
            //Contrôle si le produit est défini
            //On retourne le produit champagne sans appellation
            BusinessResult businessResult;
            // The full product list from the service is filtered by VinAlcRules for the given date
            // and fiscal entity. Only the products without an appellation come back.
            List<VinAlc> listProduitFinalSansAppellation = VinAlcRules.ControlerAppellationChampagne(
                module.InstanceFor<VinAlcUIService>().DonnerListe(out businessResult),
                date, entrFiscId);

            if (listProduitFinalSansAppellation.IsNotNullOrEmpty())
            {
                DialogBox.Error(
                    ApplicationResources.Instance.GetString("ComptaMat.Parametre.Erreur.Vinalc.VinAlcIncompletChampagne")
                    + "\n- "
                    + string.Join("\n- ", (listProduitFinalSansAppellation.Select(a => a.Libelle))), MessageBoxButton.OK);

                VinAlc provaPremier = listProduitFinalSansAppellation.FirstOrDefault();
                // Starting with an empty result gives CheckBusinessResult a value on every path,
                // even when no lookup is made.
                BusinessResult<FamArt> f = new BusinessResult<FamArt>();
                if (provaPremier != null)
                {
                    f = module.InstanceFor<FamArtUIService>().DonnerFamArtParVinAlcId(provaPremier.Id);
                }
                if (((IViewBase)module).CheckBusinessResult(f))
                {
                    // Guid.Empty is passed when no family was found for the product.
                    SaisieFamVinAlcFormProxy.Instance.Show(f.Value != null ? f.Value.Id : Guid.Empty);
                }

                // The result is false even after the form has been shown.
                return false;
            }

            return true;
        }
    }
}
