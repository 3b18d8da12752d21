using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Livre;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe permettant de transformer une distillerie associée à la classe MvtMetierTransformationBase
    /// </summary>
    public class DistillerieTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Transforme la distillerie donnée en mouvement comptamat
        /// </summary>
        /// <param name="distillerieATransformer">Distillerie pour laquelle il faut transformer les volumes en mouvement comptamat</param>
        /// <param name="fournisseurDonnees">FournisseurDistillerieMvtComptaMat utilisé pour récupérer les éléments nécessaires à la construction du Mouvement ComptaMat</param>
        /// <returns>Nouvelle instance de MvtComptaMat</returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(Distillerie distillerieATransformer, FournisseurDistillerieMvtComptaMat fournisseurDonnees)
        {
            // A null distillery or provider yields an empty result with no error and no value, so
            // callers must check Value as well as IsSuccess.
            BusinessResult<MvtComptaMat> resultat = new BusinessResult<MvtComptaMat>();
            if (distillerieATransformer == null || fournisseurDonnees == null)
            {
                return resultat;
            }

            MvtComptaMat mouvementComptaMat = new MvtComptaMat();
            mouvementComptaMat.Id = Guid.NewGuid();

            mouvementComptaMat.DtReference = distillerieATransformer.Dt;
            mouvementComptaMat.DtSysteme = distillerieATransformer.DtSysteme;
            // The piece reference joins the provider reference, the movement title label and the
            // distillery title number, so all three must be set on the provider before the call.
            mouvementComptaMat.PieceReference = MvtComptaMatRules.ConcatenerTitreMvt(fournisseurDonnees.PieceReference, fournisseurDonnees.LibelleTitreMvt, distillerieATransformer.NrTitreMvt);
            MvtComptaMatDetail mouvementComptaMatDetail;

            // Each of the six by-product volumes becomes its own outflow line only when strictly
            // positive; a zero or negative volume is dropped silently, and a distillery with all
            // volumes at zero still reaches the checks with no detail lines.
            if (distillerieATransformer.VolumeDRARouge > 0)
            {
                // Le produit DRAR est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.DRAR);
                // The product code and the derived-product code must stay paired, since the excise
                // line carries both and swapping them would book red wine residue as white.
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeDRARouge, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.RougeDistillation);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            if (distillerieATransformer.VolumeDRABlanc > 0)
            {
                // Le produit DRAB est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.DRAB);
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeDRABlanc, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.BlancDistillation);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            if (distillerieATransformer.VolumeLies > 0)
            {
                // Le produit LIES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.LIES);
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeLies, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.Lies);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            if (distillerieATransformer.VolumeRebeche > 0)
            {
                // Le produit REBECHES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.REBECHES);
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeRebeche, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.Rebeches);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            if (distillerieATransformer.VolumeBVD > 0)
            {
                // Le produit BVD est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.BVD);
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeBVD, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.BVD);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            if (distillerieATransformer.VolumeBourbe > 0)
            {
                // Le produit BOURBES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.BOURBES);
                mouvementComptaMatDetail = RenseignerParamDistillerieMvtComptaMat(distillerieATransformer, distillerieATransformer.VolumeBourbe, fournisseurDonnees, collecProduit.Id, ParametreCst.ProduitDerive.Bourbes);
                mouvementComptaMat.Details.Add(mouvementComptaMatDetail);
            }

            // Campaigns, tax settings and bonded warehouses are gathered from every linked
            // location, keeping the first seen for each Id, so the check below sees each one once
            // whatever the duplication in the input.
            List<Campagne> listeCamapagneParLieu = new List<Campagne>();

            Dictionary<Guid, ParamEntrFisc> dicoParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();

            Dictionary<Guid, EntrFisc> dicoEntrFisc = new Dictionary<Guid, EntrFisc>();

            // Création de la liste des campagnes, des paramètres fiscaux ainsi que des entrepots associés à chaque mouvements crées
            foreach (InfosLieesEntrFisc infosLieesEntrFisc in fournisseurDonnees.ListeInfosLieesEntrFisc)
            {
                foreach (Campagne uneCampagne in infosLieesEntrFisc.ListeCampagne)
                {
                    // The check is a linear search, so the cost grows with the square of the
                    // campaign count across all locations.
                    if (listeCamapagneParLieu.Find(p => GuidHelper.IsEqual(p.Id, uneCampagne.Id)) == null)
                    {
                        listeCamapagneParLieu.Add(uneCampagne);
                    }
                }

                // A location with no tax setting or no bonded warehouse is skipped for that map
                // rather than stored under an empty key.
                if (infosLieesEntrFisc.ParamEntrFisc != null && !dicoParamEntrFisc.ContainsKey(infosLieesEntrFisc.ParamEntrFisc.Id))
                {
                    dicoParamEntrFisc.Add(infosLieesEntrFisc.ParamEntrFisc.Id, infosLieesEntrFisc.ParamEntrFisc);
                }

                if (infosLieesEntrFisc.EntrepotFiscal != null && !dicoEntrFisc.ContainsKey(infosLieesEntrFisc.EntrepotFiscal.Id))
                {
                    dicoEntrFisc.Add(infosLieesEntrFisc.EntrepotFiscal.Id, infosLieesEntrFisc.EntrepotFiscal);
                }
            }

            // Préparation du parametre de contrôle des entrepots fiscaux et paramètres fiscaux à partir des dictionnaires préalablement instanciés
            ParamPourControleEntrFisc paramPourControleEntrFisc = new ParamPourControleEntrFisc(dicoEntrFisc, dicoParamEntrFisc);

            // Control du mouvement comptamat créé
            resultat.Merge(MvtComptaMatRules.Controler(mouvementComptaMat, listeCamapagneParLieu, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, paramPourControleEntrFisc));

            // Si les contrôles passent alors le mvt est intégré au resultat
            if (resultat.IsSuccess)
            {
                resultat.Value = mouvementComptaMat;
            }

            return resultat;
        }

        /// <summary>
        /// Transforme la distillerie donnée en mouvement Stock
        /// </summary>
        /// <param name="mvtComptaMatId">Guid du mouvement comptamat mère de ce mouvement stock</param>
        /// <param name="distillerieASauver">Distillerie pour laquelle il faut transformer les volumes en mouvement d'entrée stock</param>
        /// <param name="fournisseurDonnees">Fournisseur utilisé pour récupérer les éléments nécessaires à la construction du Mouvement Stock</param>
        /// <returns>MvtStock instancié avec les volumes correspondant à la distillerie</returns>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, Distillerie distillerieASauver, FournisseurDistillerieMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<MvtStock> resultat = new BusinessResult<MvtStock>();
            if (distillerieASauver == null || fournisseurDonnees == null)
            {
                return resultat;
            }

            MvtStock mvtStock = new MvtStock();
            VersMvtStock(mvtStock, distillerieASauver);

            // An existing stock movement Id copied from the distillery is kept so a resave updates
            // the same movement; a new Id is made only when it is empty.
            if (GuidHelper.IsNullOrEmpty(distillerieASauver.MvtStockId))
            {
                mvtStock.MvtStockId = Guid.NewGuid();
            }

            // Nature and parent excise movement are set after the copy so they override whatever
            // the copy brought over.
            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.Distillerie;
            mvtStock.MvtComptaMatId = mvtComptaMatId;

            MvtStockDetail mvtStockDetail;

            // The stock lines follow a different order from the excise lines, lees first; nothing
            // shown ties the two lists by position.
            if (distillerieASauver.VolumeLies > 0)
            {
                // Le produit LIES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.LIES);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeLies, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            if (distillerieASauver.VolumeDRARouge > 0)
            {
                // Le produit DRAR est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.DRAR);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeDRARouge, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            if (distillerieASauver.VolumeDRABlanc > 0)
            {
                // Le produit DRAB est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.DRAB);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeDRABlanc, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            if (distillerieASauver.VolumeRebeche > 0)
            {
                // Le produit REBECHES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.REBECHES);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeRebeche, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            if (distillerieASauver.VolumeBVD > 0)
            {
                // Le produit BVD est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.BVD);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeBVD, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            if (distillerieASauver.VolumeBourbe > 0)
            {
                // Le produit BOURBES est obligatoire dans la base donc il ne peux pas etre égal à null
                Produit collecProduit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.BOURBES);
                mvtStockDetail = RenseignerParamDistillerieMvtStockDetail(distillerieASauver, distillerieASauver.VolumeBourbe, fournisseurDonnees, collecProduit.Id);
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            // Control du mouvement stock créé
            if (resultat.IsSuccess)
            {
                MvtStockRules.Controler(mvtStock, fournisseurDonnees, resultat);
            }

            // Si les contrôles passent alors le mvt est intégré au resultat
            if (resultat.IsSuccess)
            {
                resultat.Value = mvtStock;
            }

            return resultat;
        }

        /// <summary>
        /// Every excise line is an outflow of bulk product held under duty suspension, with
        /// centilisation 1 so that quantity equals volume, for example 12.5 gives Volume 12.5 and
        /// Quantite 12.5.
        /// </summary>
        private static MvtComptaMatDetail RenseignerParamDistillerieMvtComptaMat(Distillerie distillerieATransformer, decimal volumetrie, FournisseurDistillerieMvtComptaMat fournisseurDonnees, Guid produitId, ParametreCst.ProduitDerive codeProduitDerive)
        {
            MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail()
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal != null ? fournisseurDonnees.EntrepotFiscal.Id : Guid.Empty,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                Dt = distillerieATransformer.Dt,
                TypeTitreMvtId = distillerieATransformer.TypeTitreMvtId,
                RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.VinAlcoolise),
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Livre),
                MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DistillationFruit),
                Reference = fournisseurDonnees.PieceReference,
                MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie),
                Centilisation = 1,
                TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac),
                ProduitId = produitId,
                ProduitDeriveId = EnumHelper.GetDataValue(codeProduitDerive),
                Volume = volumetrie,
                Quantite = Convert.ToDouble(volumetrie)
            };

            return mvtComptaMatDetail;
        }

        private static MvtStockDetail RenseignerParamDistillerieMvtStockDetail(Distillerie distillerieATransformer, decimal volumetrie, FournisseurDistillerieMvtComptaMat fournisseurDonnees, Guid produitId)
        {
            // The product must be known to the provider, as its stock unit is read without a null
            // test.
            Produit produit = fournisseurDonnees.ProduitUtilise(produitId);

            // Depot, company and storage location come from the distillery, and each line leaves
            // stock in the bulk packaging with quantity equal to volume.
            MvtStockDetail mvtStockDetail = new MvtStockDetail()
            {
                DepotId = distillerieATransformer.DepotId,
                SocieteId = distillerieATransformer.SocieteId,
                EmplacementId = distillerieATransformer.EmplacementId,
                Dt = distillerieATransformer.Dt,
                ProduitId = produitId,
                Quantite = Convert.ToDouble(volumetrie),
                Centilisation = 1,
                Volume = volumetrie,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                CondiId = fournisseurDonnees.CondiVrac().Id,
                MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
                UniteStockId = produit.UniteStockId,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun
            };

            return mvtStockDetail;
        }
    }
}
