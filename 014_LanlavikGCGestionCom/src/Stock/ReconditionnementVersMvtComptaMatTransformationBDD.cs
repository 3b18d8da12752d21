using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Gestion De la renntree des données de bdd dans la classe
    /// </summary>
    public class ReconditionnementVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Ajouter un idenfiant à une liste sans doublons
        /// </summary>
        /// <param name="liste">La liste</param>
        /// <param name="nouvelId">l'identifiant à ajouter</param>
        private static void AjouterIdentifiant(List<Guid> liste, Guid? nouvelId)
        {
            // Null and empty ids are skipped, and duplicates are removed with a linear search. For
            // example, adding A, Empty and A leaves only [A].
            if (!nouvelId.IsNullOrEmpty() && liste.IndexOf((Guid)nouvelId) == -1)
            {
                liste.Add((Guid)nouvelId);
            }
        }

        /// <summary>
        /// Alimenter le fournisseur de données 
        /// </summary>
        /// <param name="unReconditionnement">le reconditionnement</param>
        /// <param name="exoComptaSocieNegociant">Le EXoComptaMat du négociant pour collecter les DtMvtComptaMat</param>
        /// <param name="quantiteSeuil">Seuil à franchir pour le type de mouvement. Peut être null</param>
        /// <param name="quantiteDispo">Quantité disponible du produit. Peut être null</param>
        /// <returns>Le BusinessResult du service</returns>
        public BusinessResult<FournisseurReconditionnementMvtComptaMat> AlimenterFournisseurDonnees(Reconditionnement unReconditionnement,
            ExoComptaMat exoComptaSocieNegociant, double? quantiteSeuil, double? quantiteDispo)
        {

            Requires.NotNull(unReconditionnement, nameof(unReconditionnement));
            // Both products are required because their ids, packaging, lots and containers are
            // read below.
            Requires.NotNull(unReconditionnement.ProduitDestination, nameof(unReconditionnement) + "." + nameof(unReconditionnement.ProduitDestination));
            Requires.NotNull(unReconditionnement.ProduitOrigine, nameof(unReconditionnement) + "." + nameof(unReconditionnement.ProduitOrigine));

            //Préparer le retour
            BusinessResult<FournisseurReconditionnementMvtComptaMat> brRenvoyer = new BusinessResult<FournisseurReconditionnementMvtComptaMat>
            {
                Value = new FournisseurReconditionnementMvtComptaMat()
            };

            //Mettre le reconditionnement, l'exoComptaMat et les quantités
            brRenvoyer.Value.ReconditionnementATraiter = unReconditionnement;
            brRenvoyer.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            brRenvoyer.Value.QuantiteSeuil = quantiteSeuil;
            brRenvoyer.Value.QuantiteDispo = quantiteDispo;

            //Alimenter les id des fk nécessaires
            List<Guid> produitIds = new List<Guid>();
            List<Guid> condiIds = new List<Guid>();
            List<Guid> depotIds = new List<Guid>();
            List<Guid> lotIds = new List<Guid>();
            List<Guid> lesContenantIds = new List<Guid>();
            List<DepotSociete> lesDepotSocietes = new List<DepotSociete>();

            AjouterIdentifiant(produitIds, unReconditionnement.ProduitOrigine.Id);
            AjouterIdentifiant(produitIds, unReconditionnement.ProduitDestination.Id);
            foreach (ReconditionnementFourniture fourniture in unReconditionnement.ListeReconditionnementFourniture)
            {
                AjouterIdentifiant(produitIds, fourniture.ProduitId);
            }

            AjouterIdentifiant(condiIds, unReconditionnement.ProduitOrigine.CondiId);
            AjouterIdentifiant(condiIds, unReconditionnement.ProduitDestination.CondiId);

            AjouterIdentifiant(depotIds, unReconditionnement.DepotId);
            // Only one depot-company pair is used: the operation's own depot and company.
            lesDepotSocietes.Add(new DepotSociete { SocieteId = unReconditionnement.SocieteId, DepotId = unReconditionnement.DepotId });

            AjouterIdentifiant(lotIds, unReconditionnement.ProduitOrigine.LotId);
            AjouterIdentifiant(lotIds, unReconditionnement.ProduitDestination.LotId);

            foreach (Guid contenantId in unReconditionnement.ProduitOrigine.ListeContenantId)
            {
                AjouterIdentifiant(lesContenantIds, contenantId);
            }
            foreach (Guid contenantId in unReconditionnement.ProduitDestination.ListeContenantId)
            {
                AjouterIdentifiant(lesContenantIds, contenantId);
            }

            //Alimenter avec l'aide de la classe générale,
            string reference = string.Format(CultureInfo.InvariantCulture
                , ApplicationResources.Instance.GetString("ComptaMat.Declarations." + typeof(MvtComptaMat).Name + ".RefPieceReconditionnement")
                , unReconditionnement.NrPiece
            );

            // Failure here stops before the dates are completed, because that step needs the
            // reference data loaded here.
            AlimenterFournisseurDonnees(brRenvoyer.Value, produitIds, lotIds, depotIds, lesDepotSocietes, reference,
                condiIds, null, null, lesContenantIds, brRenvoyer);
            if (!brRenvoyer.IsSuccess)
            {
                return brRenvoyer;
            }

            //merger les dates
            CompleterDonneesComptaMat(brRenvoyer.Value, lesDepotSocietes, unReconditionnement.Dt, out BusinessResult brCompletion);
            brRenvoyer.Merge(brCompletion);

            //Renvoyer
            return brRenvoyer;
        }
    }
}
