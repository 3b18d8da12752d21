namespace Lanlavik.GC.GestionCom.Stock
{
    #region Using

    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Exercice;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    #endregion Using

    /// <summary>
    /// Classe permettant de transformer les réintégrations détaillées en mouvement comptablisé stock (hors comptamat stricto sensu)
    /// </summary>
    public class ReintegrationVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        #region Methodes
        /// <summary>
        /// Méthode chargeant les infos de l'objet fournisseur utilisé par FournisseurReintegrationMvtComptaMate.
        /// 
        /// On ne le paramétre pas 100% mais on ajoute les Guid nécessaires et on prépare quelques infos supplémentaires pour l'utilisateur
        /// 
        /// Infos qui ne sont pas chargées mais qui seront rajoutées dans les ajouts d'exos dans les parties des informations contextuelles :
        /// - LibellePiece, 
        /// - Moyen
        /// - Fin d'information de PieceInfos
        /// - EcheancesPaiement
        /// - InfosReglement
        /// </summary>
        /// <param name="reintegration">Réintégration utilisée pour renseigner</param>
        /// <returns>Résultat de chargement avec l'objet chargé</returns>
        public BusinessResult<FournisseurReintegrationMvtComptaMat> AlimenterFournisseurDonnees(Reintegration reintegration, ExoComptaMat exoComptaSocieNegociant)
        {
            // Only ids and the company/depot pairs are collected here; the remaining accounting
            // data is filled in by the base class.
            BusinessResult<FournisseurReintegrationMvtComptaMat> fournisseurDonnes = new BusinessResult<FournisseurReintegrationMvtComptaMat>();
            fournisseurDonnes.Value = new FournisseurReintegrationMvtComptaMat();
            fournisseurDonnes.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listeCondiId = new List<Guid>();
            List<Guid> listeCapsuleId = new List<Guid>();
            List<Guid> listeDepotId = new List<Guid>();
            List<DepotSociete> listeDS = new List<DepotSociete>();

            // Parcours des détails pour récupérer les éléments qui nous intéressent
            foreach (var detail in reintegration.Details)
            {
                // Each list holds distinct non-empty ids, so a product repeated on several lines
                // is looked up only once.
                AjouterElement(listeProduitId, detail.Produit.Id);
                AjouterElement(listeCondiId, detail.Produit.CondiId);
                AjouterElement(listeLotId, detail.Produit.LotId);
                AjouterElement(listeCapsuleId, detail.CapsuleId);
                AjouterElement(listeDepotId, detail.DepotId);

                // Only one entry is kept per company/depot pair; all pairs share the
                // reintegration's company and differ only by the line depot.
                if (listeDS.Find(ds => (GuidHelper.IsEqual(reintegration.SocieteId, ds.SocieteId)
                                        && GuidHelper.IsEqual(detail.DepotId, ds.DepotId))) == null)
                {
                    listeDS.Add(new DepotSociete()
                    {
                        SocieteId = reintegration.SocieteId,
                        DepotId = detail.DepotId
                    });
                }
            }

            // On s'assure du dépot dans listeDS seul ne sera pas renseigné si les détails sont vides
            if (listeDS.Find(ds => (GuidHelper.IsEqual(reintegration.SocieteId, ds.SocieteId)
                                    && GuidHelper.IsEqual(reintegration.DepotId, ds.DepotId))) == null)
            {
                listeDS.Add(new DepotSociete()
                {
                    SocieteId = reintegration.SocieteId,
                    DepotId = reintegration.DepotId
                });
            }

            /*
             * Le fournisseur d'information comptables est utilisé pour récupérer les identifiants nécessaires dans un MvtComptaMat
             * Depuis, plusieurs informations ont été ajoutés et sont remplies dans les autres services
             */
            // DateComptable ne sera pas généré ici
            // Le libellé pour la pièce(facture) du mouvement comptablisé
            string refPiece = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceReintegration"), reintegration.NrPiece);
            BusinessResult businessResult = new BusinessResult();
            AlimenterFournisseurDonnees(fournisseurDonnes.Value, listeProduitId, listeLotId, listeDepotId, listeDS, refPiece, listeCondiId, listeCapsuleId, null, null, businessResult);
            fournisseurDonnes.Merge(businessResult);
            if (!fournisseurDonnes.IsSuccess)
            {
                return fournisseurDonnes;
            }
            if (fournisseurDonnes.IsSuccess)
            {
                BusinessResult businessResult1;
                // This is reached only on success; it completes the accounting data for the
                // reintegration date across every collected depot pair.
                CompleterDonneesComptaMat(fournisseurDonnes.Value, listeDS, reintegration.Dt, out businessResult1);
                fournisseurDonnes.Merge(businessResult1);
            }

            return fournisseurDonnes;
        }

        /// <summary>
        /// Méthode permettant d'ajouter un élément à une liste, si l'élément ajouté n'est pas nul ou vide
        /// </summary>
        /// <param name="liste">Liste à mettre à jour</param>
        /// <param name="nouvelId">Element à ajouter</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Null and empty ids are skipped, and a linear IndexOf check removes duplicates; this
            // is fine for the small number of lines on one document.
            if (!GuidHelper.IsNullOrEmpty(nouvelId) && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }
        #endregion Methodes
    }
}
