/*
 * Builds the supplier data needed to turn a purchase reception into accounting and stock records,
 * extending MvtComptaMatTransformationBDD. It resolves the depot's fiscal warehouse and checks
 * whether any purchased product is oenological. It then passes all collected ids to the inherited
 * AlimenterFournisseurDonnees. The returned object always carries the given exercise, even when an
 * error stops the filling early.
 */
using System;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.GestionCom.Produits;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using System.Data.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class AchatAutreArticleTransformationBDD : MvtComptaMatTransformationBDD
    {
        public FournisseurAchatAutreArticle AlimenterAchatAutreArticleFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, Guid DepotId, Guid SocieteId, DateTime DateMvt, string PieceReference, BusinessResult gestionErreur)
        {
            Requires.NotNull(ListProduitId,"ListProduitId");
            FournisseurAchatAutreArticle fournisseurDonnees = new FournisseurAchatAutreArticle();
            fournisseurDonnees.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            
            List<Guid> ListDepotId = new List<Guid>();
            // An empty depot id gives an empty depot list rather than a list holding Guid.Empty.
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                ListDepotId.Add(DepotId);
            }

            Guid? entrFiscIdOenologieSurPlace = null;
            Guid? societeIdOenologieSurPlace = null;

            BusinessResult gestionErreurs;
            Guid? entrFiscIdInit = new DepotService().RenvoyerEntrFiscId(SocieteId, DepotId, out gestionErreurs);
            gestionErreur.Merge(gestionErreurs);
            if (gestionErreur.IsSuccess)
            {
                // Products are loaded only when the depot has a fiscal warehouse and at least one
                // product id was given.
                if (!GuidHelper.IsNullOrEmpty(entrFiscIdInit) && ListProduitId.Count > 0)
                {
                    List<Produit> listProduit = ProduitService.ChargerListeProduit(ListProduitId, out gestionErreurs);
                    gestionErreur.Merge(gestionErreurs);
                    if (gestionErreur.IsSuccess)
                    {
                        //Vérification de la présence de produit oenologique
                        if (listProduit.Exists(p => string.Equals(p.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase)))
                        {
                            entrFiscIdOenologieSurPlace = DepotId;
                            societeIdOenologieSurPlace = SocieteId;
                        }
                    }
                }
                // Skipped entirely when the fiscal warehouse lookup failed, leaving the object
                // holding only the exercise.
                AlimenterFournisseurDonnees(fournisseurDonnees,
                ListProduitId, ListLotId, ListDepotId, DepotId, SocieteId, DateMvt, PieceReference, ListCondiId, null, entrFiscIdOenologieSurPlace, societeIdOenologieSurPlace, null, gestionErreur);
                }
            return fournisseurDonnees;
        }
    }
}
