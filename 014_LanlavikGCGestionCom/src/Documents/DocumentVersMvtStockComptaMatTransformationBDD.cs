/*
 * Builds the supplier object that the stock-movement and materials-accounting update reads for a
 * commercial document. It first sets the three flags, then passes the id lists from
 * DocumentFournisseurListes to the inherited AlimenterFournisseurDonnees, with null as its third
 * argument. It then loads packaging, pallets, stock parameters and the bulk conditioning id
 * through one shared ProduitService, and copies the two association lists. Every step after the
 * inherited call runs only while gestionErreur is still successful, so the first failure skips all
 * later loads.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Transformation des données stockés en base pour produire les objets métiers attendus par le FournisseurMvtStockComptaMat
    /// </summary>
    public class DocumentVersMvtStockComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        #region AlimenterDocumentFournisseurDonnees

        /// <summary>
        /// Alimente un Fournisseur (voir IFournisseurDocumentMvtStockComptaMat) Mise à jour Mvt-Stock ou Compta-mat 
        /// dans le contexte Documents commerciaux avec les données utiles prélevées en base de données.
        /// </summary>
        /// <returns>Fournisseur complété</returns>
        public FournisseurDocumentMvtStockComptaMat AlimenterDocumentFournisseurDonnees(Lanlavik.GC.Common.ExoComptaMat exoComptaSocie
                                                                                      , string PieceReference
                                                                                      , DocumentFournisseurListes listes
                                                                                      , bool documentPrevisionnel
                                                                                      , bool ignorerComptaMat
                                                                                      , BusinessResult gestionErreur)
        {
            FournisseurDocumentMvtStockComptaMat fournisseur = new FournisseurDocumentMvtStockComptaMat();
            fournisseur.ExoComptaSocieNegociant = exoComptaSocie;
            fournisseur.DocumentPrevisionnel = documentPrevisionnel;
            fournisseur.IgnorerComptaMat = ignorerComptaMat;

            #region Source des données...

            // This call runs unconditionally and reports its errors through gestionErreur, which
            // the later success checks then read.
            AlimenterFournisseurDonnees(fournisseur,
                                    listes.ListeProduitId,
                                    listes.ListeLotId,
                                    null,
                                    listes.ListeDepotIdSocieteId,
                                    PieceReference,
                                    listes.ListeCondiId,
                                    listes.ListeCapsuleId,
                                    listes.ListeDepotIdSocieteIdComptaMat,
                                    listes.ListeContenantId,
                                    gestionErreur);

            GestionCom.Produits.ProduitService proService = new Produits.ProduitService();
            // charger liste emballage CP-32322 - Rappels des emballages côté fournisseur ? Capter pour le CAR
            if (gestionErreur.IsSuccess)
            {
                BusinessResult br;
                // Ids already present in DicoEmballage are skipped, so an id repeated in
                // ListeEmbalId is loaded only once.
                for (int i = 0; i < listes.ListeEmbalId.Count; i++)
                {
                    if (!fournisseur.DicoEmballage.ContainsKey(listes.ListeEmbalId[i]))
                    {
                        GestionCom.Produits.Emballage emb = proService.ChargerEmballageParId(listes.ListeEmbalId[i], out br);
                        gestionErreur.Merge(br);
                        // On the first failed load the loop stops, and the remaining packaging ids
                        // stay unloaded.
                        if (!gestionErreur.IsSuccess)
                            break;
                        // An id that returns no packaging without any error is skipped silently
                        // rather than reported.
                        if (emb != null)
                        {
                            fournisseur.DicoEmballage.Add(emb.Id, emb);
                        }
                    }
                }
            }

            // load packaging types (Contenants) for the document
            if (gestionErreur.IsSuccess && listes.ListePaletteId != null)
            {
                BusinessResult br;
                // All pallet ids are loaded in a single call, and the returned list replaces
                // ListePaletteUtilisee.
                fournisseur.ListePaletteUtilisee = proService.ChargerListePaletteParId(listes.ListePaletteId, out br);
                gestionErreur.Merge(br);
            }

            // load parsotock global data
            if (gestionErreur.IsSuccess)
            {
                BusinessResult br;
                fournisseur.ParamStock = new ParamStockService().ChargerParamStock(out br);
                gestionErreur.Merge(br);
            }

            // load to get condi "vrac" Id
            if (gestionErreur.IsSuccess)
            {
                BusinessResult br;
                // The bulk conditioning product is looked up by its constant code. If no product
                // is found, CondiVracId is left unset and no error is added.
                GestionCom.Produits.Produit cond = proService.ChargerProduitParCode(Produits.ProduitCst.CodeCondiCst.Vrac, out br);
                gestionErreur.Merge(br);
                if (gestionErreur.IsSuccess && cond != null)
                {
                    fournisseur.CondiVracId = cond.Id;
                }
            }

            // table AssociationProduit
            if (gestionErreur.IsSuccess && listes.ListeAssociationProduit != null)
            {
                // The list is assigned by reference, so the supplier and listes share the same
                // List instance, and later changes through either one are visible in both.
                fournisseur.ListeAssociationProduit = listes.ListeAssociationProduit;
            }

            // CP-30602 - traitement analogue pour les AssociationProduitEntrFisc
            if (gestionErreur.IsSuccess && listes.ListeAssociationProduitEntrFisc != null)
            {
                fournisseur.ListeAssociationProduitEntrFisc = listes.ListeAssociationProduitEntrFisc;
            }
            #endregion Source des données

            // The supplier is returned even after a failure, possibly only partly filled, so the
            // caller must check gestionErreur before using it.
            return fournisseur;
        }
        #endregion  AlimenterDocumentFournisseurDonnees
    }
}
