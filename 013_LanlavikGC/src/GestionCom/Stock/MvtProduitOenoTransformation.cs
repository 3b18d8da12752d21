using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant la transformation des mouvements de Produit Oenologique en mouvements de stock et mouvements de comptabilité matières.
    /// </summary>
    public class MvtProduitOenoTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// La méthode de transformation dans le cas des mouvements de produit oenologique en mouvements de comptabilité matières.
        /// On peut créer 2 ou 3 détails de mouvement de comptabilité matières selon les cas.
        /// </summary>
        /// <param name="mvtProduitOeno"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(MvtProduitOeno mvtProduitOeno, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Contrôles d'usage
            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }
            if (mvtProduitOeno == null)
            {
                throw new ArgumentNullException("mvtProduitOeno");
            }
            // Créer un mvtComptaMat vide
            MvtComptaMat mvtComptaMat = new MvtComptaMat();
            // Créer un résultat businessresult vide contenant le mvtComptaMat
            BusinessResult<MvtComptaMat> valRetour = new BusinessResult<MvtComptaMat> { Value = mvtComptaMat };

            // Pour chaque détails produitOeno
            foreach (MvtProduitOenoDetail mvtProduitOenoDetail in mvtProduitOeno.Details)
            {
                // The returned product is used without a null check, so every detail's oeno
                // product must resolve.
                PdtOeno produitOeno = fournisseurDonnees.ProduitOenologique(mvtProduitOenoDetail.ProduitOenoId);
                // => Concerné EDC
                if (!string.IsNullOrEmpty(produitOeno.TypeTraitementPdtOenoId))
                {
                    TypeTraitementPdtOeno typeTraitementPdtOeno = fournisseurDonnees.TypeTraitementPdtOeno(produitOeno.TypeTraitementPdtOenoId);

                    // => Concerné EDC
                    if (typeTraitementPdtOeno != null && typeTraitementPdtOeno.MouvementeComptaMat)
                    {
                        MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                        // The detail is added before it is filled, so an early return on a
                        // conversion error leaves a partly filled line in the result value.
                        mvtComptaMat.Details.Add(mvtComptaMatDetail);
                        Produit produit = fournisseurDonnees.ProduitUtilise(mvtProduitOenoDetail.Produit.Id);
                        VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(mvtProduitOenoDetail.Produit.Id);
                        mvtComptaMatDetail.Id = Guid.NewGuid();
                        mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                        mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.EdC);
                        mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.OP);
                        mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortant);
                        mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.SuppVin);
                        mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                        mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        mvtComptaMatDetail.Dt = mvtProduitOeno.Dt;
                        mvtComptaMatDetail.MillesimeId = mvtProduitOenoDetail.Produit.MillesimeId;
                        mvtComptaMatDetail.ProduitId = mvtProduitOenoDetail.ProduitOenoId;
                        // The recorded quantity includes the lost quantity; Quantite.Value throws
                        // if quantity is null, so it must be set for these treatment types.
                        mvtComptaMatDetail.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie { MvtComptaMatDetailId = mvtComptaMatDetail.Id, PdtOenoId = mvtProduitOenoDetail.ProduitOenoId, QteOpOeno = mvtProduitOenoDetail.Quantite.Value + mvtProduitOenoDetail.QuantitePerdue.GetValueOrDefault(), DoseOpOeno = mvtProduitOenoDetail.Dose };
                        mvtComptaMatDetail.NrLot = fournisseurDonnees.LotUtilise(mvtProduitOenoDetail.ProduitOenoId)?.NrLot;
                        // On récupère le volume du produit à mouvementer.
                        mvtComptaMatDetail.Volume = mvtProduitOenoDetail.Volume;

                        // Mise à jour de la quantité comptamat
                        Conditionnement conditionnement = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
                        Emballage emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
                        BusinessResult valRetourConv;
                        // A missing packaging passes 0 units per parcel and no code; the
                        // conditioning, however, must exist because its fields are read directly.
                        mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, produit.UniteStockId, conditionnement.Volume, conditionnement.Code, emballage != null ? emballage.QtColis : 0, emballage != null ? emballage.Code : null, out valRetourConv);
                        valRetour.Merge(valRetourConv);
                        // Stops at the first detail whose conversion fails, so later details are
                        // not processed.
                        if (!valRetour.IsSuccess)
                        {
                            return valRetour;
                        }

                        // Centilisation is fixed at 1 for these lines rather than taken from the
                        // conditioning.
                        mvtComptaMatDetail.Centilisation = decimal.One;
                        mvtComptaMatDetail.VinAlc = vinAlc;
                        mvtComptaMatDetail.VinAlcId = vinAlc.Id;

                        // Called after the detail is fully set, so the extra register copies carry
                        // every field, including quantity and VinAlc.
                        AjoutAutreRegistre(mvtComptaMat, mvtComptaMatDetail, produitOeno.TypeTraitementPdtOenoId);
                    }
                }
            }

            // The header is set and the movement controlled only when at least one line exists;
            // otherwise an empty movement is returned with success.
            if (mvtComptaMat.Details.Count != 0)
            {
                mvtComptaMat.Id = Guid.NewGuid();
                mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;
                mvtComptaMat.DtReference = mvtProduitOeno.Dt;
                mvtComptaMat.DtSysteme = mvtProduitOeno.DtSysteme;
                mvtComptaMat.Observations = mvtProduitOeno.Commentaire;
                MvtComptaMatRules.Controler(mvtComptaMat, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), valRetour);
            }

            return valRetour;
        }
        /// <summary>
        /// Ajout d'un autre registre comptaMat suivant certain type de traitement 
        /// (TypeTraitementPdtOeno  = DETAC / ACID ou DESAC).
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="mvtComptaMatDetail"></param>
        /// <param name="typeTraitementPdtOenoId"></param>
        private static void AjoutAutreRegistre(MvtComptaMat mvtComptaMat, MvtComptaMatDetail mvtComptaMatDetail, string typeTraitementPdtOenoId)
        {
            // Si type de traitement au produit oenologique = DETAC
            if (string.Equals(typeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DETAC, StringComparison.OrdinalIgnoreCase))
            {
                // DETAC treatments are also reported on the JE register as a copy of the EdC line.
                mvtComptaMat.Details.Add(CloneMvtComptaMatDetailParRegistre(EnumHelper.GetDataValue(ParametreCst.Registre.JE), mvtComptaMatDetail));
            }
            // Si type de traitement au produit oenologique = ACID ou DESAC
            if (string.Equals(typeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.ACID, StringComparison.OrdinalIgnoreCase)
                || string.Equals(typeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DESAC, StringComparison.OrdinalIgnoreCase))
            {
                // ACID and DESAC treatments are also reported on the JA register; one type can
                // never match both branches.
                mvtComptaMat.Details.Add(CloneMvtComptaMatDetailParRegistre(EnumHelper.GetDataValue(ParametreCst.Registre.JA), mvtComptaMatDetail));
            }

        }
        /// <summary>
        /// Clonage d'un détail d'un mvtComptaMat afin de faire un report sur un autre registre.
        /// </summary>
        /// <param name="registreId"></param>
        /// <param name="mvtComptaMatDetail"></param>
        /// <returns></returns>
        private static MvtComptaMatDetail CloneMvtComptaMatDetailParRegistre(string registreId, MvtComptaMatDetail mvtComptaMatDetail)
        {
            // Clonage du mvt original pour le mettre sur un autre registre (dépendant du type de traitement oeno)
            MvtComptaMatDetail mvtComptaMatDetailClone = mvtComptaMatDetail.DeepCopy(); // Clonage général
            // Gestion du nouveau cas
            mvtComptaMatDetailClone.Id = Guid.NewGuid();
            // The cuverie child must point to the clone's new id; otherwise both lines would share
            // the original detail id.
            mvtComptaMatDetailClone.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetailClone.Id;
            mvtComptaMatDetailClone.RegistreId = registreId;
            return mvtComptaMatDetailClone;
        }

        /// <summary>
        /// La méthode de transformation dans le cas des mouvements de produit oenologique en mouvements de stock.
        /// </summary>
        /// <param name="mvtProduitOeno"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtComptaMatId"></param>
        /// <param name="listeProduitOenologique"></param>
        /// <returns></returns>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, MvtProduitOeno mvtProduitOeno, FournisseurAncetreMvtBase fournisseurDonnees, List<PdtOeno> listeProduitOenologique)
        {
            // Contrôles d'usage
            if (mvtProduitOeno == null)
            {
                throw new ArgumentNullException("mvtProduitOeno");
            }
            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }
            if (listeProduitOenologique == null)
            {
                throw new ArgumentNullException("listeProduitOenologique");
            }

            // Créer une MvtStock vide
            MvtStock mvtStock = new MvtStock();
            BusinessResult<MvtStock> valRetour = new BusinessResult<MvtStock> { Value = mvtStock };

            // Pour chaque détails produitOeno
            foreach (MvtProduitOenoDetail mvtProduitOenoDetail in mvtProduitOeno.Details)
            {
                // le paramètre gestion du produit oeno doit être pris en compte
                // ce qui permet de ne pas gérer le stock pour le raisonnement/réfracto/..
                if (listeProduitOenologique.Find(x => x.Id == mvtProduitOenoDetail.ProduitOenoId).GestionStock)
                {
                    // Traitement des Mouvements de Stocks liés aux Produits Traités
                    MvtStockDetail mvtStockDetail = new MvtStockDetail();
                    mvtStock.MvtStockDetail.Add(mvtStockDetail);
                    mvtStockDetail.Id = Guid.NewGuid();
                    mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                    mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    mvtStockDetail.Dt = mvtProduitOeno.Dt;
                    mvtStockDetail.DtSysteme = mvtProduitOeno.DtSysteme;
                    mvtStockDetail.SocieteId = mvtProduitOeno.SocieteId;
                    mvtStockDetail.DepotId = mvtProduitOenoDetail.DepotId;
                    mvtStockDetail.LotId = mvtProduitOenoDetail.LotPdtOenoId;
                    // The stock exit includes lost quantity, matching the excise line; Quantite
                    // must be set whenever stock is managed.
                    mvtStockDetail.Quantite = mvtProduitOenoDetail.Quantite.Value + mvtProduitOenoDetail.QuantitePerdue.GetValueOrDefault();
                    mvtStockDetail.ProduitId = mvtProduitOenoDetail.ProduitOenoId;
                    mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                    mvtStockDetail.UniteStockId = listeProduitOenologique.Find(x => x.Id == mvtProduitOenoDetail.ProduitOenoId).UniteStockId;
                    // On ne valorise plus le volume
                    //- Néanmoins on remplit les champs VOLUME et CENTILISATION avec des valeurs fictives, à 0,
                    //car ces colonnes sont toujours obligatoires lors de l'insert.
                    mvtStockDetail.Volume = 0;
                    mvtStockDetail.Centilisation = 0;
                }
            }
            // Si aucun détails issus de listeProduitOenologique.Find(m => m.Id == mvtProduit.ProduitOenoId).GestionStock
            // Alors on ne vas pas gérer le de MvtStock
            // Sinon on crée le MvtStock
            if (mvtStock.MvtStockDetail.Count != 0)
            {
                // A new id is generated only when none is present; the assignment below keeps any
                // existing id.
                if (mvtProduitOeno.MvtStockId.IsNullOrEmpty())
                {
                    mvtStock.MvtStockId = Guid.NewGuid();
                }

                mvtStock.Commentaire = mvtProduitOeno.Commentaire;
                // Only the date part is kept on the header, unlike the details, which keep the
                // full date and time.
                mvtStock.Dt = mvtProduitOeno.Dt.Date;
                mvtStock.NrPiece = mvtProduitOeno.NrPiece;
                mvtStock.MvtStockId = mvtProduitOeno.MvtStockId.IsNullOrEmpty() ? mvtStock.MvtStockId : mvtProduitOeno.MvtStockId.Value;
                // Links the stock exit to the excise movement; the caller passes that id, which
                // may be empty when no register line was created.
                mvtStock.MvtComptaMatId = mvtComptaMatId;
                mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.MvtProduitOeno;
                MvtStockRules.Controler(mvtStock, fournisseurDonnees, valRetour);
            }
            return valRetour;
        }
    }
}
