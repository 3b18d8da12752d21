namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Rights;
    using Entrep = Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Règles métier associée à l'<see cref="Inventaire"/>.
    /// </summary>
    public static class InventaireRules
    {
        #region Méthodes Publiques

        /// <summary>
        /// Interdit l'inventaire en entrepôt fiscal < 20 hl si l'inscription des pertes n'est pas sur Compta Mat.
        /// </summary>
        /// <param name="inventaire">L'inventaire à contrôler.</param>
        /// <param name="paramRegion">La région.</param>
        /// <param name="entrFisc">L'entrepôt fiscal.</param>
        /// <returns>Les erreurs.</returns>
        public static BusinessResult ControlerInventaireEntrFiscPertesMensuelles(Inventaire inventaire, ParamRegion paramRegion, EntrFisc entrFisc)
        {
            Requires.NotNull(inventaire, "inventaire");
            BusinessResult br = new BusinessResult();
            // The check only applies to regular inventories. A null region skips it, so no error
            // is raised.
            if ((inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.Regulier) && (paramRegion != null) &&
                (EntrFiscRules.InscriptionPertesComptaMat(entrFisc, paramRegion) == ParametreCst.InscrPertesComptaMatEnum.NonApplicable))
            {
                br.AddError(BusinessErrorKindsGestionCom.Inventaire.InventaireRegulierEntrFiscPerteMensuelles, BusinessErrorResGestionCom.Inventaire.InventaireRegulierEntrFiscPerteMensuelles);
            }

            return br;
        }

        /// <summary>
        /// Initialise les Inventaire Details du tableau Etat des Stocks
        /// </summary>
        /// <param name="inventaireDetail">Détails de l'inventaire.</param>
        /// <param name="inventaire">inventaire.</param>
        public static void InitialiserInventaireTableauDetail(InventaireDetail inventaireDetail, Inventaire inventaire)
        {
            Requires.NotNull(inventaireDetail, "inventaireDetail");
            Requires.NotNull(inventaire, "inventaire");
            inventaireDetail.Id = Guid.NewGuid();
            inventaireDetail.SocieteId = inventaire.SocieteId;
            inventaireDetail.DetentionDroitId = inventaire.DetentionDroitId;
            // The depot is set only when the inventory has exactly one depot. With several depots,
            // it is left to the user.
            if (inventaire.DepotsId.Count == 1)
            {
                inventaireDetail.DepotId = inventaire.DepotsId[0];
            }

            // A new line starts with no fiscal state and a zero quantity, and it inherits the
            // company, duty status and date of the header.
            inventaireDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            inventaireDetail.QtInventaire = 0;
            inventaireDetail.Dt = inventaire.Dt;
        }

        /// <summary>
        /// Initialiser Ligne Tableau detail
        /// </summary>
        /// <param name="dateInventaire">Date d'Inventaire.</param>
        /// <param name="societeId">la societeId.</param>
        /// <param name="assistantdetail">AssistantInventaireDemarrageDetail.</param>
        /// <param name="produitDetail">Un produit .</param>
        /// <param name="familleDetail">FamArt.</param>
        /// <param name="conditionnementDetail">Produit Conditionnement.</param>
        /// <returns>Inventiare detail de typeInventaire.StockRegul.</returns>
        public static InventaireDetail InitialiserInventaireDetailDepuisAssistant(DateTime dateInventaire, Guid societeId, AssistantInventaireDemarrageDetail assistantdetail, Produit produitDetail, FamArt familleDetail, Conditionnement conditionnementDetail)
        {
            const int ConversionRatio = 100;
            Requires.NotNull(assistantdetail, "assistantdetail");
            Requires.NotNull(produitDetail, "produitDetail");
            Requires.NotNull(familleDetail, "familleDetail");
            Requires.NotNull(conditionnementDetail, "conditionnementDetail");
            InventaireDetail invDetail = new InventaireDetail()
            {
                Dt = dateInventaire,
                SocieteId = societeId,
                ProduitId = produitDetail.Id,
                DepotId = assistantdetail.DepotId,
                FamPdtId = familleDetail.Id,
                VinAlcId = familleDetail.VinAlcId,
                CuveeId = assistantdetail.CuveeId,
                MillesimeId = assistantdetail.MillesimeId,
                CondiProduitId = assistantdetail.CondiProduitId,
                LotId = assistantdetail.LotId,
                EmplacementId = assistantdetail.EmplacementId,
                EtatFiscalLogeId = assistantdetail.EtatFiscalId,
                Centilisation = conditionnementDetail.Volume,
                QtInventaire = assistantdetail.QtInventaire,
                DegreInventaire = assistantdetail.DegreInventaire,
                DegreTheorique = assistantdetail.DegreInventaire,
                EmbalProduitId = produitDetail.EmballageId,
                EstPriseEnCompte = true
            };

            if (assistantdetail.VolInventaire != null)
            {
                if ((!conditionnementDetail.Loge) && conditionnementDetail.Volume == decimal.One)
                {
                    // For a packaging that is not "logé" with a volume of 1, the entered volume is
                    // multiplied by 100. For example, 2.5 gives 250. All other packagings keep the
                    // value as entered.
                    invDetail.VolInventaire = assistantdetail.VolInventaire != null ? (decimal?)assistantdetail.VolInventaire * ConversionRatio : null;
                }
                else
                {
                    invDetail.VolInventaire = assistantdetail.VolInventaire;
                }

                // The theoretical volume starts equal to the inventory volume, just as the
                // theoretical degree copies the entered degree. This way a new line shows no gap.
                invDetail.VolTheorique = invDetail.VolInventaire;
            }

            // When the wizard gives no quantity, the volume becomes the quantity, converted to
            // double. A zero quantity with no volume stays at 0.
            if (invDetail.QtInventaire == 0)
            {
                if (invDetail.VolInventaire != null)
                {
                    invDetail.QtInventaire = Convert.ToDouble(invDetail.VolInventaire.Value);
                }
            }

            return invDetail;
        }

        /// <summary>
        /// Initialiser le paramètre <see cref="paramFiltre"/>.
        /// </summary>
        /// <param name="paramFiltre">Paramètre de filtre de produit passé en paramètre.</param>
        /// <param name="societeId">La Société.</param>
        /// <param name="depotId">Le depot.</param>
        /// <param name="typeArtInventaireId">Type de l'article d'inventaire.</param>
        /// <param name="estLogicielCuve">Est CUVE.</param>
        /// <param name="possedeModuleERPActif">Possede module contexte ERP.</param>
        public static void InitialiserProduitListeFilter(ProduitListeFilter paramFiltre, Guid societeId, Guid depotId, StockCst.StockTypeArticleEnum typeArtInventaireId, bool estLogicielCuve, bool possedeModuleERPActif)
        {
            Requires.NotNull(paramFiltre, "paramFiltre");
            if (!GuidHelper.IsNullOrEmpty(depotId))
            {
                paramFiltre.DepotId = depotId;
            }

            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                paramFiltre.SocieteId = societeId;
            }

            // The rules are tried in this order: wine products first, then vat software, then the
            // active ERP module, and the commercial context last. Only the first one that applies
            // is used.
            if (StockCst.StockTypeArticleEnum.Vinicole == typeArtInventaireId)
            {
                paramFiltre.FiltreFamille = ProduitListeCst.FiltreFamille.ParPropriete;
                paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitsVinicolesNonLoges;
            }
            else if (estLogicielCuve)
            {
                paramFiltre.FiltreFamille = ProduitListeCst.FiltreFamille.ParContexte;
                paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitsVinicolesLogesCuve;
            }
            else if (possedeModuleERPActif)
            {
                paramFiltre.FiltreFamille = ProduitListeCst.FiltreFamille.ParContexte;
                paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitsVinicolesNonLogesContexteERP;
            }
            else
            {
                paramFiltre.FiltreFamille = ProduitListeCst.FiltreFamille.ParContexte;
                paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitsVinicolesNonLogesContexteCOM;
            }

            paramFiltre.AfficherProduitsNonGereStock = false;
            paramFiltre.AfficherFamilleVCI = true;
        }

        /// <summary>
        /// Initialiser le paramètre <see cref="paramFiltre"/>.
        /// </summary>
        /// <param name="paramFiltre">Paramètre de filtre de depot passé en paramètre.</param>
        /// <param name="depotsId">la liste des Id de depots.</param>
        public static void InitialiserDepotFilter(Lookup.DepotLookupFilter paramFiltre, List<Guid> depotsId)
        {
            Requires.NotNull(paramFiltre, "paramFiltre");
            Requires.NotNull(depotsId, "depotsId");
            foreach (Guid dep in depotsId)
            {
                paramFiltre.LstDepotsIdAAfficher.Add(dep);
            }
        }

        /// <summary>
        /// Contrôle les données de l'inventaire.
        /// </summary>
        /// <param name="inventaire">Un inventaire.</param>
        /// <returns>Les Erorreurs eventuelles de l'inventaire avec ses details.</returns>
        public static BusinessResult ControlerInventaire(Inventaire inventaire)
        {
            Requires.NotNull(inventaire, "inventaire");
            BusinessResult br = new BusinessResult();

            br.Merge(ControlerPresenceDepot(inventaire));
            br.Merge(ControlerPresenceSociete(inventaire));
            br.Merge(ControlerDetailsInventaire(inventaire));
            return br;
        }

        /// <summary>
        /// Controle De la presence de Depot
        /// </summary>
        /// <param name="inventaire">inventaire.</param>
        /// <returns>erreur d'inventaire en cas de depot incorrecte.</returns>
        private static BusinessResult ControlerPresenceDepot(Inventaire inventaire)
        {
            BusinessResult br = new BusinessResult();
            if (inventaire.DepotsId.IsNullOrEmpty())
            {
                br.AddError<List<Guid>>(() => inventaire.DepotsId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle s'il y a une société.
        /// </summary>
        /// <param name="inventaire">L'inventaire à contrôler.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        private static BusinessResult ControlerPresenceSociete(Inventaire inventaire)
        {
            BusinessResult br = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(inventaire.SocieteId))
            {
                br.AddError<Guid>(() => inventaire.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle si il y a des details dans l'inventaire
        /// </summary>
        /// <param name="inventaire">inventaire.</param>
        /// <returns>erreur d'inventaire en cas d'absence detail.</returns>
        private static BusinessResult ControlerDetailsInventaire(Inventaire inventaire)
        {
            BusinessResult br = new BusinessResult();
            if (inventaire.Details.IsNullOrEmpty())
            {
                br.AddError<List<InventaireDetail>>(() => inventaire.Details, BusinessErrorKindsGestionCom.Inventaire.AucuneLigneInventaire, BusinessErrorResGestionCom.Inventaire.AucuneLigneInventaire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle de doublons sur les Inventaire detail.
        /// </summary>
        /// <param name="listeInventaireAComparer">Les lignes des inventaires détails possibles doublons.</param>
        /// <param name="inventaireDetailAControler">Le detail d'inventaire à controler.</param>
        /// <returns>Les erreurs eventuelles.</returns>
        public static BusinessResult ControlerDoublon(List<InventaireDetail> listeInventaireAComparer, InventaireDetail inventaireDetailAControler)
        {
            Requires.NotNull(listeInventaireAComparer, "listeInventaireAComparer");
            BusinessResult bResult = new BusinessResult();

            // A line is a duplicate when another line, not the same one by Equals, shares depot,
            // product, packaging, vintage, cuvée, lot, location, duty status and fiscal state.
            // Quantity and degree are not compared.
            if (listeInventaireAComparer.Exists(
                lg =>
                    (!lg.Equals(inventaireDetailAControler)) && (lg.DepotId.Equals(inventaireDetailAControler.DepotId)) && lg.ProduitId.Equals(inventaireDetailAControler.ProduitId) &&
                    GuidHelper.IsEqual(lg.CondiProduitId, inventaireDetailAControler.CondiProduitId) && GuidHelper.IsEqual(lg.MillesimeId, inventaireDetailAControler.MillesimeId) &&
                    GuidHelper.IsEqual(lg.CuveeId, inventaireDetailAControler.CuveeId) && GuidHelper.IsEqual(lg.LotId, inventaireDetailAControler.LotId) &&
                    GuidHelper.IsEqual(lg.EmplacementId, inventaireDetailAControler.EmplacementId) && string.Equals(lg.DetentionDroitId, inventaireDetailAControler.DetentionDroitId, StringComparison.Ordinal) &&
                    string.Equals(lg.EtatFiscalLogeId, inventaireDetailAControler.EtatFiscalLogeId, StringComparison.Ordinal)))
            {
                bResult.AddError<InventaireDetail>(() => inventaireDetailAControler, BusinessErrorKindsGestionCom.Inventaire.LigneDejaExistante, BusinessErrorResGestionCom.Inventaire.LigneDejaExistanteDoublon);
            }

            return bResult;
        }

        /// <summary>
        /// Donner la détention Droit selon le parametrage.
        /// </summary>
        /// <param name="vinAlc">L'article viniAlc, en cours de selection.</param>
        /// <param name="conditionnement">Le conditionnement en cours de selection.</param>
        /// <returns>La detention droit.</returns>
        public static string DonnerDetentionDroit(ComptaMat.Parametre.VinAlc vinAlc, Conditionnement conditionnement)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            string detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            // Because && binds tighter than ||, the condition reads UniquementAcquittes || (logé
            // packaging && payment at bottling && beer). A family that only takes duty-paid
            // products is therefore always "acquitté", whatever its type.
            if (vinAlc.UniquementAcquittes || ((conditionnement != null) && conditionnement.Loge && (vinAlc.EstPaiementMiseBt)) && (vinAlc.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere))
            {
                detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
            }

            return detentionDroitId;
        }

        /// <summary>
        /// Donner l'état fiscal selon le parametrage .
        /// </summary>
        /// <param name="detentionDroitId">L'identifiant de la détention droit.</param>
        /// <param name="vinAlc">Le vin Alc du produit.</param>
        /// <param name="estStockParEtatFiscal">Le stock par etat fiscal de l'entête de l'inventaire.</param>
        /// <param name="etatFiscalSaisie">L'état fiscal de la ligne du détail de l'inventaire.</param>
        /// <returns>L'état fiscal.</returns>
        public static string DonnerMiseAJourEtatFiscalId(string detentionDroitId, ComptaMat.Parametre.VinAlc vinAlc, bool estStockParEtatFiscal, string etatFiscalSaisie)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            string etatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // A duty-paid line only gets "Sous CRD" when the family only takes duty-paid products
            // and has a CRD capsule. Otherwise it stays "Aucun". The entered value is ignored.
            if (string.Equals(detentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                if (vinAlc.UniquementAcquittes && !vinAlc.EstSansCapsuleCRD)
                {
                    etatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
            }
            else if (estStockParEtatFiscal)
            {
                etatFiscalId = etatFiscalSaisie;
            }

            return etatFiscalId;
        }

        /// <summary>
        /// Controle d'une ligne d'inventaire
        /// </summary>
        /// <param name="ligneInventaire">ligne d'inventaire.</param>
        /// <param name="famille">la famille.</param>
        /// <param name="vinAlc">viniAlc.</param>
        /// <param name="depot">Produit Depot.</param>
        /// <param name="condiProduit">Conditionnement.</param>
        /// <param name="estModuleERPActif">permet de savoir si le module ERP ou pas</param>
        /// <param name="estSynchroERP">Permet de savoir si la synchro ERP active.</param>
        /// <param name="entrFiscId">Entrepot fiscal.</param>
        /// <param name="funcEstConcerneRegistreCave">Fonction renvoyant vrai si l'utilisateur est concerné par le RC.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        public static BusinessResult ControlerInventaireDetail(InventaireDetail ligneInventaire, FamArt famille, ComptaMat.Parametre.VinAlc vinAlc, Depot depot, Conditionnement condiProduit, bool estModuleERPActif, bool estSynchroERP, Guid? entrFiscId, Func<BusinessResult<bool>> funcEstConcerneRegistreCave, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            BusinessResult br = new BusinessResult();
            Requires.NotNull(ligneInventaire, "ligneInventaire");
            br.Merge(ControlerProduitIdPourInventaireDetail(ligneInventaire));
            // Without a product, the other controls are skipped, because they need the product
            // loaded from the data provider.
            if (!br.IsSuccess)
            {
                return br;
            }

            Requires.NotNull(inventaireRulesDataProvider, "inventaireRulesDataProvider");
            BusinessResult<Produit> resProduit = inventaireRulesDataProvider.DonnerProduit(ligneInventaire.ProduitId);
            br.Merge(resProduit);
            if (!br.IsSuccess)
            {
                return br;
            }

            Produit produit = resProduit.Value;
            // A successful loading is expected to return a product. A null value here is a broken
            // precondition and is raised as an exception, not as a business error.
            Requires.NotNull(produit, "produit");

            br.Merge(ControlerDepotIdPourInventaireDetail(ligneInventaire));
            br.Merge(ControlerEmplacementObligatoirePourInventaireDetail(ligneInventaire, produit, depot));
            br.Merge(ControlerMillesimeObligatoirePourInventaireDetail(ligneInventaire, vinAlc));
            br.Merge(ControlerEtatFiscalCRDImpossiblePourInventaireDetail(ligneInventaire, vinAlc, produit));
            br.Merge(ControlerConditionnementObligatoirePourInventaireDetail(ligneInventaire, vinAlc));
            br.Merge(ControlerLotPourInventaireDetail(ligneInventaire, produit, condiProduit, estModuleERPActif, estSynchroERP, famille, vinAlc, funcEstConcerneRegistreCave, inventaireRulesDataProvider));
            br.Merge(ControlerEtatFiscalObligatoirePourInventaireDetail(ligneInventaire));
            br.Merge(ControlerDegreObligatoirePourInventaireDetail(ligneInventaire, vinAlc));
            br.Merge(ControlerDetentionDroitObligatoirePourInventaireDetail(ligneInventaire));
            br.Merge(ControlerCompatibiliteFamilleVCIPourInventaireDetail(ligneInventaire, vinAlc));
            br.Merge(ControlerBierePaiementMiseEnBouteille(ligneInventaire, vinAlc, condiProduit));
            br.Merge(ControlerDateFinProductionEntrepotFiscalPourLigneInventaire(ligneInventaire, vinAlc, entrFiscId));
            // This control adds its errors directly to br. It reads br.IsSuccess, so it must run
            // after the earlier controls have been merged.
            ControlerInventaireDetailNonCommercialisable(entrFiscId, ligneInventaire.LotId, br, inventaireRulesDataProvider);
            br.Merge(ControlerProduitNonLogeSurFamilleUniquementAcquitte(ligneInventaire, ligneInventaire.QtInventaire, vinAlc, condiProduit));

            return br;
        }

        /// <summary>
        /// Détermine si la ligne d'inventaire est incomplete.
        /// </summary>
        /// <param name="ligneInventaire">ligne d'inventaire.</param>
        /// <param name="famille">la famille.</param>
        /// <param name="vinAlc">viniAlc.</param>
        /// <param name="depot">Produit Depot.</param>
        /// <param name="condiProduit">Conditionnement.</param>
        /// <param name="estModuleERPActif">permet de savoir si le module ERP ou pas</param>
        /// <param name="estSynchroERP">Permet de savoir si la synchro ERP active.</param>
        /// <param name="entrFiscId">Entrepot fiscal courant.</param>
        /// <param name="funcEstConcerneRegistreCave">Fonction renvoyant vrai si l'utilisateur est concerné par le RC.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>Vrai si incomplet.</returns>
        public static BusinessResult<bool> EstLigneeIncomplete(InventaireDetail ligneInventaire, FamArt famille, ComptaMat.Parametre.VinAlc vinAlc, Depot depot, Conditionnement condiProduit, bool estModuleERPActif, bool estSynchroERP, Guid? entrFiscId, Func<BusinessResult<bool>> funcEstConcerneRegistreCave, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            BusinessResult controlLigneInventaireDetail = ControlerInventaireDetail(ligneInventaire, famille, vinAlc, depot, condiProduit, estModuleERPActif, estSynchroERP, entrFiscId, funcEstConcerneRegistreCave, inventaireRulesDataProvider);
            br.Value = !controlLigneInventaireDetail.IsSuccess;
            // References to entities are cleared so that only the incomplete state is reported.
            // The violations are not tied to the fields of the line.
            controlLigneInventaireDetail.EntitiesRef.Clear();
            br.Merge(controlLigneInventaireDetail);
            return br;
        }

        /// <summary>
        /// Controle du produit.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerProduitIdPourInventaireDetail(InventaireDetail ligneInventaire)
        {
            BusinessResult br = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(ligneInventaire.ProduitId))
            {
                br.AddError<Guid>(() => ligneInventaire.ProduitId, BusinessErrorKindsGestionCom.Produit.ProduitObligatoire, BusinessErrorResGestionCom.Produit.ProduitObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Controle du depot.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerDepotIdPourInventaireDetail(InventaireDetail ligneInventaire)
        {
            BusinessResult br = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(ligneInventaire.DepotId))
            {
                br.AddError<Guid>(() => ligneInventaire.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle de l'emplacement pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="produit">Produit.</param>
        /// <param name="depot">Depot.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerEmplacementObligatoirePourInventaireDetail(InventaireDetail ligneInventaire, Produit produit, Depot depot)
        {
            BusinessResult br = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(ligneInventaire.EmplacementId) && produit.GestionEmplacement && (depot != null) && depot.GestionEmplacement)
            {
                br.AddError<Guid?>(() => ligneInventaire.EmplacementId, BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle du millesime pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="vinAlc">Famille de produit.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerMillesimeObligatoirePourInventaireDetail(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc)
        {
            BusinessResult br = new BusinessResult();
            if ((vinAlc != null) && vinAlc.Millesime && GuidHelper.IsNullOrEmpty(ligneInventaire.MillesimeId))
            {
                br.AddError<Guid?>(() => ligneInventaire.MillesimeId, BusinessErrorKindsCommon.ErreursCommunes.MillesimeObligatoire, BusinessErrorResCommon.ErreursCommunes.MillesimeObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle de l'état fiscal CRD impossible pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="vinAlc">Famille de produit.</param>
        /// <param name="produit">Produit.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerEtatFiscalCRDImpossiblePourInventaireDetail(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc, Produit produit)
        {
            BusinessResult br = new BusinessResult();

            if ((vinAlc != null) && vinAlc.EstSansCapsuleCRD && string.Equals(ligneInventaire.EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
            {
                br.AddError<string>(() => ligneInventaire.EtatFiscalLogeId, BusinessErrorKindsGestionCom.Produit.VinAlcNonCRD, BusinessErrorResGestionCom.Produit.VinAlcNonCRD, produit.Code);
            }

            return br;
        }

        /// <summary>
        /// Contrôle du conditionnement pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="vinAlc">Famille de produit.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerConditionnementObligatoirePourInventaireDetail(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc)
        {
            BusinessResult br = new BusinessResult();
            if ((vinAlc != null) && GuidHelper.IsNullOrEmpty(ligneInventaire.CondiProduitId))
            {
                br.AddError<Guid?>(() => ligneInventaire.CondiProduitId, BusinessErrorKindsGestionCom.Conditionnement.ConditionnementObligatoire, BusinessErrorResGestionCom.Conditionnement.ConditionnementObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle de l'état fiscal pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerEtatFiscalObligatoirePourInventaireDetail(InventaireDetail ligneInventaire)
        {
            BusinessResult br = new BusinessResult();
            if (string.IsNullOrEmpty(ligneInventaire.EtatFiscalLogeId))
            {
                br.AddError<string>(() => ligneInventaire.EtatFiscalLogeId, BusinessErrorKindsComptaMat.EtatFiscalLoge.EtatFiscalLogeObligatoire, BusinessErrorResComptaMat.EtatFiscalLoge.EtatFiscalLogeObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle du degré pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="vinAlc">Famille de produit.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerDegreObligatoirePourInventaireDetail(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc)
        {
            BusinessResult br = new BusinessResult();
            if (vinAlc != null)
            {
                // TypeVinAlcId.Value throws when the family has no type. The degree is required
                // only if quantity and volume are non-zero. A null volume counts as non-zero.
                if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                {
                    if ((ligneInventaire.QtInventaire != 0) && (ligneInventaire.VolInventaire != 0) && (ligneInventaire.DegreInventaire.GetValueOrDefault(0) == 0))
                    {
                        br.AddError<double?>(() => ligneInventaire.DegreInventaire, BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Contrôle détention droit pour inventaire détail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerDetentionDroitObligatoirePourInventaireDetail(InventaireDetail ligneInventaire)
        {
            BusinessResult br = new BusinessResult();
            if (string.IsNullOrEmpty(ligneInventaire.DetentionDroitId))
            {
                br.AddError<string>(() => ligneInventaire.DetentionDroitId, BusinessErrorKindsComptaMat.DetentionDroit.DetentionDroitObligatoire, BusinessErrorResComptaMat.DetentionDroit.DetentionDroitObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle compatibilité ancienne famille VCI le pour inventaire detail.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="vinAlc">Famille de produit.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerCompatibiliteFamilleVCIPourInventaireDetail(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc)
        {
            BusinessResult br = new BusinessResult();
            if (VinAlcRules.EstAncienneFamilleVCI(vinAlc))
            {
                // A fatal violation is tied to the "ProduitKey" property, not to a property of the
                // line itself.
                br.EntitiesRef[ligneInventaire].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessViolationLevel.Fatal, ComptaMat.BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);
            }

            return br;
        }

        /// <summary>
        /// Contrôler Bière Paiement Mise En Bouteille.
        /// </summary>
        /// <param name="ligneInventaire">La ligne d'inventaire.</param>
        /// <param name="vinAlc">La famille du produit.</param>
        /// <param name="condiProduit">Le conditionnement.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerBierePaiementMiseEnBouteille(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc, Conditionnement condiProduit)
        {
            BusinessResult br = new BusinessResult();
            if (vinAlc != null && condiProduit != null)
            {
                // A beer in "logé" packaging that is paid at bottling and has a non-zero quantity
                // must be duty-paid. A null duty status also raises the error.
                if (condiProduit.Loge && vinAlc.EstPaiementMiseBt && vinAlc.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere && ligneInventaire.QtInventaire != 0 && ligneInventaire.DetentionDroitId != ParametreCst.DetentionDroitCode.Acquitte)
                {
                    br.AddError<double>(() => ligneInventaire.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.DetentionIncoherente, BusinessErrorResGestionCom.Inventaire.DetentionIncoherente);
                }
            }

            return br;
        }

        /// <summary>
        /// Contrôler Date Fin Production Entrepot Fiscal pour ligne inventaire.
        /// </summary>
        /// <param name="ligneInventaire">La ligne d'inventaire.</param>
        /// <param name="vinAlc">La famille du produit.</param>
        /// <param name="entrFiscId">L'entrepotfiscal courant.</param>
        /// <returns>Les erreurs éventuelles..</returns>
        internal static BusinessResult ControlerDateFinProductionEntrepotFiscalPourLigneInventaire(InventaireDetail ligneInventaire, ComptaMat.Parametre.VinAlc vinAlc, Guid? entrFiscId)
        {
            BusinessResult br = new BusinessResult();
            if (vinAlc != null && vinAlc.ListeVinAlcEntrFisc.Count > 0 && !GuidHelper.IsNullOrEmpty(entrFiscId))
            {
                VinAlcEntrFisc vinAlcEntrepotFiscal = vinAlc.ListeVinAlcEntrFisc.Find(va => GuidHelper.IsEqual(va.EntrFiscId, entrFiscId.Value));
                if (vinAlcEntrepotFiscal != null)
                {
                    if (vinAlcEntrepotFiscal.DtFinProduction.HasValue)
                    {
                        // A quantity dated strictly after the product's end of production must be
                        // zero. A line on the end date itself is accepted.
                        if (vinAlcEntrepotFiscal.DtFinProduction.Value.CompareTo(ligneInventaire.Dt) < 0 && ligneInventaire.QtInventaire != 0)
                        {
                            br.AddError<double>(() => ligneInventaire.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.ArretCommercialisationAZero, BusinessErrorResGestionCom.Inventaire.ArretCommercialisationAZeroFmt, vinAlc.Code);
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Controle du lot pour une ligne d'inventaire.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="produit">Produit.</param>
        /// <param name="condiProduit">Conditionnement.</param>
        /// <param name="estModuleERPActif">permet de savoir si le module ERP ou pas</param>
        /// <param name="estSynchroERP">Permet de savoir si la synchro ERP active.</param>
        /// <param name="famille">La famille du produit.</param>
        /// <param name="vinAlc">la famille VinAlc.</param>
        /// <param name="funcEstConcerneRegistreCave">Fonction renvoyant vrai si l'utilisateur est concerné par le RC.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerLotPourInventaireDetail(InventaireDetail ligneInventaire, Produit produit, Conditionnement condiProduit, bool estModuleERPActif, bool estSynchroERP, FamArt famille, ComptaMat.Parametre.VinAlc vinAlc, Func<BusinessResult<bool>> funcEstConcerneRegistreCave, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            if (GuidHelper.IsNullOrEmpty(ligneInventaire.LotId))
            {
                return ControlerLotNonRenseigneCoherentPourInventaireDetail(ligneInventaire, condiProduit, famille, produit, estModuleERPActif, estSynchroERP);
            }

            return ControlerLotRenseigneCoherentPourInventaireDetail(ligneInventaire, funcEstConcerneRegistreCave, vinAlc, produit, inventaireRulesDataProvider);
        }

        /// <summary>
        /// Controle du lot quand ce dernier n'est pas renseigné pour cohérence avec la ligne inventaire.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="condiProduit">Conditionnement.</param>
        /// <param name="famille">La famille du produit.</param>
        /// <param name="produit">Le produit.</param>
        /// <param name="estModuleERPActif">permet de savoir si le module ERP ou pas</param>
        /// <param name="estSynchroERP">Permet de savoir si la synchro ERP active.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerLotNonRenseigneCoherentPourInventaireDetail(InventaireDetail ligneInventaire, Conditionnement condiProduit, FamArt famille, Produit produit, bool estModuleERPActif, bool estSynchroERP)
        {
            BusinessResult br = new BusinessResult();
            bool estVrac = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);

            // When the lot is missing, the first rule that matches gives a single warning. The ERP
            // case needs both the module and the sync to be active. After that come bulk sold by
            // quantity with tire-bouché detail, then lot stock management.
            if (estModuleERPActif && estSynchroERP && condiProduit != null && condiProduit.Loge &&
                ((!estVrac && produit.IndicationLot) || (estVrac && famille != null && famille.LotObligatoireTireBouche)))
            {
                br.EntitiesRef[ligneInventaire].PropertiesRef["LotId"].Violations.Add(BusinessErrorKindsGestionCom.Lot.LotObligatoire, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Lot.LotObligatoire, produit.Code);
            }
            else if (estVrac && string.Equals(ligneInventaire.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.Ordinal) && famille != null && famille.StockDetailTireBouche)
            {
                br.EntitiesRef[ligneInventaire].PropertiesRef["LotId"].Violations.Add(BusinessErrorKindsGestionCom.Lot.LotObligatoire, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Lot.LotObligatoire, produit.Code);
            }
            else if (produit.GestionStockLot)
            {
                br.EntitiesRef[ligneInventaire].PropertiesRef["LotId"].Violations.Add(BusinessErrorKindsGestionCom.Lot.LotObligatoire, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Lot.LotObligatoire, produit.Code);
            }

            return br;
        }

        /// <summary>
        /// Controle du lot quand ce dernier est renseigné pour cohérence avec la ligne inventaire.
        /// </summary>
        /// <param name="ligneInventaire">Ligne inventaire.</param>
        /// <param name="funcEstConcerneRegistreCave">Fonction renvoyant vrai si l'utilisateur est concerné par le RC.</param>
        /// <param name="vinAlc">VinAlc.</param>
        /// <param name="produit">Le produit.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>Les erreurs éventuelles.</returns>
        internal static BusinessResult ControlerLotRenseigneCoherentPourInventaireDetail(InventaireDetail ligneInventaire, Func<BusinessResult<bool>> funcEstConcerneRegistreCave, ComptaMat.Parametre.VinAlc vinAlc, Produit produit, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult<Lot> resLot = inventaireRulesDataProvider.DonnerLot(ligneInventaire.LotId);
            br.Merge(resLot);
            if (!br.IsSuccess)
            {
                return br;
            }

            // A lot with zero quantity is always accepted. The wine register is only queried when
            // there is stock.
            if (ligneInventaire.QtInventaire != 0)
            {
                BusinessResult<bool> resEstConcerneRCL = funcEstConcerneRegistreCave();
                br.Merge(resEstConcerneRCL);
                if (!br.IsSuccess)
                {
                    return br;
                }

                if (resEstConcerneRCL.Value && vinAlc != null)
                {
                    if (resLot.Value.TypeCommercialisation == StockCst.TypeCommercialisation.Commercialisable)
                    {
                        // Under the wine register, a marketable lot is only allowed for still
                        // wines. TypeVinAlcId.Value throws when it is absent.
                        if (!VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value))
                        {
                            br.AddError(() => ligneInventaire.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.QteNonNullePourTypeCommercialisationInterdit, BusinessErrorResGestionCom.Inventaire.QteNonNullePourTypeCommercialisationInterditFmt, resLot.Value.NrLot, EnumHelper.GetResourceString(resLot.Value.TypeCommercialisation), produit.Code);
                            return br;
                        }
                    }

                    if (resLot.Value.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable)
                    {
                        if (resLot.Value.DtTirage.HasValue)
                        {
                            // A non-marketable lot is rejected once its marketable date, computed
                            // from the draw date, falls before the inventory day. A lot with no
                            // draw date is never rejected.
                            if (LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(resLot.Value.DtTirage.Value, vinAlc.NbMoisAvantCommercialisation).IsLessThan(ligneInventaire.Dt, DateComparisonType.Day))
                            {
                                br.AddError(() => ligneInventaire.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.StockImpossibleSurLotNonCommercialisable, BusinessErrorResGestionCom.Inventaire.StockImpossibleSurLotNonCommercialisable, produit.Code);
                            }
                        }
                    }
                }
                else if (resLot.Value.TypeCommercialisation != StockCst.TypeCommercialisation.Commercialisable)
                {
                    br.AddError(() => ligneInventaire.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.QteNonNullePourTypeCommercialisationInterdit, BusinessErrorResGestionCom.Inventaire.QteNonNullePourTypeCommercialisationInterditFmt, resLot.Value.NrLot, EnumHelper.GetResourceString(resLot.Value.TypeCommercialisation), produit.Code);
                }
            }

            return br;
        }

        /// <summary>
        /// Controle d'une ligne d'inventaire non commercialisable.
        /// </summary>
        /// <param name="entrFiscId">Entrepot fiscal.</param>
        /// <param name="lotId">Lot de la ligne inventaire.</param>
        /// <param name="br">Business Result.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        private static void ControlerInventaireDetailNonCommercialisable(Guid? entrFiscId, Guid? lotId, BusinessResult br, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            if (inventaireRulesDataProvider.DonnerTypeInventaire() != StockCst.TypeInventaireEnum.Regulier)
            {
                return;
            }

            BusinessResult<Lot> resLot = inventaireRulesDataProvider.DonnerLot(lotId);
            br.Merge(resLot);
            // A null lot, for example a line without a lot, ends the control without any error.
            if (!br.IsSuccess || resLot.Value == null)
            {
                return;
            }

            if (resLot.Value.TypeCommercialisation != StockCst.TypeCommercialisation.NonCommercialisable)
            {
                return;
            }

            // On ne remonte pas l'erreur si l'erreur est déjà remontée dans le contrôle de l'ajout page liste du détail.
            if (!br.IsSuccess && br.HasViolations(BusinessErrorKindsGestionCom.Inventaire.InscriptionPertesIncompatiblesRCA))
            {
                return;
            }

            BusinessResult<EntrFisc> resEntrFisc = inventaireRulesDataProvider.DonnerEntrFisc(entrFiscId);
            br.Merge(resEntrFisc);
            if (!br.IsSuccess || resEntrFisc.Value == null)
            {
                return;
            }

            BusinessResult<ParamRegion> resParamRegion = inventaireRulesDataProvider.DonnerParamRegionParEntrFisc(entrFiscId);
            br.Merge(resParamRegion);
            if (!br.IsSuccess || resParamRegion.Value == null)
            {
                return;
            }

            // The error only applies when losses are entered in the material accounts. The
            // NonApplicable case is accepted.
            if (EntrFiscRules.InscriptionPertesComptaMat(resEntrFisc.Value, resParamRegion.Value) == ParametreCst.InscrPertesComptaMatEnum.NonApplicable)
            {
                return;
            }

            br.AddError(BusinessErrorKindsGestionCom.Inventaire.InscriptionPertesIncompatiblesRCA, BusinessErrorResGestionCom.Inventaire.InscriptionPertesIncompatiblesRCAFmt, resEntrFisc.Value.NrAccise);
        }

        /// <summary>
        /// Determine si le degré des deux volumes d'alcool pur du detail de l'inventaire ont été modifiés.
        /// </summary>
        /// <param name="ligneInventaire">La ligne d'inventaire à analyser.</param>
        /// <returns>Si les valeurs ont changées.</returns>
        public static bool EstDegreModifie(InventaireDetail ligneInventaire)
        {
            Requires.NotNull(ligneInventaire, "ligneInventaire");
            if (ligneInventaire.VinAlcId.HasValue)
            {
                if (ligneInventaire.VolAlcPurTheorique.HasValue)
                {
                    if (ligneInventaire.VolAlcPurInventaire.HasValue)
                    {
                        if (ligneInventaire.DegreTheorique.HasValue)
                        {
                            if (ligneInventaire.DegreInventaire.HasValue)
                            {
                                // Degrees are compared only when the family and the four volume
                                // and degree values are all present. If any one is missing, the
                                // result is false.
                                return !(ligneInventaire.DegreTheorique.Value == ligneInventaire.DegreInventaire.Value);
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Contrôle du Lot Obligatoire.
        /// </summary>
        /// <param name="ligne">La ligne inventaire à contrôler.</param>
        /// <param name="produit">Le produit associé.</param>
        /// <param name="famArt">La famille du produit.</param>
        /// <param name="conditionnement">Le conditionnement du produit.</param>
        /// <param name="controlerLot">Permet de contrôler la propriété lot.</param>
        /// <returns>Lot Obligatoire ou non.</returns>
        public static bool ControlerLotObligatoire(InventaireDetail ligne, Produit produit, FamArt famArt, Conditionnement conditionnement, bool controlerLot)
        {
            Requires.NotNull(ligne, "ligne");
            bool lotObligatoire = false;
            // A lot is required only when the control is enabled, the product and a "logé"
            // packaging are known, and the lot is empty. Non-bulk items depend on IndicationLot,
            // and bulk items on the family's tire-bouché flag.
            if (controlerLot && (produit != null) && GuidHelper.IsNullOrEmpty(ligne.LotId) && (conditionnement != null) && conditionnement.Loge)
            {
                bool estVrac = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);
                if ((!estVrac && produit.IndicationLot) || (estVrac && famArt != null && famArt.LotObligatoireTireBouche))
                {
                    lotObligatoire = true;
                }
            }

            return lotObligatoire;
        }

        /// <summary>
        /// Contrôler produit non logé sur une famille avec seulement des produits acquittés.
        /// </summary>
        /// <param name="detail">Le detail inventaire.</param>
        /// <param name="qtInventaire">Quantité d'inventaire à controler.</param>
        /// <param name="vinAlc">La famille du produit.</param>
        /// <param name="condi">Le conditionnement associé.</param>
        /// <returns>Erreur éventuelle.</returns>
        public static BusinessResult ControlerProduitNonLogeSurFamilleUniquementAcquitte(InventaireDetail detail, double? qtInventaire, ComptaMat.Parametre.VinAlc vinAlc, Conditionnement condi)
        {
            BusinessResult br = new BusinessResult();
            if (vinAlc != null && condi != null)
            {
                // A null quantity counts as non-zero here, so it raises the error just as a real
                // stock does.
                if (qtInventaire != 0 && vinAlc.UniquementAcquittes && !condi.Loge)
                {
                    br.AddError<double>(() => detail.QtInventaire, BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge, BusinessErrorResGestionCom.Inventaire.CondiNonLogeFamilleUniquementAcquitte);
                }
            }

            return br;
        }

        /// <summary>
        /// Contrôler Produit Sortir Vrac.
        /// </summary>
        /// <param name="detail">Le détail d'inventaire à contrôler.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult ControlerProduitSortirVrac(InventaireDetail detail, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            Requires.NotNull(inventaireRulesDataProvider, "inventaireRulesDataProvider");

            BusinessResult br = new BusinessResult();

            // The control only applies when no stock unit is chosen. A product that is
            // automatically taken out as bulk requires one.
            if (string.IsNullOrEmpty(detail.UniteStockId))
            {
                BusinessResult<Produit> resProduit = inventaireRulesDataProvider.DonnerProduit(detail.ProduitId);
                br.Merge(resProduit);

                if (br.IsSuccess && resProduit.Value != null)
                {
                    if (resProduit.Value.SortirVracAuto)
                    {
                        br.AddError<string>(() => detail.UniteStockId, BusinessErrorKindsGestionCom.MvtStockDetail.ProduitSortirVrac, BusinessErrorResGestionCom.MvtStockDetail.ProduitSortirVrac, resProduit.Value.Code);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Récupèrer la liste de Id des produits inutilisable controlé les lignes inventaires avec un volume valide.
        /// </summary>
        /// <param name="lignesInventaire">La liste des lignes inventaires à controler.</param>
        /// <param name="inventaireRulesDataProvider">DataProvider de <see cref="InventaireRules"/>.</param>
        /// <returns>La liste des Produits Id.</returns>
        public static BusinessResult<List<Guid>> RecuperProduitIdInutilisatableLigneInventaireAvecVolume(List<InventaireDetail> lignesInventaire, IInventaireRulesDataProvider inventaireRulesDataProvider)
        {
            Requires.NotNull(inventaireRulesDataProvider, "inventaireRulesDataProvider");
            Requires.NotNull(lignesInventaire, "lignesInventaire");
            BusinessResult<List<Guid>> bResult = new BusinessResult<List<Guid>>();
            List<Guid> listeProduitId = new List<Guid>();
            foreach (InventaireDetail detail in lignesInventaire)
            {
                // A null volume counts as non-zero, so the product is still loaded. The loop stops
                // at the first loading failure, and Value is then left unset.
                if (detail.VolInventaire != 0)
                {
                    var resProduit = inventaireRulesDataProvider.DonnerProduit(detail.ProduitId);
                    bResult.Merge(resProduit);
                    if (!bResult.IsSuccess)
                    {
                        break;
                    }

                    if (resProduit.Value.Inutilisable)
                    {
                        listeProduitId.Add(resProduit.Value.Id);
                    }
                }
            }

            if (bResult.IsSuccess)
            {
                bResult.Value = listeProduitId;
            }

            return bResult;
        }

        /// <summary>
        /// Retourne l'accessibilité des champs gérant les produits en fonction du contexte de modification.
        /// </summary>
        /// <param name="depotId">Id du depot.</param>
        /// <param name="estEnModification">Si le formulaire a en modification ou pas.</param>
        /// <returns>Le mode d'accessibilité du controle grille produit.</returns>
        public static RightType DonnerAccessibiliteProduit(Guid depotId, bool estEnModification)
        {
            // The product becomes read-only once a depot is chosen, except in modification mode.
            if (!GuidHelper.IsNullOrEmpty(depotId) && !estEnModification)
            {
                return RightType.ReadOnly;
            }

            return RightType.FullAccess;
        }

        /// <summary>
        /// Retourne l'accessibilité des champs gérant les depots en fonction du contexte de modification.
        /// </summary>
        /// <param name="estEnModification">Si le controle est en modification ou pas.</param>
        /// <returns>Le mode d'accessibilité du controle grille depot.</returns>
        public static RightType DonnerAccessibiliteDepot(bool estEnModification)
        {
            if (!estEnModification)
            {
                return RightType.ReadOnly;
            }

            return RightType.FullAccess;
        }

        /// <summary>
        /// Controle L'unicite de la liste d'inventaire detail
        /// </summary>
        /// <param name="listeInventaireDetail">liste de ligne.</param>
        /// <param name="inventaire">Le liste des lignes d'inventaires.</param>
        /// <param name="fournisseurDonnees">balaye la liste des inventaire details.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult ControlerUniciteListeInventaireDetail(List<InventaireDetail> listeInventaireDetail, Inventaire inventaire, FournisseurInventaire fournisseurDonnees)
        {
            Requires.NotNull(listeInventaireDetail, "listeInventaireDetail");
            Requires.NotNull(inventaire, "inventaire");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            BusinessResult br = new BusinessResult();
            // An empty reference list skips the control, so no error is raised even if the
            // inventory has details.
            if (listeInventaireDetail.Count > 0)
            {
                Dictionary<Guid, List<InventaireDetail>> dicoLignesExistant = AlimenterDicoInvDetailParProduitId(listeInventaireDetail);

                for (int i = 0; i < inventaire.Details.Count; i++)
                {
                    // The lambda captures the loop variable i. Merge must evaluate it at once,
                    // because its value changes at every turn of the loop.
                    br.Merge<InventaireDetail>(() => inventaire.Details[i], ControlerUniciteInventaireDetail(dicoLignesExistant, inventaire.Details[i], fournisseurDonnees));
                }
            }

            return br;
        }

        /// <summary>
        /// Controle L'unicite d'un inventaire detail
        /// </summary>
        /// <param name="dicoLigneExistParProduitId">liste de ligne.</param>
        /// <param name="ligne">ligne.</param>
        /// <param name="fournisseurDonnees">fournisseurDonnees.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult ControlerUniciteInventaireDetail(Dictionary<Guid, List<InventaireDetail>> dicoLigneExistParProduitId, InventaireDetail ligne, FournisseurInventaire fournisseurDonnees)
        {
            Requires.NotNull(dicoLigneExistParProduitId, "dicoLigneExistParProduitId");
            Requires.NotNull(ligne, "ligne");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            BusinessResult br = new BusinessResult();

            // Lines that are not taken into account never raise a duplicate error.
            if (ligne.EstPriseEnCompte)
            {
                List<InventaireDetail> lignesExistant = null;
                dicoLigneExistParProduitId.TryGetValue(ligne.ProduitId, out lignesExistant);
                if (lignesExistant != null)
                {
                    bool estMultiDegreAutorise = false;

                    Conditionnement conditionnement = fournisseurDonnees.CondiUtilise(ligne.CondiProduitId);
                    if (conditionnement != null)
                    {
                        ComptaMat.Parametre.VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(ligne.ProduitId);
                        if (vinAlc != null)
                        {
                            // Several degrees are allowed for one key only when the stock setting
                            // AutoStockVinCondiCuvee is set, the packaging is "logé", and the
                            // family is subject to pure alcohol.
                            estMultiDegreAutorise = fournisseurDonnees.ParamStock.AutoStockVinCondiCuvee && conditionnement.Loge && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal);
                        }
                    }

                    // The expression estMultiDegreAutorise && estMultiDegreAutorise reduces to a
                    // single test. When multi-degree is allowed, two lines that differ only in
                    // degree are not duplicates. Otherwise the degree is ignored in the
                    // comparison.
                    if (lignesExistant.Where(ligneExist => GuidHelper.IsEqual(ligne.LotId, ligneExist.LotId) && GuidHelper.IsEqual(ligne.DepotId, ligneExist.DepotId) && GuidHelper.IsEqual(ligne.CondiProduitId, ligneExist.CondiProduitId) && GuidHelper.IsEqual(ligne.CuveeId, ligneExist.CuveeId) && GuidHelper.IsEqual(ligne.MillesimeId, ligneExist.MillesimeId) && Object.Equals(ligne.DetentionDroitId, ligneExist.DetentionDroitId) && Object.Equals(ligne.EtatFiscalLogeId, ligneExist.EtatFiscalLogeId) && GuidHelper.IsEqual(ligne.SocieteId, ligneExist.SocieteId) && GuidHelper.IsEqual(ligne.EmplacementId, ligneExist.EmplacementId) && ((estMultiDegreAutorise && estMultiDegreAutorise) ? ligne.DegreInventaire == ligneExist.DegreInventaire : true)).FirstOrDefault<InventaireDetail>() != null)
                    {
                        br.AddError<double>(() => ligne.QtInventaire, BusinessErrorKindsGestionCom.Inventaire.LigneDejaExistante, BusinessErrorResGestionCom.Inventaire.LigneDejaExistante);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Alimenter le dico d'inventaire detail regroupée suivant leurs produits Id.
        /// </summary>
        /// <param name="listeInventaireDetail">liste d'inventaire detail.</param>
        /// <returns>Le dico remplie par produit Id.</returns>
        public static Dictionary<Guid, List<InventaireDetail>> AlimenterDicoInvDetailParProduitId(List<InventaireDetail> listeInventaireDetail)
        {
            Requires.NotNull(listeInventaireDetail, "listeInventaireDetail");
            Dictionary<Guid, List<InventaireDetail>> dicoLignesExistant = new Dictionary<Guid, List<InventaireDetail>>();
            List<InventaireDetail> listeDetailExistant;

            foreach (InventaireDetail ligneExistante in listeInventaireDetail)
            {
                // Lines without a product are left out of the dictionary, so the uniqueness check
                // never compares them.
                if (!GuidHelper.IsNullOrEmpty(ligneExistante.ProduitId))
                {
                    if (!dicoLignesExistant.TryGetValue(ligneExistante.ProduitId, out listeDetailExistant))
                    {
                        listeDetailExistant = new List<InventaireDetail>();
                        listeDetailExistant.Add(ligneExistante);

                        dicoLignesExistant.Add(ligneExistante.ProduitId, listeDetailExistant);
                    }
                    else
                    {
                        listeDetailExistant.Add(ligneExistante);
                    }
                }
            }

            return dicoLignesExistant;
        }

        /// <summary>
        /// Déterminer si le type du commercialisation est compatible avec la famille.
        /// </summary>
        /// <param name="estProduitContexteRCAChampagne">Indique si le produit est en contexte RCA champagne.</param>
        /// <param name="typeCommercialisation">Le type du commercialisation.</param>
        /// <returns>True si le type de commercialisation est compatible.</returns>
        public static bool EstTypeCommercialisationCompatible(bool estProduitContexteRCAChampagne, StockCst.TypeCommercialisation typeCommercialisation)
        {
            // In the RCA champagne context, the lot must not be marketable. Outside it, the lot
            // must be marketable.
            return (estProduitContexteRCAChampagne && typeCommercialisation != StockCst.TypeCommercialisation.Commercialisable) || (!estProduitContexteRCAChampagne && typeCommercialisation == StockCst.TypeCommercialisation.Commercialisable);
        }

        /// <summary>
        /// Controle type du commercialisation est compatible avec la famille.
        /// </summary>
        /// <param name="inventaireDetail">Le detail d'inventaire.</param>
        /// <param name="estTypeCommercialisationCompatible">Indique si le type du commercialisation est compatible.</param>
        /// <param name="typeCommercialisation">Le type du commercialisation.</param>
        /// <returns>Le résultat métier.</returns>
        public static BusinessResult ControlerInventaireDetailCompatibiliteLotTypeCommercialisation(InventaireDetail inventaireDetail, bool estTypeCommercialisationCompatible, StockCst.TypeCommercialisation typeCommercialisation)
        {
            BusinessResult br = new BusinessResult();

            if (!estTypeCommercialisationCompatible)
            {
                br.AddWarning(() => inventaireDetail.LotId, BusinessErrorKindsGestionCom.MvtStockDetail.VinAlcLogeTypeCommercialisableInterdit, BusinessErrorResGestionCom.Inventaire.AjoutLigneTypeCommercialisationFmt, EnumHelper.GetResourceString(typeCommercialisation));
            }

            return br;
        }

        /// <summary>
        /// Détermine si l'inventaire est modifiable.
        /// </summary>
        /// <param name="inventaire">Inventaire.</param>
        /// <param name="chargerParamStock">Fonction de chargement du paramètre stock.</param>
        /// <returns>Code erreur éventuel.</returns>
        public static BusinessResult EstInventaireModifiable(Inventaire inventaire, Func<BusinessResult, ParamStock> chargerParamStock)
        {
            Requires.NotNull(inventaire, nameof(inventaire));

            BusinessResult br = new BusinessResult();
            if (inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Vinicole)
            {
                // The loader receives br so it can add its own errors. The returned setting must
                // not be null, because it is read right away.
                ParamStock paramStock = chargerParamStock(br);
                if (paramStock.StockPhyBtParFisca != inventaire.EstStockParEtatFiscal)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.StockParEtatFiscalDifferent, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Inventaire.StockParEtatFiscalDifferent);
                }
            }

            return br;
        }

        /// <summary>
        /// Donner les dépôts par défaut d'une société.
        /// </summary>
        /// <param name="entrepriseFacturanteId">L'identifiant entreprise facturante.</param>
        /// <param name="listeDepot">La liste des identifiants des depots en entrée.</param>
        /// <param name="typeInventaire">Type d'inventaire.</param>
        /// <param name="entrepotFiscalDefautId">Entrepôt fiscal par défaut.</param>
        /// <returns>Liste des dépôts par défaut.</returns>
        public static List<Guid> DonnerDepotsParDefautSociete(Guid entrepriseFacturanteId, IEnumerable<DepotSociete> listeDepot, StockCst.TypeInventaireEnum typeInventaire, Guid? entrepotFiscalDefautId)
        {
            Requires.NotNull(listeDepot, nameof(listeDepot));

            List<Guid> lstDepots = new List<Guid>();

            switch (typeInventaire)
            {
                case StockCst.TypeInventaireEnum.Regulier:
                    // Sélectionner le dépôt ayant pour Id celui de la société si ce dernier existe
                    DepotSociete depotSociete = listeDepot.FirstOrDefault(x => GuidHelper.IsEqual(x.DepotId, entrepriseFacturanteId));
                    if (depotSociete != null)
                    {
                        lstDepots.Add(depotSociete.DepotId);
                    }
                    else
                    {
                        // Sélectionner le premier dépôt de la société
                        depotSociete = listeDepot.FirstOrDefault(x => GuidHelper.IsEqual(x.SocieteId, entrepriseFacturanteId));
                        if (depotSociete != null)
                        {
                            lstDepots.Add(depotSociete.DepotId);
                        }
                    }

                    break;
                case StockCst.TypeInventaireEnum.Physique:
                case StockCst.TypeInventaireEnum.Exceptionnel:
                case StockCst.TypeInventaireEnum.Estimation:
                    // For other fiscal types, all company depots of the default fiscal warehouse
                    // are chosen. If there are none, all depots of the company's first fiscal
                    // warehouse are chosen. ControleCompteurVolumetrique, like any case not
                    // listed, returns an empty list.
                    if (entrepotFiscalDefautId != null)
                    {
                        lstDepots.AddRange(listeDepot.Where(x => GuidHelper.IsEqual(x.EntrFiscId, entrepotFiscalDefautId.Value) && GuidHelper.IsEqual(x.SocieteId, entrepriseFacturanteId)).Select(x => x.DepotId));
                    }

                    if (!lstDepots.Any())
                    {
                        IEnumerable<Guid> listeEntrepotId = listeDepot.Where(x => GuidHelper.IsEqual(x.SocieteId, entrepriseFacturanteId) && x.EntrFiscId != null).Select(x => x.EntrFiscId.Value);
                        if (listeEntrepotId.Any())
                        {
                            lstDepots.AddRange(listeDepot.Where(x => GuidHelper.IsEqual(x.EntrFiscId, listeEntrepotId.First()) && GuidHelper.IsEqual(x.SocieteId, entrepriseFacturanteId)).Select(x => x.DepotId));
                        }
                    }

                    break;
            }

            return lstDepots;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat peut être proposée dans l'inventaire.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="typeInventaire">Le type d'inventaire.</param>
        /// <param name="options">Les options de calcul.</param>
        /// <param name="fournisseur">Le fournisseur de données.</param>
        /// <returns>Trie si la ligne peut être pré-proprosé.</returns>
        public static bool EstLigneInventaireAProposer(CalculStockResultat resultat, StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, FournisseurPropositionInventaire fournisseur)
        {
            Requires.NotNull(resultat, "resultat");
            Requires.NotNull(options, "options");
            Requires.NotNull(fournisseur, "fournisseur");

            // The checks run in sequence and the first that matches rejects the line. The
            // duplicate check against existing details comes last, so the other rules decide
            // before it.
            if (EstVinAlcFinProduction(resultat, fournisseur))
            {
                return false;
            }

            if (EstLigneProduitNonGereEnStock(resultat, fournisseur.ListeProduitIdNonGereEnStock))
            {
                return false;
            }

            ComptaMat.Parametre.VinAlc vinAlc = fournisseur.VinAlcUtilise(resultat.VinAlcId);
            if (vinAlc != null)
            {
                // A family that only takes duty-paid products gives no proposal for a
                // duty-suspended line without stock. The comparison ignores case.
                if (vinAlc.UniquementAcquittes && string.Equals(resultat.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) && resultat.QtStockFin.IsDoubleNull() && resultat.VolStockFinComptaMat.IsDecimalNullOrEmpty())
                {
                    return false;
                }
            }

            // Exceptional and volumetric-meter inventories keep bulk lines at zero. Every other
            // type drops them.
            if (typeInventaire != StockCst.TypeInventaireEnum.Exceptionnel && typeInventaire != StockCst.TypeInventaireEnum.ControleCompteurVolumetrique && EstLigneAZeroVrac(resultat, fournisseur))
            {
                return false;
            }

            if (typeInventaire == StockCst.TypeInventaireEnum.Physique || typeInventaire == StockCst.TypeInventaireEnum.Exceptionnel || typeInventaire == StockCst.TypeInventaireEnum.Estimation || typeInventaire == StockCst.TypeInventaireEnum.ControleCompteurVolumetrique)
            {
                if (EstLigneAZero(resultat, fournisseur))
                {
                    return false;
                }

                // With no product filter, a line with Visibilite equal to 1 and no quantity,
                // volume or pure-alcohol volume is dropped. When products are filtered, these
                // lines stay.
                if (options.Filtres.Produits.Count == 0 && resultat.Visibilite == 1 && resultat.QtStockFin.IsDoubleNull() && resultat.VolStockFinComptaMat.IsDecimalNullOrEmpty() && resultat.VolAlcPurStockFinComptaMat.IsDecimalNullOrEmpty())
                {
                    return false;
                }
            }

            if (EstLigneLotAZero(resultat, fournisseur.DicoLot, fournisseur.DicoResultatParProduit))
            {
                return false;
            }

            if (EstLigneDejaExistante(resultat, fournisseur.ListeDetailExistant))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat est une ligne sans stock produit vrac.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="fournisseur">Le fournisseur de données.</param>
        /// <returns>Ligne à zéro.</returns>
        private static bool EstLigneAZeroVrac(CalculStockResultat resultat, FournisseurPropositionInventaire fournisseur)
        {
            Requires.NotNull(resultat, "resultat");
            Requires.NotNull(fournisseur, "fournisseur");
            Conditionnement conditionnement = null;
            if (!GuidHelper.IsNullOrEmpty(resultat.CondiId))
            {
                conditionnement = fournisseur.CondiUtilise(resultat.CondiId);
            }

            if (!GuidHelper.IsNullOrEmpty(resultat.MillesimeId))
            {
                // A vintage line with no stock is treated as bulk at zero when its packaging is
                // not "logé", or when the stock settings manage tire-bouché by family.
                if ((conditionnement != null && !conditionnement.Loge) || (fournisseur.ParamStock != null && ParamStockRules.EstGestionTireBoucheSurFamille(fournisseur.ParamStock)))
                {
                    if (resultat.QtStockFin.IsDoubleNull() && resultat.VolStockFinComptaMat.IsDecimalNullOrEmpty())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat est une ligne d'un VinAlc en fin de production.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="fournisseur">Le fournisseur de données.</param>
        /// <returns>Ligne VinALc fin production.</returns>
        public static bool EstVinAlcFinProduction(CalculStockResultat resultat, FournisseurPropositionInventaire fournisseur)
        {
            Requires.NotNull(resultat, "resultat");
            Requires.NotNull(fournisseur, "fournisseur");

            // La quantité en stock est à zéro
            if (resultat.QtStockFin == 0)
            {
                // Le volume en stock est à zéro
                if ((GuidHelper.IsNullOrEmpty(resultat.VinAlcId) && resultat.VolStockFin == decimal.Zero) || (!GuidHelper.IsNullOrEmpty(resultat.VinAlcId) && resultat.VolStockFinComptaMat.HasValue && resultat.VolStockFinComptaMat.Value == decimal.Zero))
                {
                    // Le produit à inventaire est un VinAlc
                    ComptaMat.Parametre.VinAlc vinAlc = fournisseur.VinAlcUtilise(resultat.VinAlcId);
                    DateTime? dtFinProduction;
                    if (vinAlc != null && fournisseur.DicoDepotDtFinProduction.TryGetValue(resultat.DepotId, out dtFinProduction) && dtFinProduction.HasValue && fournisseur.ListeDepotSociete.Any(ds => GuidHelper.IsEqual(ds.DepotId, resultat.DepotId)))
                    {
                        // EntrFiscId.Value throws if the depot-company row has no fiscal
                        // warehouse. The Any check above only guarantees that a row exists.
                        Guid entrFiscId = fournisseur.ListeDepotSociete.Find(ds => GuidHelper.IsEqual(ds.DepotId, resultat.DepotId)).EntrFiscId.Value;
                        VinAlcEntrFisc vinAlcEntrepotFiscal = vinAlc.ListeVinAlcEntrFisc.Find(ve => GuidHelper.IsEqual(ve.EntrFiscId, entrFiscId));
                        if (vinAlcEntrepotFiscal != null)
                        {
                            if (vinAlcEntrepotFiscal.DtFinProduction.HasValue)
                            {
                                // The product is hidden when its end-of-production date for this
                                // fiscal warehouse is on or before the depot's date. With the
                                // depot date at 31/08 and the product's at 30/06, the comparison
                                // gives a negative result, so the line is not proposed.
                                if (vinAlcEntrepotFiscal.DtFinProduction.Value.CompareTo(dtFinProduction) <= 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat concerne un produit non géré en stock aux dates de l'inventaire.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="listeProduitsIdNonGereEnStock">Liste des identifiants des produits non géré</param>
        /// <returns>True si la ligne est un produit non géré</returns>
        private static bool EstLigneProduitNonGereEnStock(CalculStockResultat resultat, List<Guid> listeProduitsIdNonGereEnStock)
        {
            return listeProduitsIdNonGereEnStock.Contains(resultat.ProduitId) && resultat.QtStockFin.IsDoubleNull() && resultat.VolStockFinComptaMat.IsDecimalNullOrEmpty();
        }

        /// <summary>
        /// Contrôle si la ligne de résultat est une ligne sans stock, mais pas forcément à ajouter à l'inventaire.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="fournisseur">Le fournisseur de données.</param>
        /// <returns>Ligne à zéro.</returns>
        private static bool EstLigneAZero(CalculStockResultat resultat, FournisseurPropositionInventaire fournisseur)
        {
            // On test d'abord le cas où la ligne est bien à zéro et qu'elle ne correspond pas à une ligne zéro obtenue en cascade par héritage des millésime,
            // cuvée ou lots.
            // Si le test donne false, on passe au test d'héritage. Le résultat du 2ème test s'il donne true dépendra de l'appel de la méthode.
            if ((resultat.GestionStockLot && resultat.LotId == null) || (resultat.EstMillesime && GuidHelper.IsNullOrEmpty(resultat.MillesimeId)))
            {
                // A line without lot or vintage where both quantity and volume are empty or zero
                // is treated as a zero line.
                if (resultat.QtStockFin.IsDoubleNull() && resultat.VolStockFinComptaMat.IsDecimalNullOrEmpty())
                {
                    return true;
                }

                // A line at zero quantity whose compta-mat volume equals that of another line with
                // the same product, packaging, fiscal state, duty status and company counts as a
                // zero line inherited by cascade, so it is not proposed. The depot is not part of
                // this match.
                if (resultat.QtStockFin.IsDoubleNull() && fournisseur.DicoResultatParProduit.TryGetValue(resultat.ProduitId, out List<CalculStockResultat> listeResultats) && listeResultats.Exists(ligne =>
                {
                    return (!ligne.Equals(resultat) && GuidHelper.IsEqual(ligne.ProduitId, resultat.ProduitId) &&
                        GuidHelper.IsEqual(ligne.CondiId, resultat.CondiId) && Object.Equals(ligne.EtatFiscalLogeId, resultat.EtatFiscalLogeId) &&
                        Object.Equals(ligne.DetentionDroitId, resultat.DetentionDroitId) &&
                        GuidHelper.IsEqual(ligne.SocieteId, resultat.SocieteId) && ligne.VolStockFinComptaMat == resultat.VolStockFinComptaMat);
                }))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat est une ligne Lot à zéro.
        /// Le but est de limiter le nombre de lignes au groupage commercial effectué dans les propositions, qui doit engendrer une ligne par lot de volume zéro.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="dicoLot">Le dictionnaire des lots classé par Id.</param>
        /// <param name="dicoResultatParProduit">LDictionnaire dont la clé est l'identifiant du produit et la valeur la liste des résultats.</param>
        /// <returns>Ligne lot à zéro.</returns>
        private static bool EstLigneLotAZero(CalculStockResultat resultat, Dictionary<Guid, Lot> dicoLot, Dictionary<Guid, List<CalculStockResultat>> dicoResultatParProduit)
        {
            // Only lines that carry a lot and have a zero final quantity are candidates for
            // removal.
            if (!GuidHelper.IsNullOrEmpty(resultat.LotId) && resultat.QtStockFin == 0)
            {
                // When the product does not manage stock by lot, a lot line with zero quantity is
                // never proposed.
                if (!resultat.GestionStockLot)
                {
                    return true;
                }
                else
                {
                    if (dicoResultatParProduit.TryGetValue(resultat.ProduitId, out List<CalculStockResultat> listeResultats))
                    {
                        IEnumerable<CalculStockResultat> lstLigneRestantes = listeResultats.Where(ligne =>
                           GuidHelper.IsEqual(ligne.DepotId, resultat.DepotId) &&
                           !ligne.Equals(resultat) && GuidHelper.IsEqual(ligne.CondiId, resultat.CondiId) && Object.Equals(ligne.EtatFiscalLogeId, resultat.EtatFiscalLogeId) &&
                           Object.Equals(ligne.DetentionDroitId, resultat.DetentionDroitId) && GuidHelper.IsEqual(ligne.MillesimeId, resultat.MillesimeId) &&
                           GuidHelper.IsEqual(ligne.CuveeId, resultat.CuveeId) && GuidHelper.IsEqual(ligne.EmplacementId, resultat.EmplacementId) &&
                           GuidHelper.IsEqual(ligne.SocieteId, resultat.SocieteId) && !GuidHelper.IsNullOrEmpty(ligne.LotId));
                        // A lot line at zero is dropped when a sibling line with the same product,
                        // depot, packaging, fiscal state, duty status, vintage, cuvée, location
                        // and company exists that has no lot, has positive stock, or has a lot
                        // created later. This keeps one zero-volume line per lot group, the most
                        // recent one. dicoLot must hold every lot id met here, or the indexer
                        // throws KeyNotFoundException.
                        if (lstLigneRestantes.IsNotNullOrEmpty() && lstLigneRestantes.FirstOrDefault(x => GuidHelper.IsNullOrEmpty(x.LotId) || x.QtStockFin > 0 || DateTime.Compare(dicoLot[x.LotId.Value].DateCreation, dicoLot[resultat.LotId.Value].DateCreation) > 0) != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Contrôle si la ligne de résultat est une ligne déjà existante dans le détail de l'inventaire.
        /// </summary>
        /// <param name="resultat">La ligne résultat à contrôler.</param>
        /// <param name="ligneExistantes">Les lignes dans le détail de l'inventaire.</param>
        /// <returns>Ligne déjà existante.</returns>
        private static bool EstLigneDejaExistante(CalculStockResultat resultat, List<InventaireDetail> ligneExistantes)
        {
            return ligneExistantes.Exists(ligne => GuidHelper.IsEqual(ligne.ProduitId, resultat.ProduitId) && GuidHelper.IsEqual(ligne.DepotId, resultat.DepotId) &&
                GuidHelper.IsEqual(ligne.SocieteId, resultat.SocieteId) && Object.Equals(ligne.DetentionDroitId, resultat.DetentionDroitId) && GuidHelper.IsEqual(ligne.CondiProduitId, resultat.CondiId) &&
                GuidHelper.IsEqual(ligne.CuveeId, resultat.CuveeId) && GuidHelper.IsEqual(ligne.EmplacementId, resultat.EmplacementId) && GuidHelper.IsEqual(ligne.LotId, resultat.LotId) &&
                GuidHelper.IsEqual(ligne.MillesimeId, resultat.MillesimeId) && Object.Equals(ligne.EtatFiscalLogeId, resultat.EtatFiscalLogeId));
        }

        /// <summary>
        /// Modifier etat fiscal loge du résutltat.
        /// </summary>
        /// <param name="resultat">Résultat.</param>
        /// <param name="dicoEntrFiscParDepot">Entrepôts fiscaux par dépôt.</param>
        /// <param name="fournisseur">Donneur de données métier.</param>
        public static void ModifierEtatFiscalLoge(CalculStockResultat resultat, Dictionary<Guid, EntrFisc> dicoEntrFiscParDepot, FournisseurPropositionInventaire fournisseur)
        {
            Requires.NotNull(resultat, nameof(resultat));
            Requires.NotNull(dicoEntrFiscParDepot, nameof(dicoEntrFiscParDepot));
            Requires.NotNull(fournisseur, nameof(fournisseur));

            // A depot with no fiscal warehouse in the dictionary leaves the fiscal state
            // unchanged.
            if (dicoEntrFiscParDepot.ContainsKey(resultat.DepotId))
            {
                EntrFisc entrFisc = dicoEntrFiscParDepot[resultat.DepotId];
                ComptaMat.Parametre.VinAlc vinAlc = fournisseur.VinAlcUtilise(resultat.VinAlcId);
                // Le paramètre RC vérificateur impose d'avoir toujours un état fiscal aux produits acquittés, soit 'Sous CRD' soit 'ACNT'
                // --> modification de l'état fiscal de la ligne.
                if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.RecoltantCoAppelant && string.Equals(resultat.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    if (resultat.VinAlcId.HasValue && resultat.CondiLoge && vinAlc != null)
                    {
                        if (!VinAlcRules.EstConcerneParAlcoolPur(resultat.TypeVinAlcId.Value, resultat.QualiteAlcId, vinAlc.DematLibelleFiscal))
                        {
                            resultat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                        }
                    }
                }

                // This step runs after the previous one, so it can undo its "Sous CRD" when the
                // packaging is not "logé" or the family has no CRD capsule.
                if (string.Equals(resultat.EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    if (resultat.VinAlcId.HasValue)
                    {
                        if (!resultat.CondiLoge || (vinAlc != null && vinAlc.EstSansCapsuleCRD))
                        {
                            resultat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        }
                    }
                }

                // This rule runs last and takes precedence: for a family that only takes duty-paid
                // products, every duty-paid line ends up as "Sous CRD", whatever its packaging.
                if (vinAlc != null && vinAlc.UniquementAcquittes && string.Equals(resultat.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    resultat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
            }
        }

        /// <summary>
        /// Alimenter le dico de resultat regroupé suivant les produitsId.
        /// </summary>
        /// <param name="listeResultat">Liste des résultats à controller.</param>
        /// <param name="dicoResultatParProduit">Le dico rempli par la liste des resultats pour chaque produit Id.</param>
        public static void AlimenterDicoResultatParProduitId(List<CalculStockResultat> listeResultat, Dictionary<Guid, List<CalculStockResultat>> dicoResultatParProduit)
        {
            Requires.NotNull(listeResultat, nameof(listeResultat));
            Requires.NotNull(dicoResultatParProduit, nameof(dicoResultatParProduit));
            List<CalculStockResultat> listeDetailExistant;
            foreach (CalculStockResultat ligneExistante in listeResultat)
            {
                if (!GuidHelper.IsNullOrEmpty(ligneExistante.ProduitId))
                {
                    if (!dicoResultatParProduit.TryGetValue(ligneExistante.ProduitId, out listeDetailExistant))
                    {
                        listeDetailExistant = new List<CalculStockResultat>();
                        listeDetailExistant.Add(ligneExistante);

                        dicoResultatParProduit.Add(ligneExistante.ProduitId, listeDetailExistant);
                    }
                    else
                    {
                        listeDetailExistant.Add(ligneExistante);
                    }
                }
            }
        }

        /// <summary>
        /// Trier Liste Detail Par Depot.
        /// </summary>
        /// <param name="dicoInventaireDetailParDepot">Dictionnaire des détails d'inventaire correspondant aux critères de proposition triés et regroupés par dépôt.</param>
        /// <param name="listeDepot">La liste des depôt complet.</param>
        /// <param name="societeId">L'identifiant société.</param>
        /// <returns>La liste proposée des inventaires details.</returns>
        public static List<InventaireDetail> TrierListeDetailParDepot(Dictionary<Guid, List<InventaireDetail>> dicoInventaireDetailParDepot, List<Depot> listeDepot, Guid societeId)
        {
            Requires.NotNull(dicoInventaireDetailParDepot, nameof(dicoInventaireDetailParDepot));
            Requires.NotNull(listeDepot, nameof(listeDepot));
            List<InventaireDetail> listeInventaireDetail = new List<InventaireDetail>();
            Guid? depotSocieteId = null;
            // Récupérer le dépôt système pour lequel les lignes seront insérées en dernier.
            if (!GuidHelper.IsNullOrEmpty(dicoInventaireDetailParDepot.Keys.FirstOrDefault<Guid>(d => d.Equals(societeId))))
            {
                depotSocieteId = societeId;
            }

            // The other depots are sorted by descending code. Depots missing from the dictionary
            // add nothing.
            listeDepot = listeDepot.OrderByDescending(d => d.Code).ToList<Depot>();

            if (listeDepot != null)
            {
                foreach (Depot depot in listeDepot)
                {
                    // itération sauf sur le depot social.
                    if (depotSocieteId != null && depot.Id.Equals(depotSocieteId))
                    {
                        continue;
                    }

                    if (dicoInventaireDetailParDepot.TryGetValue(depot.Id, out List<InventaireDetail> lignesInventaire))
                    {
                        listeInventaireDetail.AddRange(lignesInventaire);
                    }
                }
            }

            if (depotSocieteId != null && dicoInventaireDetailParDepot.TryGetValue(depotSocieteId.Value, out List<InventaireDetail> lignesInventaireSociete))
            {
                listeInventaireDetail.AddRange(lignesInventaireSociete);
            }

            return listeInventaireDetail;
        }

        /// <summary>
        /// Modifie la ligne en conditionnement loge si cela est nécessaire pour correspondance avec le CA4.
        /// </summary>
        /// <param name="resultat">Le résultat de recherche.</param>
        /// <param name="famArt">La Famille d'article par lequel est liée le produit.</param>
        /// <param name="dicoConditionnement">Le dictionnaire des conditionnements utilisé par les produits avec la clé.</param>
        /// <param name="renvoyerConditionnementSelonCritere">Le délégué vers le fournisseur de données.</param>
        /// <returns>Le Business Result.</returns>
        public static BusinessResult ModifierConditionnementEtGestStockLotSiNecessaire(CalculStockResultat resultat, FamArt famArt, Dictionary<Guid, Conditionnement> dicoConditionnement, Func<Guid, Guid, Guid, string, string, decimal, bool, BusinessResult<Guid?>> renvoyerConditionnementSelonCritere)
        {
            BusinessResult br = new BusinessResult();
            Requires.NotNull(resultat, "resultat");
            Requires.NotNull(dicoConditionnement, "dicoConditionnement");

            if (famArt != null && string.Equals(ParametreCst.TypeProduit.ProduitVinAlcVrac, resultat.TypeProduitId, StringComparison.OrdinalIgnoreCase) && resultat.CondiLoge)
            {
                // Centilisation.Value throws when it is null. This applies only to "logé" bulk
                // lines that have a family.
                BusinessResult<Guid?> res = renvoyerConditionnementSelonCritere(resultat.SocieteId, resultat.DepotId, resultat.ProduitId, resultat.DetentionDroitId, resultat.EtatFiscalLogeId, resultat.Centilisation.Value, resultat.CondiLoge);
                br.Merge(res);
                if (!br.IsSuccess)
                {
                    return br;
                }

                if (GuidHelper.IsNullOrEmpty(res.Value))
                {
                    // When the provider finds no packaging, the first known one with the same
                    // volume and the "logé" flag is used. With several matches, the first one in
                    // the dictionary is picked.
                    Conditionnement condi = dicoConditionnement.Values.FirstOrDefault(c => c.Volume == resultat.Centilisation && c.Loge == resultat.CondiLoge);
                    if (condi != null)
                    {
                        res.Value = condi.Id;
                    }
                }

                if (!GuidHelper.IsNullOrEmpty(res.Value))
                {
                    resultat.CondiId = res.Value;
                    resultat.UniteStockId = StockCst.UniteStockCode.Quantite;
                    // A packaging change switches the line to quantity units. It only turns lot
                    // management on, and never turns it off.
                    if (resultat.CondiLoge && famArt.LotObligatoireTireBouche)
                    {
                        resultat.GestionStockLot = true;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Controler la date d'inventaire en fonction du type d'inventaire.
        /// Non autorisé pour les inventaires réguliers et estimations (lot, type de stock).
        /// </summary>
        /// <param name="typeInventaire">Type d'inventaire.</param>
        /// <param name="typeArticle">Type d'article.</param>
        /// <param name="dernierJourCampagne">Information de date d'inventaire.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult ControlerAutorisationDateInventaireSelonType(StockCst.TypeInventaireEnum typeInventaire, StockCst.StockTypeArticleEnum typeArticle, bool dernierJourCampagne)
        {
            BusinessResult br = new BusinessResult();
            if (typeArticle != StockCst.StockTypeArticleEnum.Vinicole)
            {
                return br;
            }

            // The last day of the campaign is only rejected for wine articles, and only for
            // regular, exceptional and estimate inventories.
            if (!dernierJourCampagne)
            {
                return br;
            }

            switch (typeInventaire)
            {
                case StockCst.TypeInventaireEnum.Regulier:
                case StockCst.TypeInventaireEnum.Exceptionnel:
                case StockCst.TypeInventaireEnum.Estimation:
                    br.AddError(BusinessErrorKindsGestionCom.Inventaire.DernierJourCampagneInventaireRegulier, BusinessErrorResGestionCom.Inventaire.DernierJourCampagneInventaireRegulier);
                    break;
                default:
                    break;
            }

            return br;
        }

        /// <summary>
        /// Complèter le MvtComptaMat en lien avec l'inventaire si le produit concerne la cuverie.
        /// </summary>
        /// <param name="mvtComptaMat">Le mouvement compta mat.</param>
        /// <param name="ligne">La ligne de détail à analyser.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        public static void CompleterMvtComptaMatProduitOeno(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, FournisseurInventaire fournisseurDonnees)
        {
            Requires.NotNull(mvtComptaMat, nameof(mvtComptaMat));
            Requires.NotNull(ligne, nameof(ligne));
            Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));
            // The volume of the original line is set to zero before any cloning, so the clones
            // inherit a zero volume too.
            ligne.Volume = decimal.Zero;
            Cuverie.Parametres.PdtOeno pdtOeno = fournisseurDonnees.ProduitOenologique(ligne.ProduitId.Value);
            // The line only gets a vat detail, and possibly clones, when the oenological product
            // has a treatment type.
            if (pdtOeno != null && !string.IsNullOrEmpty(pdtOeno.TypeTraitementPdtOenoId))
            {
                ligne.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie();
                ligne.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = ligne.Id;
                ligne.MvtComptaMatDetailCuverie.PdtOenoId = pdtOeno.Id;
                ligne.MvtComptaMatDetailCuverie.QteOpOeno = ligne.Quantite;
                if (PdtOenoRules.EstTypeTraitementAlimenteRegistreCharbon(pdtOeno))
                {
                    // Each register, charcoal and acidity, gets its own deep copy with a new id.
                    // The cloned vat detail keeps the original line's id in MvtComptaMatDetailId.
                    MvtComptaMatDetail ligneClone = Data.CloneableManager.DeepCopy<MvtComptaMatDetail>(ligne);
                    ligneClone.Id = Guid.NewGuid();
                    ligneClone.RegistreId = Data.EnumHelper.GetDataValue(Entrep.ParametreCst.Registre.Charbon);
                    mvtComptaMat.Details.Add(ligneClone);
                }

                if (PdtOenoRules.EstTypeTraitementAlimenteRegistreAcidite(pdtOeno))
                {
                    MvtComptaMatDetail ligneClone = Data.CloneableManager.DeepCopy<MvtComptaMatDetail>(ligne);
                    ligneClone.Id = Guid.NewGuid();
                    ligneClone.RegistreId = Data.EnumHelper.GetDataValue(Entrep.ParametreCst.Registre.Acidite);
                    mvtComptaMat.Details.Add(ligneClone);
                }
            }
        }
        #endregion
    }
}
