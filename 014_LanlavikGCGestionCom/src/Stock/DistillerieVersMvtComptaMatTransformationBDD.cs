namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Classe de transformation d'une Distillerie (GESTION COM) en MvtComptaMat (Communs données techniques)
    /// </summary>
    public class DistillerieVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Ajoute un élément dans la liste si il n'y est pas
        /// </summary>
        /// <param name="liste">la liste</param>
        /// <param name="nouvelId">l'élément</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Ignores both null and empty Guids, and skips duplicates, so each list holds each id
            // at most once. IndexOf is a linear search, which is enough for these short lists.
            if (!GuidHelper.IsNullOrEmpty(nouvelId) && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }

        /// <summary>
        /// Méthode permettant d'alimenter le fournisseur de données spécifiquement pour les Distilleries
        /// </summary>
        /// <param name="uneDistillerie">La distillerie</param>
        /// <param name="exoComptaSocieNegociant">L'exercice de la société négociant</param>
        /// <returns>Le fournisseur de donnaées renseigné</returns>
        public BusinessResult<FournisseurDistillerieMvtComptaMat> AlimenterFournisseurDonnees(Distillerie uneDistillerie, ExoComptaMat exoComptaSocieNegociant)
        {
            // Value is created up front so it is never null, even when an error causes an early
            // return.
            var retour = new BusinessResult<FournisseurDistillerieMvtComptaMat>
            {
                Value = new FournisseurDistillerieMvtComptaMat()
            };

            retour.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeConditionnementId = new List<Guid>();
            List<Guid> listeDepotId = new List<Guid>();
            List<Guid> listeTierId = new List<Guid>();
            List<DepotSociete> listeDepotSociete = new List<DepotSociete>();

            ////Charger la liste des produits qui sont traités dans la distillerie
            retour.Merge(AlimenterListeProduit(listeProduitId));
            if (!retour.IsSuccess)
            {
                return retour;
            }

            //// Charger la liste des conditionnements qui sont traités dans la distillerie
            BusinessResult resultChargerConditionnemenVac = new BusinessResult();
            // Only the bulk (Vrac) packaging is added to the list. The result of the load is
            // checked before its Id is read.
            Conditionnement conditionnemnetVrac = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, resultChargerConditionnemenVac);
            retour.Merge(resultChargerConditionnemenVac);
            if (!retour.IsSuccess)
            {
                return retour;
            }

            AjouterElement(listeConditionnementId, conditionnemnetVrac.Id);

            ////Charger les données spécifiques au dépôt de la distillerie
            AjouterElement(listeDepotId, uneDistillerie.DepotId);
            listeDepotSociete.Add(new DepotSociete { SocieteId = uneDistillerie.SocieteId, DepotId = uneDistillerie.DepotId });

            ////Charger les données spécifique à la distillerie
            var refPiece = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceDistillerie"), uneDistillerie.NrPiece);

            if (!string.IsNullOrEmpty(uneDistillerie.TypeTitreMvtId))
            {
                var listeTypeTitreMvt = new TitreMouvementService().ChargerListeTypeTitreMvt(out BusinessResult resultChargerTypeTitre);
                retour.Merge(resultChargerTypeTitre);
                if (!retour.IsSuccess)
                {
                    return retour;
                }

                // The type ids are compared without regard to case. If no type matches,
                // LibelleTitreMvt stays unset and this is not treated as an error.
                if (listeTypeTitreMvt != null && listeTypeTitreMvt.Find(t => string.Equals(t.Id, uneDistillerie.TypeTitreMvtId, StringComparison.OrdinalIgnoreCase)) != null)
                {
                    retour.Value.LibelleTitreMvt = listeTypeTitreMvt.Find(t => string.Equals(t.Id, uneDistillerie.TypeTitreMvtId, StringComparison.OrdinalIgnoreCase)).Libelle;
                }
            }

            // The tier list is passed empty, and the last three optional inputs are null. Errors
            // are reported through retour.
            this.AlimenterFournisseurDonnees(retour.Value, listeProduitId, listeTierId, listeDepotId, listeDepotSociete, refPiece, listeConditionnementId, null, null, null, retour);
            if (!retour.IsSuccess)
            {
                return retour;
            }

            BusinessResult resultCompleterDonnees;
            // Uses the distillerie's date to complete the material-accounting data for the deposit
            // and company pair.
            this.CompleterDonneesComptaMat(retour.Value, listeDepotSociete, uneDistillerie.Dt, out resultCompleterDonnees);
            retour.Merge(resultCompleterDonnees);
            return retour;
        }

        /// <summary>
        /// Alimenter la liste des produits (DRAB, DRAR, LIES, REBECHES, BVD, BOURBES)
        /// </summary>
        /// <param name="listeProduitId">Liste des produits</param>
        /// <returns>Code erreur</returns>
        private static BusinessResult AlimenterListeProduit(List<Guid> listeProduitId)
        {
            BusinessResult resultat = new BusinessResult();
            var listePc = new List<string>();
            listePc.Add(ProduitCst.CodeProduitCst.DRAB);
            listePc.Add(ProduitCst.CodeProduitCst.DRAR);
            listePc.Add(ProduitCst.CodeProduitCst.LIES);
            listePc.Add(ProduitCst.CodeProduitCst.REBECHES);
            listePc.Add(ProduitCst.CodeProduitCst.BVD);
            listePc.Add(ProduitCst.CodeProduitCst.BOURBES);

            // Stops at the first product code that cannot be resolved, so a single missing product
            // makes the whole save fail.
            foreach (var typeProduit in listePc)
            {
                resultat.Merge(AlimenterListeProduitParTypeProduit(listeProduitId, typeProduit));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Alimenter la liste des produits en fonction d'un typeProduit
        /// </summary>
        /// <param name="listeProduitId">Liste des produits</param>
        /// <param name="typeProduit">typeProduit</param>
        /// <returns>Code erreur</returns>
        private static BusinessResult AlimenterListeProduitParTypeProduit(List<Guid> listeProduitId, string typeProduit)
        {
            var produitService = new ProduitService();
            Guid produitId = produitService.RenvoyerIdTechniqueParCode(typeProduit, out BusinessResult resultatProduit);
            if (!resultatProduit.IsSuccess)
            {
                return resultatProduit;
            }

            AjouterElement(listeProduitId, produitId);
            return resultatProduit;
        }
    }
}
