/*
 * Builds the data provider used to turn a blend (coupage) into material-accounting entries. It
 * first gathers distinct product, Condi, lot, depot and container ids, plus depot/company pairs,
 * from the blend header and then from each line. It passes these lists and a piece reference to
 * the base-class overload of AlimenterFournisseurDonnees, then adds container codes and calls
 * CompleterDonneesComptaMat with the blend date. Every step merges into one BusinessResult, and
 * each later step runs only while that result is still a success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Data.SqlClient;
using Lanlavik.General;
using Lanlavik.ServiceModel;
using System.Globalization;
using Lanlavik.Configuration;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.General.Formatter;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Rules;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de transformation Du Coupage vers MvtComptaMat
    /// </summary>
    public class CoupageVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        #region Methode des la société

        /// <summary>
        /// Ajoute l'identifiant à la liste s'il est renseigné et n'y figure pas déjà
        /// </summary>
        /// <param name="liste">la liste où on veux ajouter la guid</param>
        /// <param name="nouvelId">l'id de la guide</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Ids that are null or empty are skipped, and so are ids already in the list, so each
            // list holds distinct ids. For example, a product shared by the header and two lines
            // is stored once. IndexOf makes each call a linear scan of the list.
            if (!nouvelId.IsNullOrEmpty() && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }

        #endregion

        #region Overrides de la classe de base
        /// <summary>
        /// Alimente le fournisseur de données pour la transformation avec les informations de la piéce d'origine Coupage
        /// </summary>
        /// <param name="coupage">piéce d'origine contenant les informations nécessaires</param>
        /// <param name="exoComptaSocieNegociant">Exo comptabilité matières de la société</param>
        /// <returns>fournisseur de données</returns>
        public BusinessResult<FournisseurCoupageMvtComptaMat> AlimenterFournisseurDonnees(Coupage coupage, ExoComptaMat exoComptaSocieNegociant)
        {
            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listeCondiId = new List<Guid>();
            List<Guid> listeDepotSocieteId = new List<Guid>();
            List<Guid> listeContenantId = new List<Guid>();
            List<DepotSociete> listeDepotSocieteDepotSocieteId = new List<DepotSociete>();

            //Produit Obtenu Global
            AjouterElement(listeProduitId, coupage.ProduitDetail.Id);
            AjouterElement(listeCondiId, coupage.ProduitDetail.CondiId);
            AjouterElement(listeLotId, coupage.ProduitDetail.LotId);
            AjouterElement(listeDepotSocieteId, coupage.DepotObtenuId);
            // The header pair is added without a duplicate check because the list is still empty
            // at this point. Line pairs added later are checked against it.
            listeDepotSocieteDepotSocieteId.Add(new DepotSociete { SocieteId = coupage.SocieteId, DepotId = coupage.DepotObtenuId });
            // The header's container ids are copied as they are. Each line's ids are added only if
            // the list does not already hold them.
            listeContenantId.AddRange(coupage.ProduitDetail.ListeContenantId);

            //Produits obtenus Détails
            foreach (CoupageDetail ligneDetail in coupage.Lignes)
            {
                AjouterElement(listeProduitId, ligneDetail.ProduitDetail.Id);
                AjouterElement(listeCondiId, ligneDetail.ProduitDetail.CondiId);
                AjouterElement(listeLotId, ligneDetail.ProduitDetail.LotId);
                AjouterElement(listeDepotSocieteId, ligneDetail.DepotId);
                if (listeDepotSocieteDepotSocieteId.Find(
                    delegate(DepotSociete ds)
                    {
                        // The company is always the blend's SocieteId, so this check in effect
                        // removes duplicate depots. For example, a line stored in the obtained
                        // depot adds no new pair.
                        return GuidHelper.IsEqual(coupage.SocieteId, ds.SocieteId) && GuidHelper.IsEqual(ligneDetail.DepotId, ds.DepotId);
                    }
                    ) == null)
                {
                    listeDepotSocieteDepotSocieteId.Add(new DepotSociete { SocieteId = coupage.SocieteId, DepotId = ligneDetail.DepotId });
                }

                if (ligneDetail.ProduitDetail.ListeContenantId.Count > 0)
                {
                    foreach (Guid id in ligneDetail.ProduitDetail.ListeContenantId)
                    {
                        if (listeContenantId.IndexOf(id) == -1)
                        {
                            listeContenantId.Add(id);
                        }
                    }
                }
            }

            // Builds the piece reference from a resource format string and NrPiece, using the
            // invariant culture. CoupageService.Sauver assigns a piece number before this runs
            // when NrPiece is zero or negative.
            string refPiece = String.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceCoupage"), coupage.NrPiece);
            BusinessResult<FournisseurCoupageMvtComptaMat> result = new BusinessResult<FournisseurCoupageMvtComptaMat>();
            result.Value = new FournisseurCoupageMvtComptaMat();
            result.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            // The result object is passed in so that the base method can merge its own errors and
            // fill result.Value.
            AlimenterFournisseurDonnees(result.Value, listeProduitId, listeLotId, listeDepotSocieteId, listeDepotSocieteDepotSocieteId, refPiece, listeCondiId, null, null, null, result);

            if (result.IsSuccess)
            {
                // Looks up the codes for every container id gathered above in one call. The answer
                // is a dictionary keyed by container id.
                BusinessResult<Dictionary<Guid, string>> resultContenant = Lanlavik.ServiceModel.SharedServiceProviderHelper<IContenantService>.Instance.ChargerCodesContenantsDepuisListeId(listeContenantId);
                result.Merge(resultContenant);
                // When the lookup returns no dictionary, ListeCodeContenant is left unchanged.
                if (result.IsSuccess && resultContenant.Value != null)
                {
                    foreach (KeyValuePair<Guid, string> resultCodeContenant in resultContenant.Value)
                    {
                        result.Value.ListeCodeContenant.Add(resultCodeContenant.Key, resultCodeContenant.Value);
                    }
                }
            }

            //Complementer les infos de la compta matière
            if (result.IsSuccess)
            {
                BusinessResult resultat;
                // Uses the same depot/company pairs together with the blend date. Errors come back
                // through the out parameter and are merged into the result.
                CompleterDonneesComptaMat(result.Value, listeDepotSocieteDepotSocieteId, coupage.Dt, out resultat);
                result.Merge(resultat);
            }
            // CoupageService.Sauver merges this result and saves the blend only when it is a
            // success.
            return result;
        }

        #endregion
    }
}
