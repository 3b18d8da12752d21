namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Lanlavik.Windows;
    using Lanlavik.ServiceModel;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Windows.DataBinding;
    using Lanlavik.Windows.DataEntry.ValidationRules;
    using Lanlavik.Windows.UI;
    using Lanlavik.Windows.Resources;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Stock.Impressions;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Classe de génération de la façon dont doit s'afficher la boîte de dialogue <see cref="Lanlavik.GC.GestionCom.Stock.ImpressionStockAvanceeForm" />.
    /// </summary>
    public static partial class GenerateurImpressionStockAvance
    {

        /// <summary>
        /// Construit l'édition d'une saisie métier pour le mouvement de stock en argument.
        /// </summary>
        private static void ConstruireEditionSaisieMetier(MvtStock mvtStock, StockCst.IEnteteMvtSaisie mvtSaisie, 
                                                          CaracteristiquesLibellePdt lstLibCarac, IObjectProvider module,
                                                          out List<ImpressionStockIterationARTICLE> lstIteration, out List<ImpressionStockAvanceColonneARegrouper> lstColonnesARegrouper,
                                                          out List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditerFinal, out  List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, 
                                                          out string titreEdition, out string mentionUniteTotalisation, out ImpressionStockChampUnique champsUniques, out BusinessResult br)
        {
            br = new BusinessResult();

            #region CREATION MODEL
            ImpressionStockCritereFiltre _model = new ImpressionStockCritereFiltre();
            // Description du cache des colonnes à regrouper
            module.InstanceFor<Cache<int, ImpressionStockAvanceColonneARegrouper>>(
                ImpressionStockRG.ImpressionStockRuptureCacheDescription);

            // Description du cache des lignes d'itération
            module.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(
                ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription);

            Cache<int, ImpressionStockChampUnique> champsUniquesCache = module.InstanceFor<Cache<int, ImpressionStockChampUnique>>(
                ImpressionStockRG.ImpressionStockChampUniqueCacheDescription);

            BusinessResult brInterop;

            NotionCuvee notionCuvee = module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).ObtenirNotionCuvee(InfosDossierUIContext.DefaultContext.NotionCuvee, out brInterop);
            br.Merge(brInterop);

            Boolean GestionInverse = false;

            // Valeurs par défaut de _model
            _model.TypeArtAutre = true;
            _model.TypeArtVA = InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            _model.VoirFamilleNonVisible = true;
            _model.MvtEntrees = true;
            _model.MvtSorties = true;
            _model.DateDebut = mvtStock.Dt;
            _model.DateFin = mvtStock.Dt;
            _model.RefPieceStockHorsInventaire = mvtStock.NrPiece.ToString(CultureInfo.InvariantCulture);

            titreEdition = "";
            #endregion

            #region Gestions des Critéres
            switch (mvtSaisie)
            {
                case StockCst.IEnteteMvtSaisie.EnteteMvtAchat :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtAchat;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceReceptionCapsuleFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDestruction :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDestruction;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceCapsuleDestructionFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtRecolte :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtRecolte;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceRecolteFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtCuveeArrivee :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtCuvee;
                    titreEdition = module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale(IMPRESSIONSTOCKAVANCEEFORM_RESX,
                                                "RefPieceMvtCuveeFmt", InfosDossierUIContext.DefaultContext.NotionCuvee, out brInterop,
                                                new object[] { mvtStock.NrPiece, mvtStock.Dt.ToShortDateString() });
                    br.Merge(brInterop);
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDegustConsoFamille :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDegustConsoFamille;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDegustConsoFamFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtChaptalisation :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtChaptalisation;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceChaptalisationFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtAchatSucre :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtAchatSucre;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceAchatSucreFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    GestionInverse = true;
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDecondiBt :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDecondiBt;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDecondiBtFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtFabrication :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtFabrication;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceFabricationFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtTravailAFaon:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtTravailAFaçon;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceTravailAFaconFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;

                case StockCst.IEnteteMvtSaisie.EnteteMvtReintegration:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtReintegrationCooperative;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceReintegrationCooperativeFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;

                case StockCst.IEnteteMvtSaisie.EnteteMvtMvtDivers :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDivers;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceMvtDiversFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtMiseBt :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtMiseBt;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceMiseBtFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtHabillage :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtHabillage;
                    if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                    {
                        titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                        ".RefPieceHabillageFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    }
                    else
                    {
                        titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                            ".RefPieceHabillageExportFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    }
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDeclaration:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDeclaRepli;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDeclaRepliFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtPerte :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtPerte;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPiecePerteFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtAutreAchat:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtAutreAchat;
                    if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                    {
                        titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                        ".RefPieceAutreAchatFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    }
                    else
                    {
                        titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                            ".RefPieceAutreAchatFactFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    }
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtCoupage:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtCoupage;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceCoupageFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDistillerie:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDistillerie;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDistillerieFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtReintDEA:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtReintegration;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceReintegrationFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtOeno :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtProduitOenologique;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceMvtProduitOenoFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtFonteSucre :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtFonteSucre;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceFonteSucreFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDegorgement :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDegorgement;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDegorgementFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtMutage :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtMutage;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceMutageFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtDocVente :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtDocVente;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceDocVenteFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtReconditionnement:
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtReconditionnement;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceReconditionnementFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
                case StockCst.IEnteteMvtSaisie.EnteteMvtAchatCinqPourcent :
                    _model.NatureMouvementStock |= NatureMouvementStockEnum.MvtAchatCinqPourcent;
                    titreEdition = ApplicationResources.Instance.GetString(IMPRESSIONSTOCKAVANCEEFORM_RESX +
                                                                    ".RefPieceAchatCinqPourcentFmt", mvtStock.NrPiece, mvtStock.Dt.ToShortDateString());
                    break;
            }
            #endregion

            #region PARAM EDITION
            ImpressionStockOptions _model2 = new ImpressionStockOptions();
            _model2.AfficherArtNonVisibles = true;
            _model2.DetailArticle = false;
            _model2.SelectionnerArtNonMouvementes = false;

            _model2.TypeEdition = StockCst.TypeEditionSimplifieeStockEnum.TousLesArticles;
            _model2.TypeEditionAvanceeStock = StockCst.TypeEditionAvanceeStockEnum.Avancee;
            _model2.StockArtAExprimer = StockCst.VolAExprimerEnum.Vol;
            _model2.VolAExprimer = StockCst.VolAExprimerEnum.Vol;
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                ParamStock pStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStockComplet(out brInterop);
                br.Merge(brInterop);
                if (br.IsSuccess && pStock != null)
                {
                    _model2.VolAExprimer = pStock.ParamEditionSimpl.UniteTotalisation;
                }
                else
                {
                    _model2.VolAExprimer = StockCst.VolAExprimerEnum.A_FAIRE;
                }
                mentionUniteTotalisation = DonnerMentionUniteTotalisation(_model2.VolAExprimer, true, false);
            }
            else
            {
                _model2.VolAExprimer = StockCst.VolAExprimerEnum.Vol;
                mentionUniteTotalisation = null;
            }

            #endregion

            // Colonnes à editer

            #region COLONNES_A_EDITER_CHAMPS_FIXES
            lstCompleteAEditer = ChargerChampsAEditer(lstLibCarac, notionCuvee != null ? notionCuvee.Libelle : "");

            List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer = new List<ImpressionStockAvanceColonneAEditer>();

            if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes)
            {
                AjouterColonneAEditerSaisieMetier("SocieteCodeMvt", 70, lstCompleteAEditer, lstColonnesAEditer);
            }

            if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot))
            {
                AjouterColonneAEditerSaisieMetier("DepotLibMvt", 122, lstCompleteAEditer, lstColonnesAEditer);
            }

            AjouterColonneAEditerSaisieMetier("ArtCodeMvt", 100, lstCompleteAEditer, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("ArtLibCourtMvt", 200, lstCompleteAEditer, lstColonnesAEditer);

            #region GESTION LOT
            brInterop = null;
            if (mvtStock.MvtStockDetail.Any(d => !GuidHelper.IsNullOrEmpty(d.LotId)) || ServiceProviderHelper<IProduitService>.Instance.ExisterProduitAvecStockLot(false, out brInterop))
            {
                AjouterColonneAEditerSaisieMetier("LotCodeMvt", 100, lstCompleteAEditer, lstColonnesAEditer);
            }
            br.Merge(brInterop);
            #endregion

            #region Gestion à partir d'ici
            AjouterColonneAEditerSaisieMetier("TotEntreesMvt", 0, lstCompleteAEditer, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("TotSortiesMvt", 0, lstCompleteAEditer, lstColonnesAEditer);

            if (GestionInverse)
            {
                AjouterColonneAEditerSaisieMetier("UniteStock", 70, lstCompleteAEditer, lstColonnesAEditer);
            }
            #endregion
            #endregion COLONNES_A_EDITER_CHAMPS_FIXES

            #region Filtre sur mvtstock
            #region Gestion du filtre des familles

            String filtreQuantiteNulle = "";
            String typeRegroupementFamille = "";

            Boolean clientFabricationPDT = false;
            Boolean clientFabricationFAM = false;
            if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot)) 
            {
                filtreQuantiteNulle = "DepotLibMvt";
                clientFabricationPDT = false;

                if ((mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtRecolte) && 
                    (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtAchat) && 
                    (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtDestruction) && 
                    (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtChaptalisation) &&
                    (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtDeclaration) &&
                    (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtAchatSucre))
                {
                    typeRegroupementFamille = "FamArtLibMvt";
                    clientFabricationFAM = true;
                }
            }
            else
            {
                if (mvtSaisie != StockCst.IEnteteMvtSaisie.EnteteMvtRecolte)
                {
                    filtreQuantiteNulle = "FamArtLibMvt";
                    clientFabricationPDT = true;
                }
            }

            #endregion
            #endregion

            if (champsUniquesCache.Values.Any())
            {
                champsUniques = champsUniquesCache.Values.ElementAt(0);
            }
            else
            {
                champsUniques = new ImpressionStockChampUnique();
            }

            RenseignerChampsUniques(titreEdition, null, module, champsUniques, out brInterop);
            br.Merge(brInterop);

            champsUniquesCache.Add(champsUniques);

            // Lecture des dossiers dans le cache
            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> lstTypeSelection = ImpressionStockRules.DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection.JStockAvec);

            lstIteration = ChargerDonneesResultat(_model, _model2, lstTypeSelection, lstCompleteAEditer,
                                        null, false, null, false, null,
                                        false, null, false,
                                        false,
                                       filtreQuantiteNulle, clientFabricationPDT, typeRegroupementFamille, clientFabricationFAM,
                                        null, false, null, false,
                                        lstColonnesAEditer, champsUniques, module, out lstColonnesAEditerFinal, out lstColonnesARegrouper, out brInterop);
            br.Merge(brInterop);

        }

        /// <summary>
        /// Imprimer une saisie métier pour la piece en argument
        /// </summary>
        public static void ImprimerSaisieMetier(Int32 nrPiece, StockCst.IEnteteMvtSaisie mvtSaisie, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();

            BusinessResult innerBr;
            MvtStock mvtStock = ServiceProviderHelper<IMvtStockService>.Instance.ChargerMvtStockParNrPiece(nrPiece, out innerBr);
            br.Merge(innerBr);

            if (br.IsSuccess && mvtStock != null)
            {
                CaracteristiquesLibellePdt _lstLibca = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out innerBr);
                br.Merge(innerBr);

                if (br.IsSuccess)
                {
                    List<ImpressionStockIterationARTICLE> _cacheIteration;
                    List<ImpressionStockAvanceColonneARegrouper> _cacheRupture;
                    List<ImpressionStockAvanceColonneAEditer> _lstColonnesAEditerFinal;
                    List<ImpressionStockAvanceChampAEditer> _lstCompleteAEditer;
                    String _titreEdition;
                    ImpressionStockChampUnique _champUnique;
                    String _mentionUniteTotalisation;

                    ConstruireEditionSaisieMetier(mvtStock, mvtSaisie, _lstLibca, module,
                                                  out _cacheIteration, out _cacheRupture, out _lstColonnesAEditerFinal,
                                                  out _lstCompleteAEditer, out _titreEdition, out _mentionUniteTotalisation, out _champUnique, out innerBr);
                    br.Merge(innerBr);

                    // Chargement de la gestion si il y a un commentaire
                    if (!String.IsNullOrEmpty(mvtStock.Commentaire))
                    {
                        if (String.IsNullOrEmpty(_champUnique.ZZCOMMENTAIRE))
                        {
                            _champUnique.ZZCOMMENTAIRE = mvtStock.Commentaire;
                        }
                        else
                        {
                            StringBuilder newComment = new StringBuilder();
                            newComment.Append(_champUnique.ZZCOMMENTAIRE);
                            newComment.AppendLine(mvtStock.Commentaire);
                            newComment.AppendLine("");
                            _champUnique.ZZCOMMENTAIRE = newComment.ToString();
                        }
                    }
                    TransfererEnCache(_cacheRupture, _cacheIteration, _champUnique, module);

                    //Imprimer
                    ReportTInteropServiceProxy.Instance.ImprimerStockAvance(_lstColonnesAEditerFinal, _cacheRupture, null, _mentionUniteTotalisation, out innerBr);
                    br.Merge(innerBr);
                    ViderCache(module);
                }
            }
        }



        /// <summary>
        /// Retourne la liste des mouvements en fonction des critères
        /// </summary>
        /// <returns></returns>
        public static List<ImpressionStockIterationARTICLE> ChargerMvtAvanceRecoupementStock(JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult innerBr;

            List<ImpressionStockIterationARTICLE> lstDonnees = new List<ImpressionStockIterationARTICLE>();

            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> lstTypeSelection = ImpressionStockRules.DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection.JStockAvec);

            CaracteristiquesLibellePdt _lstLibca = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out innerBr);
            br.Merge(innerBr);

            if (br.IsSuccess)
            {
                // Base des données
                List<ImpressionStockAvanceColonneAEditer> _lstColonnesAEditer;
                List<ImpressionStockAvanceChampAEditer> _lstCompleteAEditer;
                List<ImpressionStockAvanceColonneARegrouper> _lstRupture;

                // Critéres et configurations
                List<String> _lstChampsTous;
                ImpressionStockCritereFiltre _param;
                ImpressionStockOptions _paramEdition;

                ConstruireEditionRecoupementMvtStock(out _lstColonnesAEditer, _lstLibca,
                                                     out _lstRupture, out _lstCompleteAEditer, out _lstChampsTous,
                                                     out _param, out _paramEdition, parametres, module, out innerBr);
                br.Merge(innerBr);

                if (br.IsSuccess)
                {
                    // Lecture des dossiers dans le cache
                    lstDonnees = ServiceProviderHelper<IStockService>.Instance.ChargerDonneesAImprimerPourEditionAvancee(_lstColonnesAEditer, _lstRupture, _lstChampsTous, _param,
                                                                                                                        _paramEdition, lstTypeSelection, out innerBr);
                    br.Merge(innerBr);
                }
            }

            return lstDonnees;
        }

    }
}
