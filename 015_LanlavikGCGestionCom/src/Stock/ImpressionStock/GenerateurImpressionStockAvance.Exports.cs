/*
 * Builds exports of a stock movement, looked up by its piece number, and finds the depots linked
 * to a fiscal warehouse. Both export methods follow the same path: load the movement, load the
 * characteristic labels, build the rows and columns with ConstruireEditionSaisieMetier, pass them
 * to TransfererEnCache, then write them out. One path writes to a spreadsheet and the other writes
 * tab-separated text to the clipboard. Every step merges its BusinessResult into br, and a failure
 * before caching stops the export.
 */
namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.Impressions;
    using static Lanlavik.GC.GestionCom.Stock.StockCst;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Classe de méthodes statiques permettant de faire les actions associées à l'impression stock avancée
    /// </summary>
    public static partial class GenerateurImpressionStockAvance
    {
        /// <summary>
        /// Donner les dépots liés à l'entrepot fiscal associé à l'utilisateur en cours
        /// </summary>
        /// <param name="entrepotFiscalId">entrepot fiscal menu Divers</param>
        /// <param name="module">Module</param>
        /// <param name="br">retour</param>
        /// <returns>Liste des dépôts</returns>
        public static List<Guid> DonnerDepotsRecoupement(Guid entrepotFiscalId, IObjectProvider module, out BusinessResult br)
        {
            // The list stays empty when the link table is empty or a load fails, so callers must
            // check br as well as the count.
            List<Guid> lstGuid = new List<Guid>();
            br = new BusinessResult();

            // On recupere la liste des depots associés à l'entreprise fiscal dans la table DEPOT_SOCIETE
            BusinessResult brDepotSociete;
            // Every DepotSociete row is loaded and then filtered in memory by fiscal warehouse,
            // not queried by it.
            List<DepotSociete> lstDepotSociete = module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerListe(out brDepotSociete).ToList();
            br.Merge(brDepotSociete);
            // The method goes on only when the load succeeded and at least one link row exists.
            if (br.IsSuccess && (lstDepotSociete != null) && (lstDepotSociete.Count > 0))
            {
                // The full depot list is loaded once and searched by id for each link row that
                // matches.
                List<Depot> lstDepot = module.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerListe(out br).ToList();
                br.Merge(brDepotSociete);
                if (br.IsSuccess && lstDepot != null)
                {
                    // Each matching link row adds one id, in link order, and duplicates are not
                    // removed. For example, with rows (E1,D1), (E2,D2), (E1,D1) and E1 as the
                    // warehouse, the result is [D1, D1].
                    foreach (var depotSociete in lstDepotSociete)
                    {
                        // On prend les depots lies a l'entreprise fiscal de l'utilisateur en cours
                        if (GuidHelper.IsEqual(depotSociete.EntrFiscId, entrepotFiscalId))
                        {
                            var depot = lstDepot.Find(d => GuidHelper.IsEqual(d.Id, depotSociete.DepotId));
                            lstGuid.Add(depot.Id);
                        }
                    }
                }
            }

            return lstGuid;
        }

        /// <summary>
        /// ExporterVersExcelSaisieMetier
        /// </summary>
        /// <param name="nrPiece">Numero de piece</param>
        /// <param name="mvtSaisie">Saisie</param>
        /// <param name="module">Module</param>
        /// <param name="br">BusinessResult</param>
        public static void ExporterVersExcelSaisieMetier(int nrPiece, IEnteteMvtSaisie mvtSaisie, IObjectProvider module, out BusinessResult br)
        {
            // br starts empty and collects the result of each later step.
            br = new BusinessResult();
            var cacheImpressionStockIterationARTICLE = module.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription);

            BusinessResult brResult;
            // If the movement cannot be loaded or is null, the export does nothing and br holds
            // only what the service reported.
            MvtStock mvtStock = ServiceProviderHelper<IMvtStockService>.Instance.ChargerMvtStockParNrPiece(nrPiece, out brResult);
            br.Merge(brResult);

            if (br.IsSuccess && mvtStock != null)
            {
                module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription);
                // A failure loading these labels is merged but does not stop the build step, and
                // the check after the build then returns before caching or exporting.
                CaracteristiquesLibellePdt caracLibPdtPourCompoNotions = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out brResult);
                br.Merge(brResult);
                List<ImpressionStockIterationARTICLE> lstDonnees;
                List<ImpressionStockAvanceColonneARegrouper> lstColonnesARegrouper;
                List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer;
                List<ImpressionStockAvanceChampAEditer> lstCompleteChampsAEditer;
                string libelleAvant;
                string libelleApres;
                ImpressionStockChampUnique impressionStockChampUnique;

                // The result of the build step is merged, so a failure while building stops the
                // export.
                ConstruireEditionSaisieMetier(mvtStock, mvtSaisie, caracLibPdtPourCompoNotions, module, out lstDonnees, out lstColonnesARegrouper, out lstColonnesAEditer, out lstCompleteChampsAEditer, out libelleAvant, out libelleApres, out impressionStockChampUnique, out brResult);
                br.Merge(brResult);
                if (!br.IsSuccess) { return; }

                // Grouping columns, rows and the unique field go to TransfererEnCache before the
                // export step, which receives only the rows and the edit columns.
                TransfererEnCache(lstColonnesARegrouper, lstDonnees, impressionStockChampUnique, module);
                // Any failure from the spreadsheet writer is merged into br for the caller.
                ExporterDonneesVersExcel(lstDonnees, lstColonnesAEditer, lstCompleteChampsAEditer, module, out brResult);
                br.Merge(brResult);
            }
        }

        /// <summary>
        /// ExporterVersPressePapierSaisieMetier
        /// </summary>
        /// <param name="nrPiece">Numero de piece</param>
        /// <param name="mvtSaisie">Saisie</param>
        /// <param name="module">Module</param>
        /// <param name="br">BusinessResult</param>
        public static void ExporterVersPressePapierSaisieMetier(int nrPiece, IEnteteMvtSaisie mvtSaisie, IObjectProvider module, out BusinessResult br)
        {
            // This method mirrors the spreadsheet export. Only the final writer differs.
            br = new BusinessResult();
            var cacheImpressionStockRupture = module.InstanceFor<Cache<int, ImpressionStockAvanceColonneARegrouper>>(ImpressionStockRG.ImpressionStockRuptureCacheDescription);
            var cacheImpressionStockIterationARTICLE = module.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription);

            BusinessResult brResult;
            MvtStock mvtStock = ServiceProviderHelper<IMvtStockService>.Instance.ChargerMvtStockParNrPiece(nrPiece, out brResult);
            br.Merge(brResult);

            if (br.IsSuccess && mvtStock != null)
            {
                module.InstanceFor<ArticleUIService>(ArticleUIService.DefaultDescription);
                module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription);
                module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription);
                CaracteristiquesLibellePdt caracLibPdtPourCompoNotions = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out brResult);
                br.Merge(brResult);
                List<ImpressionStockIterationARTICLE> lstDonnees;
                List<ImpressionStockAvanceColonneARegrouper> lstColonnesARegrouper;
                List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer;
                List<ImpressionStockAvanceChampAEditer> lstCompleteChampsAEditer;
                string libelleAvant;
                string libelleApres;
                ImpressionStockChampUnique impressionStockChampUnique;

                // As in the spreadsheet export, the build result is merged and a failure stops
                // the export.
                ConstruireEditionSaisieMetier(mvtStock, mvtSaisie, caracLibPdtPourCompoNotions, module, out lstDonnees, out lstColonnesARegrouper, out lstColonnesAEditer, out lstCompleteChampsAEditer, out libelleAvant, out libelleApres, out impressionStockChampUnique, out brResult);
                br.Merge(brResult);
                if (!br.IsSuccess) { return; }

                TransfererEnCache(lstColonnesARegrouper, lstDonnees, impressionStockChampUnique, module);
                // This writer shows a message and calls ViderCache itself after writing.
                ExporterDonneesVersPressePapier(lstDonnees, lstColonnesAEditer, lstCompleteChampsAEditer, module, out brResult);
                br.Merge(brResult);
            }
        }

        /// <summary>
        /// Exporter les données vers le press papier
        /// </summary>
        /// <param name="lstDonnees">Données à exporter</param>
        /// <param name="lstColonnesAEditer">Colonnes à exporter</param>
        /// <param name="lstCompleteChampsAEditer">La complétude des champs à éditer selon un sort associé à un libellé tableau</param>
        /// <param name="module">le module</param>
        /// <param name="br">Le résultat eventuel</param>
        public static void ExporterDonneesVersPressePapier(List<ImpressionStockIterationARTICLE> lstDonnees, List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer, List<ImpressionStockAvanceChampAEditer> lstCompleteChampsAEditer, IObjectProvider module, out BusinessResult br)
        {
            // These three arguments are checked up front. lstCompleteChampsAEditer is checked only
            // once a visible column is found, so it may be null when every column is hidden.
            Requires.NotNull(lstColonnesAEditer, "lstColonnesAEditer");
            Requires.NotNull(lstDonnees, "lstDonnees");
            Requires.NotNull(module, "module");

            br = new BusinessResult();
            // The composition-code characteristics are loaded once and reused for every cell. If
            // loading fails, the method returns before touching the clipboard.
            BusinessResult<Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>>> brLibelleColonneCompoCodeNotions = RecupererListeCaracteristiqueCompoCode();
            br.Merge(brLibelleColonneCompoCodeNotions);
            if (!br.IsSuccess) return;

            // The header holds one label per visible column, found by matching ChampAEditerCode to
            // NomColonne without regard to case, so the column "QteStock" matches the code
            // "qtestock".
            List<string> lstChampAEditer = new List<string>();
            foreach (var colAEditer in lstColonnesAEditer)
            {
                if (colAEditer.VisibiliteColonne)
                {
                    Requires.NotNull(lstCompleteChampsAEditer, "lstCompleteChampsAEditer");
                    lstChampAEditer.Add(lstCompleteChampsAEditer.Find(lst => (string.Equals(lst.ChampAEditerCode, colAEditer.NomColonne, StringComparison.OrdinalIgnoreCase))).ChampAEditerLibelleTableau);
                }
            }

            // The first line is the header joined with tabs, so the labels "Article" and "Qté"
            // give "Article\tQté".
            List<string> listLignePourClipBoard = new List<string>();
            listLignePourClipBoard.Add(string.Join("\t", lstChampAEditer));
            foreach (var iterationArticle in lstDonnees)
            {
                // The same list is reused for each row's cells. Clearing it stops header or
                // previous-row values from leaking into the row.
                lstChampAEditer.Clear();
                foreach (var colAEditer in lstColonnesAEditer)
                {
                    if (colAEditer.VisibiliteColonne)
                    {
                        // The article is loaded lazily, only if the rule asks for it, and the lazy
                        // value is null when ProduitId is null or empty. Cell values are formatted
                        // with the current UI culture.
                        var result = GenerateurImpressionStockAvanceRules.DonnerValeurColonneIterationArticle(
                            brLibelleColonneCompoCodeNotions.Value, iterationArticle, colAEditer, new Lazy<BusinessResult<Article>>(
                                () => GuidHelper.IsNullOrEmpty(iterationArticle.ProduitId) ? null : module.InstanceFor<ArticleUIService>(ArticleUIService.DefaultDescription).DonnerElement(iterationArticle.ProduitId)), CultureInfo.CurrentUICulture);
                        br.Merge(result);
                        // The first failing cell stops the export, so the clipboard is left
                        // unchanged and the cache is not emptied.
                        if (!br.IsSuccess) { return; }
                        lstChampAEditer.Add(result.Value);
                    }
                }

                // Each row keeps the header's column order because both loops walk
                // lstColonnesAEditer with the same visibility filter.
                listLignePourClipBoard.Add(string.Join("\t", lstChampAEditer));
            }

            // Lines are joined with Environment.NewLine, so N data rows give N+1 lines, and the
            // text replaces the clipboard's current text.
            System.Windows.Clipboard.SetText(string.Join(Environment.NewLine, listLignePourClipBoard), TextDataFormat.Text);
            DialogBox.ShowMessage("GestionCom.Stock.ImpressionStockAvanceeForm.ExportPressePapier", MessageBoxButton.OK);
            // The cache is emptied only on the success path, after the clipboard write and the
            // message call.
            ViderCache(module);
        }
    }
}
