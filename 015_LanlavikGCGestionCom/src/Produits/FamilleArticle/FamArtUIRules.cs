using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public static class FamArtUIRules
    {
        /// <summary>
        /// Doit être utiliser sur l'écran Produit.
        /// Détérmine la famille courante des produits utilisés.
        /// </summary>
        /// <param name="produitUtilise">
        /// Partie d'un produit véhicule cette SouPartie.
        /// </param>
        /// <returns>Renvoie la famille courante.</returns>
        public static FamArt FamArtUtiliseCourant(Produit produitUtilise, IObjectProvider module)
        {
            FamArt famille = null;

            if (produitUtilise != null && !produitUtilise.FamPdtId.IsNullOrEmpty())
            {
                famille = DonnerFamArtCourant(produitUtilise.FamPdtId.Value, module);
            }

            return famille;
        }

        /// <summary>
        /// Retourne la famille associée à l'identifiant fourni.
        /// </summary>
        private static FamArt DonnerFamArtCourant(Guid famPdtId, IObjectProvider module)
        {
            FamArt famArt = null;

            if (!famPdtId.IsNullOrEmpty())
            {
                BusinessResult resultFam;
                // The load error is dropped: a failed load gives back whatever the service
                // returned, and the wine settings are then not attached.
                famArt = module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(famPdtId, out resultFam);
                if (resultFam.IsSuccess && famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
                {
                    // Wine settings are attached only for families that reference them, so callers
                    // must allow famArt.VinAlc to be null.
                    famArt.VinAlc = DonnerVinAlcCourant(famArt.VinAlcId, module);
                }
            }
            return famArt;
        }

        /// <summary>
        /// Retourne le Vinalc associé à l'identifiant fourni.
        /// </summary>
        private static VinAlc DonnerVinAlcCourant(Guid vinAlcId, IObjectProvider module)
        {
            VinAlc vinAlc = null;

            if (!vinAlcId.IsNullOrEmpty())
            {
                BusinessResult resultVinAlc;
                // The error result is dropped; a failed load yields the value the service
                // returned, possibly null.
                vinAlc = module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(vinAlcId, out resultVinAlc);
            }
            return vinAlc;
        }

    }
}
