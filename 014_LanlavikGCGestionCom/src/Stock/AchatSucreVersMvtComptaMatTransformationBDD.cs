/*
 * Gathers everything a sugar purchase needs for its accounting entry into a
 * FournisseurAchatSucreMvtComptaMat. The base class's AlimenterFournisseurDonnees is called first
 * with lists of ids. The purchased product is then read back from that data to add its
 * conditioning and its packaging id.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class AchatSucreVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {

        public FournisseurAchatSucreMvtComptaMat AlimenterAchatSucreFournisseurDonnees(
            Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant,
            List<Guid> listProduitId, List<Guid> listLotId, List<Guid> listCondiId, List<Guid> listeEmbalId,
            Guid depotId, Guid societeId, DateTime dateMvt, string pieceReference, Guid produitVracId, Guid? contenantId, 
            Lanlavik.Data.BusinessResult gestionErreur)
        {
            FournisseurAchatSucreMvtComptaMat fournisseurAchatSucreDonnees = new FournisseurAchatSucreMvtComptaMat();
            fournisseurAchatSucreDonnees.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            List<Guid> listeDepotId = new List<Guid>();
            // An empty depotId gives an empty depot list, but depotId itself is still passed on.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(depotId))
                listeDepotId.Add(depotId);

            List<Guid> listeContenantId = new List<Guid>();
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(contenantId))
                listeContenantId.Add(contenantId.Value);

            this.AlimenterFournisseurDonnees(fournisseurAchatSucreDonnees, listProduitId, listLotId, listeDepotId, depotId, societeId, dateMvt, pieceReference, listCondiId,
                                             null, null, null, listeContenantId, gestionErreur);
            if (gestionErreur.IsSuccess)
            {
                Produit produitVrac = (Produit) fournisseurAchatSucreDonnees.ProduitUtilise(produitVracId);
                // Bulk wine or alcohol products are skipped. For other products, the conditioning
                // is loaded from the database only if it is not yet in the dictionary, which
                // avoids a duplicate-key Add.
                if (produitVrac != null && produitVrac.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && !Lanlavik.GuidHelper.IsNullOrEmpty(produitVrac.CondiProduitId))
                {
                    Lanlavik.GC.GestionCom.Produits.Conditionnement condi = fournisseurAchatSucreDonnees.CondiUtilise(produitVrac.CondiProduitId);
                    if (condi == null)
                    {
                        condi = Lanlavik.GC.GestionCom.Produits.DAL.ProduitDAL.ChargerConditionnementParId(produitVrac.CondiProduitId.Value, gestionErreur);
                        if (condi != null)
                            fournisseurAchatSucreDonnees.DicoConditionnement.Add(condi.Id, condi);
                    }
                }
                if (produitVrac != null && !Lanlavik.GuidHelper.IsNullOrEmpty(produitVrac.EmballageId))
                {
                    // The packaging id is appended to the caller's list at most once; the base
                    // loading call above never receives this list.
                    if (listeEmbalId.IndexOf(produitVrac.EmballageId.Value) == -1)
                        listeEmbalId.Add(produitVrac.EmballageId.Value);
                }
            }
            return fournisseurAchatSucreDonnees;
        }
    }
}
