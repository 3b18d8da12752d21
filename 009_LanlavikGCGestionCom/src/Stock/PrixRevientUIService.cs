using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Globalization;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe qui permet de récupérer des prix de revient et de les mettre à jour
    /// </summary>
    public static class PrixRevientUIService
    {
        /// <summary>
        /// Recupere le prix de revient dans la fondation article d'apres l'article
        /// </summary>
        public static double RecupererPrixRevient(Guid produitId)
        {
            BusinessResult br;
            double? prixRevient = ArticleInteropServiceProxy.Instance.RecupererPrixRevient(produitId, "", out br);
            if (!prixRevient.HasValue)
                return 0;

            return prixRevient.Value;
        }

        /// <summary>
        /// Recuperer le Prix de revient d'un vrac a l'aide des informations du document
        /// </summary>
        public static double RecupererPrixRevient(Guid produitId, string typeProduit, Guid depotId, Guid societeId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, Produit produit, FamArt famArt, VinAlc vinAlc)
        {
            double retour = 0;
            // Only bulk wine and spirits products use the real-time weighted average price; every
            // other type reads the cost price stored on the article.
            if (typeProduit == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
            {
                retour = RecupererPrixRevientPourVrac(produitId, depotId, societeId, condiProduitId, millesimeId, cuveeId, etatFiscalLogeId, produit, famArt, vinAlc);
            }
            else
            {
                retour = RecupererPrixRevient(produitId);
            }
            return retour;
        }

        public static double RecupererPrixRevientPourVrac(Guid produitId, Guid depotId, Guid societeId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, Produit produit, FamArt famArt, VinAlc vinAlc)
        {
            return RecupererPMPA(produitId, depotId, societeId, condiProduitId, millesimeId, cuveeId, etatFiscalLogeId, produit, famArt, vinAlc);
        }

        public static double RecupererPMPA(Guid produitId, Guid depotId, Guid societeId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, Produit produit, FamArt famArt, VinAlc vinAlc)
        {
            BusinessResult br;
            // The service result is discarded, so a failed call cannot be seen by the caller.
            double pmpa = ServiceProviderHelper<IPmpaService>.Instance.DonnerPMPATempsReel(societeId,  depotId,  produitId,  condiProduitId,  millesimeId,  cuveeId, etatFiscalLogeId, produit, famArt, vinAlc, out br);
            return pmpa;
        }

        /// <summary>
        /// Met à jour le prix de revient du produit
        /// </summary>
        public static BusinessResult MettreAJourPrixRevient(Guid produitId, double prixRevient)
        {
            // The price is sent as text formatted with the current UI culture, e.g. 12.5 becomes
            // "12,5" under a French culture; the receiving side must parse it with that culture.
            // No sales unit is set.
            ArticlePrixRevient articlePrixRevient = new ArticlePrixRevient(){ProduitId = produitId,
                                                                                UniteVente = null,
                                                                                PrixRevient = Convert.ToString(prixRevient, CultureInfo.CurrentUICulture)};
            return MettreAJourPrixRevient(new List<ArticlePrixRevient>(){articlePrixRevient});
        }

        /// <summary>
        /// Met à jour les informations du prix de revient liées à l'article décrit dans les paramètres.
        /// </summary>
        public static BusinessResult MettreAJourPrixRevient(List<ArticlePrixRevient> listeArticlePrixRevient)
        {
            BusinessResult br;
            ArticleInteropServiceProxy.Instance.MajPrixRevient(listeArticlePrixRevient, out br);
            return br;
        }
     }
 }
