using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.QualityControl;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.ImpressionStock;
using Lanlavik.GC.GestionCom.Tiers;
using static Lanlavik.GC.GestionCom.VisibiliteGestionCom;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    /// <summary>
    /// Générateur des données pour l'edition avancee stock (et edition detaillé de charroi)
    /// </summary>
    /// <created version="8.0">07/06/2013</created>
    public static partial class GenerateurImpressionStockAvance
    {
        #region methodes statiques publiques

        /// <summary>
        /// Charges the stock avance recoupement stock.
        /// </summary>
        /// <param name="parametres">The parametres.</param>
        /// <param name="module">The module.</param>
        /// <param name="br">The BusinessResult</param>
        /// <returns>Liste vide et erreur businessresult</returns>
        public static List<ImpressionStockIterationARTICLE> ChargerStockAvanceRecoupementStock(JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult brAppel;

            //Edition p/ stock avance
            List<ImpressionStockIterationARTICLE> LstDonneesAEditer = new List<ImpressionStockIterationARTICLE>();
            List<ImpressionStockAvanceColonneAEditer> listeColonne;
            List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer;
            List<ImpressionStockAvanceColonneARegrouper> listeColRegroupe;
            List<string> listeChampsATrier;
            ImpressionStockCritereFiltre critereFiltre;
            ImpressionStockOptions options;
            // The advanced selection is built before the characteristic labels are loaded and does
            // not depend on br. It is always passed as the per-category, per-age selection.
            Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> lstAvecSelectionEJSA = ImpressionStockRules.DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection.UnParCategorieParAge);
            CaracteristiquesLibellePdt lstLibCarac = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out brAppel);
            br.Merge(brAppel);
            // Each later step runs only while br is still a success. On the first failure the
            // method returns the empty list created above, and the errors are carried in br for
            // the caller.
            if (br.IsSuccess)
            {
                //Construction de l'edition d'impression stock onglet avance
                ConstruireEditionRecoupementStock(out listeColonne, lstLibCarac, out listeColRegroupe, out lstCompleteAEditer, out listeChampsATrier, out critereFiltre, out options, parametres, module, out brAppel);
                br.Merge(brAppel);
                if (br.IsSuccess)
                {
                    //Récupération des données pour l'impression
                    LstDonneesAEditer = Lanlavik.ServiceModel.ServiceProviderHelper<IStockService>.Instance.ChargerDonneesAImprimerPourEditionAvancee(listeColonne, listeColRegroupe, listeChampsATrier, critereFiltre, options, lstAvecSelectionEJSA, out brAppel);
                    br.Merge(brAppel);

                    // Edtion produits en stock seulement
                    if (br.IsSuccess)
                    {
                        // Items are dropped only when both the closing quantity and the closing
                        // volume are zero. An item with StockFin 0 and StockFinEnVol 1.5 is kept,
                        // and so is one with StockFin 12 and StockFinEnVol 0. This runs only after
                        // a successful service call, so a failed load is returned as it came back.
                        LstDonneesAEditer.RemoveAll(item => (item.StockFin == 0 && item.StockFinEnVol == 0));
                    }
                }
            }
            return LstDonneesAEditer;
        }
        
        #endregion

        #region Méthodes statiques privées
        /// <summary>
        /// Construction de l'edition mouvements de recoupement stock
        /// </summary>
        /// <param name="listeColonne">Colonnes paramétrées pour l'édition</param>
        /// <param name="lstLibCarac">Libellés des caractéristiques</param>
        /// <param name="listeColRegroupe">Alimente la liste avec les colonnes Cépages ou Critères de classement si différentes de Articles></param>
        /// <param name="lstCompleteAEditer">Liste complète des colonnes paramétrées pour l'édition</param>
        /// <param name="listeChampsATrier">liste des colonnes a trier</param>
        /// <param name="critereFiltre">Critère du filtre</param>
        /// <param name="option">Option de l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">BusinessResult</param>
        private static void ConstruireEditionRecoupementMvtStock(out List<ImpressionStockAvanceColonneAEditer> listeColonne, CaracteristiquesLibellePdt lstLibCarac,
            out List<ImpressionStockAvanceColonneARegrouper> listeColRegroupe, out List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, out List<string> listeChampsATrier, out ImpressionStockCritereFiltre critereFiltre, out ImpressionStockOptions option, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            // All out parameters are assigned first, so callers get non-null empty lists and a
            // default option object even when the filter step fails and nothing else is filled.
            br = new BusinessResult();
            listeColonne = new List<ImpressionStockAvanceColonneAEditer>();
            lstCompleteAEditer = new List<ImpressionStockAvanceChampAEditer>();
            option = new ImpressionStockOptions();
            listeColRegroupe = new List<ImpressionStockAvanceColonneARegrouper>();
            listeChampsATrier = new List<string>();
            BusinessResult brAppel;
            //Alimentation du critère de filtre
            AlimenterCritereFiltreRecoupementMvt(out critereFiltre, parametres, module, out brAppel);
            br.Merge(brAppel);
            // Options and columns are built only when the filter step succeeded. On failure,
            // option keeps its default values and the column lists stay empty.
            if (br.IsSuccess)
            {
                //Alimentation des options
                AlimenterOptionsRecoupementMvt(out option, parametres);

                //Alimentation des colonnes
                AlimenterColonnesAEditerRecoupementMvt(lstLibCarac, out listeColonne, out lstCompleteAEditer, parametres, module, out brAppel);
                br.Merge(brAppel);
            }
        }

        /// <summary>
        /// Construction de l'edition de recoupement stock
        /// </summary>
        /// <param name="listeColonne">Colonnes paramétrées pour l'édition</param>
        /// <param name="lstLibCarac">Libellés des caractéristiques</param>
        /// <param name="listeColRegroupe">Alimente la liste avec les colonnes Cépages ou Critères de classement si différentes de Articles></param>
        /// <param name="lstCompleteAEditer">Liste complète des colonnes paramétrées pour l'édition</param>
        /// <param name="listeChampsATrier">liste des colonnes a trier</param>
        /// <param name="critereFiltre">Critère du filtre</param>
        /// <param name="option">Option de l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">BusinessResult</param>
        private static void ConstruireEditionRecoupementStock(out List<ImpressionStockAvanceColonneAEditer> listeColonne, CaracteristiquesLibellePdt lstLibCarac,
            out List<ImpressionStockAvanceColonneARegrouper> listeColRegroupe, out List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, out List<string> listeChampsATrier, out ImpressionStockCritereFiltre critereFiltre, out ImpressionStockOptions option, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            // All out parameters are assigned before any call that can fail, so a failed filter
            // step still leaves empty, non-null lists and a default option object.
            // listeColRegroupe and listeChampsATrier stay empty in every path of this method.
            br = new BusinessResult();
            listeColonne = new List<ImpressionStockAvanceColonneAEditer>();
            lstCompleteAEditer = new List<ImpressionStockAvanceChampAEditer>();
            option = new ImpressionStockOptions();
            listeColRegroupe = new List<ImpressionStockAvanceColonneARegrouper>();
            listeChampsATrier = new List<string>();
            BusinessResult brAppel;
            //Alimentation du critère de filtre
            AlimenterCritereFiltreRecoupement(out critereFiltre, parametres, module, out brAppel);
            br.Merge(brAppel);
            if (br.IsSuccess)
            {
                // Alimentation des options
                AlimenterOptionsRecoupement(out option, parametres);

                // Alimentation des colonnes
                AlimenterColonnesAEditerRecoupement(lstLibCarac, out listeColonne, out lstCompleteAEditer, parametres, module, out brAppel);
                br.Merge(brAppel);
            }
        }

        /// <summary>
        /// Alimentation des colonnes parametrées pour l'édition
        /// </summary>
        /// <param name="lstLibCarac">Libellés des caractéristiques</param>
        /// <param name="lstColonnesAEditerInitiale">Colonnes paramétrées prises en compte pour l'édition en fonction du fichier de paramétrage choisi</param>
        /// <param name="lstCompleteAEditer">Liste complète des colonnes paramétrées pour l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">The businesresult.</param>
        private static void AlimenterColonnesAEditerRecoupementMvt(CaracteristiquesLibellePdt lstLibCarac, out List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditerInitiale, out List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            lstColonnesAEditerInitiale = new List<ImpressionStockAvanceColonneAEditer>();
            lstCompleteAEditer = new List<ImpressionStockAvanceChampAEditer>();
            BusinessResult brNotionCuvee;
            // The cuvée notion of the current dossier supplies the label used for the available
            // fields. A lookup failure stops the column building, and both lists stay empty.
            NotionCuvee notionCuvee = module.InstanceFor<NotionCuveeUIService>().ObtenirNotionCuvee(InfosDossierUIContext.DefaultContext.NotionCuvee, out brNotionCuvee);
            br.Merge(brNotionCuvee);
            if (br.IsSuccess)
            {
                //Alimentation avec tous les champs dispo pour évitrer de tout recoder dans un premier temps ...
                lstCompleteAEditer = ChargerChampsAEditer(lstLibCarac, notionCuvee != null ? notionCuvee.Libelle : "");

                // Product-type specific columns are added before the company, depot and common
                // columns, so their relative order in the lists follows this sequence.
                switch (parametres.TypeProduitRecherche)
                {
                    case StockCst.TypeProduitRecherche.ProduitsCourants:
                        //ajout certaines colonnes metier sur la fin, pour le cas si on re-ouvre un fichier d'impression d'une version antérieur. On retrouvera ainsi l'edition affichée des la cloture, comme avant
                        AjouterColonnesAEditerSaisieMetierPourMvtArticles(lstCompleteAEditer, lstColonnesAEditerInitiale);
                        break;
                    case StockCst.TypeProduitRecherche.Capsules:
                        //ajout certaines colonnes metier sur la fin, pour le cas si on re-ouvre un fichier d'impression d'une version antérieur. On retrouvera ainsi l'edition affichée des la cloture, comme avant
                        AjouterColonneAEditerSaisieMetier("CentilisationCapsuleMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("CouleurCapsuleMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("TypeCapsuleMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        break;
                    default: break;
                }
                // The company code column is added only for dossiers holding several companies.
                if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes)
                {
                    AjouterColonneAEditerSaisieMetier("SocieteCodeMvt", 70, lstCompleteAEditer, lstColonnesAEditerInitiale);
                }

                // The depot label column is added only when the depot concept is visible in this
                // dossier.
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot))
                {
                    AjouterColonneAEditerSaisieMetier("DepotLibMvt", 122, lstCompleteAEditer, lstColonnesAEditerInitiale);
                }

                // These columns are added for every product type, after the type-specific, company
                // and depot columns.
                AjouterColonneAEditerSaisieMetier("ArtCodeMvt", 100, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("ArtLibCourtMvt", 200, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("TotEntreesMvt", 0, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("TotSortiesMvt", 0, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("ArtCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("UniteStockLibMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("FamArtCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("DepotCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("UniteStockCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("CondiCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("ArtId", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("MvtComptaMatIdMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("MvtStockIdMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("DateMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("RefPieceMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("NatureCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("SensCodeMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("NatureMvtLibMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("RefPieceMvt", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
            }
        }

        /// <summary>
        /// Ajoutes the colonnes a editer saisie metier pour mvt articles.
        /// </summary>
        /// <param name="lstCompleteColonnesEditables">The LST complete colonnes editables.</param>
        /// <param name="lstColonnesAEditer">The LST colonnes a editer.</param>
        private static void AjouterColonnesAEditerSaisieMetierPourMvtArticles(List<ImpressionStockAvanceChampAEditer> lstCompleteColonnesEditables, List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer)
        {
            // Wine-specific movement columns are added for current products only: vintage, fiscal
            // state, excise, alcohol degree and bottle size.
            AjouterColonneAEditerSaisieMetier("Millesime", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("EtatFiscLibMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("DetDroitLibMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("DegreMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("DetDroitCodeMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("EtatFiscCodeMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("EtatFiscIdMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            AjouterColonneAEditerSaisieMetier("CentilisationMvt", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
            // The lot columns are added only for dossiers kept as a cellar register.
            if (InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave)
            {
                AjouterColonneAEditerSaisieMetier("LotTypeCommercialisationComptamatADate", 50, lstCompleteColonnesEditables, lstColonnesAEditer);
                AjouterColonneAEditerSaisieMetier("LotCodeMvt", 20, lstCompleteColonnesEditables, lstColonnesAEditer);
            }
        }

        /// <summary>
        /// Alimentation des colonnes parametrées pour l'édition pour l'état de recoupement stock
        /// </summary>
        /// <param name="lstLibCarac">Libellés des caractéristiques</param>
        /// <param name="lstColonnesAEditerInitiale">Colonnes paramétrées prises en compte pour l'édition en fonction du fichier de paramétrage choisi</param>
        /// <param name="lstCompleteAEditer">Liste complète des colonnes paramétrées pour l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">The businesresult.</param>
        private static void AlimenterColonnesAEditerRecoupement(CaracteristiquesLibellePdt lstLibCarac, out List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditerInitiale, out List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            lstColonnesAEditerInitiale = new List<ImpressionStockAvanceColonneAEditer>();
            lstCompleteAEditer = new List<ImpressionStockAvanceChampAEditer>();
            BusinessResult brAppel;
            // The cuvée notion lookup must succeed before any column is added. Otherwise both
            // lists are returned empty with the error in br.
            NotionCuvee notionCuvee = module.InstanceFor<NotionCuveeUIService>().ObtenirNotionCuvee(InfosDossierUIContext.DefaultContext.NotionCuvee, out brAppel);
            br.Merge(brAppel);
            if (br.IsSuccess)
            {
                //Alimentation avec tous les champs dispo pour évitrer de tout recoder dans un premier temps ...
                lstCompleteAEditer = ChargerChampsAEditer(lstLibCarac, notionCuvee != null ? notionCuvee.Libelle : "");

                switch (parametres.TypeProduitRecherche)
                {
                    case StockCst.TypeProduitRecherche.ProduitsCourants:
                        //ajout certaines colonnes metier sur la fin, pour le cas si on re-ouvre un fichier d'impression d'une version antérieur. On retrouvera ainsi l'edition affichée des la cloture, comme avant
                        AjouterColonneAEditerSaisieMetier("Millesime", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("DetDroitLib", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("Degre", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("DetDroitCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("Centilisation", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        // The lot marketing-type column depends on the dossier being a cellar
                        // register.
                        if (InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave)
                        {
                            AjouterColonneAEditerSaisieMetier("LotTypeCommercialisationComptamatADate", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        }
                        // edition des champs fiscaux en fonction du paramétrage
                        ParamStock paramStock = module.InstanceFor<ParamStockUIService>().DonnerElement(out brAppel);
                        br.Merge(brAppel);
                        // The fiscal state columns are added only when the parameters were loaded,
                        // are not null, and ask for physical stock split by fiscal state.
                        if (br.IsSuccess && paramStock != null && paramStock.StockPhyBtParFisca)
                        {
                            AjouterColonneAEditerSaisieMetier("EtatFiscLib", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                            AjouterColonneAEditerSaisieMetier("EtatFiscCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        }
                        break;
                    case StockCst.TypeProduitRecherche.Capsules:
                        //ajout certaines colonnes metier sur la fin, pour le cas si on re-ouvre un fichier d'impression d'une version antérieur. On retrouvera ainsi l'edition affichée des la cloture, comme avant
                        AjouterColonneAEditerSaisieMetier("CentilisationCapsule", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("CouleurCapsule", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        AjouterColonneAEditerSaisieMetier("TypeCapsule", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                        break;
                    default: break;
                }
                if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes)
                {
                    AjouterColonneAEditerSaisieMetier("SocieteCodeMvt", 70, lstCompleteAEditer, lstColonnesAEditerInitiale);
                }

                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot))
                {
                    AjouterColonneAEditerSaisieMetier("DepotLibMvt", 122, lstCompleteAEditer, lstColonnesAEditerInitiale);
                }

                // The columns common to all product types come last, after the optional company
                // and depot columns.
                AjouterColonneAEditerSaisieMetier("ArtCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("FamArtCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("DepotCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("UniteStockCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("CondiCode", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
                AjouterColonneAEditerSaisieMetier("ArtId", 50, lstCompleteAEditer, lstColonnesAEditerInitiale);
            }
        }

        /// <summary>
        /// Alimentation du critère de filtre pour l'état de recoupement stock
        /// </summary>
        /// <param name="critereFiltre">Critère du filtre</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">The businesresult.</param>
        private static void AlimenterCritereFiltreRecoupement(out ImpressionStockCritereFiltre critereFiltre, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            critereFiltre = new ImpressionStockCritereFiltre();
            // Date max du stock
            critereFiltre.DateFin = parametres.StockDtFin;
            BusinessResult brAppel;
            switch (parametres.TypeProduitRecherche)
            {
                case StockCst.TypeProduitRecherche.ProduitsCourants:
                    // Current products are searched among wine-type articles only. The other
                    // article types are switched off.
                    critereFiltre.TypeArtVA = true;
                    critereFiltre.TypeArtAutre = false;

                    // A null or empty family list leaves FamillesVA unset, so no family
                    // restriction is applied here. The same holds for the product list below.
                    if (parametres.ListeFamille != null && parametres.ListeFamille.Count > 0)
                    {
                        critereFiltre.FamillesVA = parametres.ListeFamille;
                    }

                    if (parametres.ListeProduit != null && parametres.ListeProduit.Count > 0)
                    {
                        critereFiltre.Produits = parametres.ListeProduit;
                    }
                    break;

                case StockCst.TypeProduitRecherche.Capsules:
                    critereFiltre.TypeArtVA = false;
                    critereFiltre.TypeArtAutre = true;

                    // A capsule list chosen by the user takes precedence. Otherwise every capsule
                    // of the capsule type is loaded.
                    if (parametres.ListeCapsule != null && parametres.ListeCapsule.Count > 0)
                    {
                        critereFiltre.Produits = parametres.ListeCapsule;
                    }
                    else
                    {
                        List<Capsule> liste = module.InstanceFor<CapsuleUIService>().DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.Capsules, out brAppel);
                        // The capsule lookup error is merged, but the method goes on to fill the
                        // remaining criteria and the depots.
                        br.Merge(brAppel);
                        if (liste != null && liste.Count > 0)
                        {
                            critereFiltre.Produits = new List<Guid>();
                            foreach (var item in liste)
                            {
                                critereFiltre.Produits.Add(item.Id);
                            }
                        }
                        else
                        {
                            //on génère une capsule aléatoire pour forcer à 0 la recherche
                            critereFiltre.Produits = new List<Guid>();
                            // A freshly generated Guid matches no stored capsule, so when the
                            // capsule type has no items the search is narrowed to a single unknown
                            // identifier and yields no rows. Leaving Produits unset would not
                            // narrow the search this way.
                            critereFiltre.Produits.Add(Guid.NewGuid());
                        }
                    }

                    break;
                // Packaging sets only the article type. No product list is given, so every
                // non-wine article is in scope for this filter.
                case StockCst.TypeProduitRecherche.Emballages:
                    critereFiltre.TypeArtVA = false;
                    critereFiltre.TypeArtAutre = true;
                    break;
                default: break;
            }

            // Items with a zero closing stock are excluded only for the zero-value search type.
            // Any other type keeps them.
            if (parametres.TypeRecherche == StockCst.TypeRechercheEcart.Valeur0)
            {
                critereFiltre.ExclureStockFinZero = StockCst.ImpressionStockExclusionStockFinZero.Oui;
            }
            else
            {
                critereFiltre.ExclureStockFinZero = StockCst.ImpressionStockExclusionStockFinZero.Non;
            }

            // Both entries and exits are always included, and families that are not visible are
            // shown so the report covers every registered item.
            critereFiltre.MvtEntrees = true;
            critereFiltre.MvtSorties = true;
            critereFiltre.VoirFamilleNonVisible = true;
            // Depots are always derived from the fiscal entity, even after a failed capsule
            // lookup. Their result is merged into the same br.
            critereFiltre.Depots = DonnerDepotsRecoupement(parametres.EntrFiscId, module, out brAppel);
            br.Merge(brAppel);
        }

        /// <summary>
        /// Alimentation du critère de filtre
        /// </summary>
        /// <param name="critereFiltre">Critère du filtre</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        /// <param name="module">Module UI</param>
        /// <param name="br">The businesresult.</param>
        private static void AlimenterCritereFiltreRecoupementMvt(out ImpressionStockCritereFiltre critereFiltre, JustifGcComptaMatParametresImpression parametres, IObjectProvider module, out BusinessResult br)
        {
            br = new BusinessResult();
            critereFiltre = new ImpressionStockCritereFiltre();
            // Mouvements de stock
            critereFiltre.DateDebut = parametres.MvtDtDebut;
            critereFiltre.DateFin = parametres.MvtDtFin;
            critereFiltre.BLAchat = true;
            critereFiltre.BLVente = true;
            critereFiltre.NatureMouvementStock = NatureMouvementStockEnum.Tous;
            critereFiltre.FactureAchat = true;
            critereFiltre.FactureVente = true;
            critereFiltre.Inventaires = true;
            critereFiltre.TransfertsDepots = true;
            critereFiltre.MvtEntrees = true;
            critereFiltre.MvtSorties = true;
            critereFiltre.VoirFamilleNonVisible = true;
            // The product-type rules mirror the stock variant. Here the article type flags are set
            // after the product lists instead of before.
            switch (parametres.TypeProduitRecherche)
            {
                case StockCst.TypeProduitRecherche.ProduitsCourants:

                    if (parametres.ListeFamille != null && parametres.ListeFamille.Count > 0)
                    {
                        critereFiltre.FamillesVA = parametres.ListeFamille;
                    }

                    if (parametres.ListeProduit != null && parametres.ListeProduit.Count > 0)
                    {
                        critereFiltre.Produits = parametres.ListeProduit;
                    }
                    critereFiltre.TypeArtVA = true;
                    critereFiltre.TypeArtAutre = false;
                    break;

                case StockCst.TypeProduitRecherche.Capsules:
                    if (parametres.ListeCapsule != null && parametres.ListeCapsule.Count > 0)
                    {
                        critereFiltre.Produits = parametres.ListeCapsule;
                    }
                    else
                    {
                        // A local result is declared because this method has no shared brAppel. Its
                        // errors are merged into br.
                        BusinessResult brCapsules;
                        List<Capsule> liste = module.InstanceFor<CapsuleUIService>().DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.Capsules, out brCapsules);
                        br.Merge(brCapsules);
                        if (liste != null && liste.Count > 0)
                        {
                            critereFiltre.Produits = new List<Guid>();
                            foreach (var item in liste)
                            {
                                critereFiltre.Produits.Add(item.Id);
                            }
                        }
                        else
                        {
                            //on génère une capsule aléatoire pour forcer à 0 la recherche
                            critereFiltre.Produits = new List<Guid>();
                            // As in the stock variant, a single new Guid matches no stored
                            // capsule, so a dossier without capsules gives an empty movement
                            // report rather than a search that is not narrowed to capsules.
                            critereFiltre.Produits.Add(Guid.NewGuid());
                        }
                    }
                    critereFiltre.TypeArtVA = false;
                    critereFiltre.TypeArtAutre = true;
                    break;
                case StockCst.TypeProduitRecherche.Emballages:
                    critereFiltre.TypeArtVA = false;
                    critereFiltre.TypeArtAutre = true;
                    break;
                default: break;
            }

            BusinessResult brDepots;
            // Depots come from the fiscal entity in every case, after the product-type criteria
            // are set.
            critereFiltre.Depots = DonnerDepotsRecoupement(parametres.EntrFiscId, module, out brDepots);
            br.Merge(brDepots);
        }

        /// <summary>
        /// Alimentation des options de l'édition
        /// </summary>
        /// <param name="option">Option de l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        private static void AlimenterOptionsRecoupement(out ImpressionStockOptions option, JustifGcComptaMatParametresImpression parametres)
        {
            option = new ImpressionStockOptions();
            // Non-visible articles are shown as well, consistent with VoirFamilleNonVisible in the
            // filter.
            option.AfficherArtNonVisibles = true;
            // The stock variant works per lot, while the movement variant below works per article.
            option.TypeEditionAvanceeStock = StockCst.TypeEditionAvanceeStockEnum.StockParLot;
            // A volume unit outside the three handled cases leaves StockArtAExprimer at its
            // default value from ImpressionStockOptions.
            switch (parametres.UniteVolume)
            {
                case StockCst.UnitesVolEnum.Hectolitre:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnHl;
                    break;

                case StockCst.UnitesVolEnum.Litre:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnLitre;
                    break;

                case StockCst.UnitesVolEnum.VP:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnLitre;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Alimentation des options de l'édition
        /// </summary>
        /// <param name="option">Option de l'édition</param>
        /// <param name="parametres">Paramètres récupérés de l'écran de paramétrage de l'impression pour alimenter la construction de l'edition</param>
        private static void AlimenterOptionsRecoupementMvt(out ImpressionStockOptions option, JustifGcComptaMatParametresImpression parametres)
        {
            option = new ImpressionStockOptions();
            option.AfficherArtNonVisibles = true;
            // The movement variant works per article, not per lot.
            option.TypeEditionAvanceeStock = StockCst.TypeEditionAvanceeStockEnum.StockParArticle;
            // The unit mapping is the same as in the stock variant, and any unhandled unit leaves
            // the default value.
            switch (parametres.UniteVolume)
            {
                case StockCst.UnitesVolEnum.Hectolitre:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnHl;
                    break;

                case StockCst.UnitesVolEnum.Litre:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnLitre;
                    break;

                case StockCst.UnitesVolEnum.VP:
                    option.StockArtAExprimer = StockCst.VolAExprimerEnum.EnLitre;
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
