/*
 * Builds a spreadsheet table from stock report iterations and hands it to Excel automation. Nine
 * characteristic label lists are loaded first. A header row is then built from the visible
 * columns, followed by one data row per article iteration, where a switch maps each visible column
 * name to a field of the iteration or of its DonneesEtatAvance. Every list load and article lookup
 * merges its result into the out BusinessResult, and the export only runs when that result is a
 * success and Excel is reported as installed. ViderCache is then called with the module whether or
 * not the export happened.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using System.IO;
using Lanlavik.GC.GestionCom.Stock;


namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    /// <summary>
    /// Service lié la génération de l'impression état des stocks avancé en export Excel
    /// </summary>
    public static partial class GenerateurImpressionStockAvance
    {

        #region Méthodes

		/// <summary>
		/// Exporter les données d'Impression Stock Avancé vers Excel
		/// </summary>
		/// <param name="lstDonnees">Liste des données à imprimer</param>
		/// <param name="lstColonnesAEditer">Liste de colonnes à éditer</param>
		/// <param name="lstCompleteChampsAEditer">Liste des champs à éditer</param>
		/// <param name="module">Interface d'accès au code métier spécifique</param>
		/// <param name="br">BusinessResult</param>
        public static void ExporterDonneesVersExcel(List<ImpressionStockIterationARTICLE> lstDonnees, List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer,
            List<ImpressionStockAvanceChampAEditer> lstCompleteChampsAEditer, IObjectProvider module, out BusinessResult br)
        {
			// br is created before any call so that the caller gets a result object on normal
			// return. Later steps merge into it rather than replace it, so a failure from any step
			// is still there at the end.
			br = new BusinessResult();

			// Resolved from the module once and reused for every row. It is only called by the
			// ArtLibLong/ArtLibLongMvt case, to read the long label, which the iteration does not
			// carry itself.
			var artService = module.InstanceFor<ArticleUIService>(ArticleUIService.DefaultDescription);

            //Chargement de la liste des carac
            BusinessResult brLocal;
            // Each of the nine characteristic lists is loaded once, before any row is built, so
            // the Car1Lib to Car9Lib cases can look labels up in memory instead of calling the
            // proxy per row. brLocal is the out target for every call, so each result must be
            // merged straight after its call or the next load overwrites it.
            var lstCar1 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car1, out brLocal);
            // After a failed load the method simply carries on with the next one. The failure only
            // surfaces later through br.IsSuccess, which gates the Excel export.
            br.Merge(brLocal);
            var lstCar2 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car2, out brLocal);
            br.Merge(brLocal);
            var lstCar3 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car3, out brLocal);
            br.Merge(brLocal);
            var lstCar4 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car4, out brLocal);
            br.Merge(brLocal);
            // The list number matches the characteristic number used by the CarNLib cases below,
            // so lstCar5 is only ever searched with Car5Code; keep that pairing when adding or
            // moving loads.
            var lstCar5 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car5, out brLocal);
            br.Merge(brLocal);
            var lstCar6 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car6, out brLocal);
            br.Merge(brLocal);
            var lstCar7 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car7, out brLocal);
            br.Merge(brLocal);
            var lstCar8 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car8, out brLocal);
            br.Merge(brLocal);
            var lstCar9 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.Car9, out brLocal);
            // After this merge br holds the combined outcome of all nine loads, before any row has
            // been built.
            br.Merge(brLocal);

            //Préparation de l'entrée de la View Excel
            var listeDonneesExcel = new List<DonneesAExporterDansExcel>();
            //Entête
            var premiereLigne = new DonneesAExporterDansExcel();
            // The header row gets one cell per visible column, in lstColonnesAEditer order. The
            // data loop below walks the same list with the same VisibiliteColonne test, and that
            // is what keeps each header label above the right values. Changing the order or the
            // filter in one loop but not the other shifts the columns.
            foreach (var colAEditer in lstColonnesAEditer)
            {
                // Hidden columns produce neither a header cell nor a data cell. For example, with
                // ArtCode visible, LotCode hidden and StockFin visible, the sheet has two columns:
                // ArtCode, then StockFin.
                if (colAEditer.VisibiliteColonne)
                {
                    // Header cells get an empty column name; only the display label matters, taken
                    // from the field whose ChampAEditerCode equals NomColonne. List.Find returns
                    // null when no such field exists, so every visible column needs a matching
                    // entry in lstCompleteChampsAEditer, or reading ChampAEditerLibelleTableau
                    // throws NullReferenceException.
                    premiereLigne.LigneExcel.Add(new CelluleExcel("", lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colAEditer.NomColonne).ChampAEditerLibelleTableau));
                }
            }
            // The header goes in first, so the list ends up with one more row than lstDonnees.
            // Three iterations give the export four rows, and an empty lstDonnees exports the
            // header alone.
            listeDonneesExcel.Add(premiereLigne);

            //Lignes à imprimer
            foreach (var iterationArticle in lstDonnees)
            {
                // A fresh row is made per iteration. Cells are appended in the order the columns
                // are visited, so a cell's position, not its NomColonne, decides which header it
                // sits under.
                var ligneAEditer = new DonneesAExporterDansExcel();
                //je rajoute une ligne par itération
                foreach (var colonne in lstColonnesAEditer)
                {
                    // This must stay the same visibility test as in the header loop, or data cells
                    // stop lining up with their labels.
                    if (colonne.VisibiliteColonne)
                    {
                        // Most columns come in pairs, the report name and the same name with a Mvt
                        // suffix, and both map to the same field, so either layout fills the cell
                        // identically. String matching here is exact and case-sensitive. A visible
                        // column whose name matches no case adds no cell, and every later cell in
                        // that row then sits one position left of its header; a new column
                        // therefore needs a case here as well as a label in
                        // lstCompleteChampsAEditer.
                        switch (colonne.NomColonne)
                        {
                            // The stacked labels send both names of a pair into one block; C#
                            // allows this because the first label has no statements of its own.
                            case "DepotCode":
                            case "DepotCodeMvt": //Commun
                                {
                                    // CodeDepot is passed without conversion, while most
                                    // neighbouring text fields go through Convert.ToString, so
                                    // this cell receives the field in its own type.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.DonneesEtatAvance.CodeDepot));
                                    break;
                                }
                            case "SocieteCode":
                            case "SocieteCodeMvt": //Commun
                                {
                                    // Convert.ToString with CurrentUICulture turns the value into
                                    // text formatted for the user interface culture before it
                                    // reaches the cell. The same pattern is used for most
                                    // descriptive fields below.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CodeSociete, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "SocieteLib":
                            case "SocieteLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.LibSociete, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "DepotLib":
                            case "DepotLibMvt": //Commun
                                {
                                    // Like most descriptive columns, the depot and company labels
                                    // come from DonneesEtatAvance, the detail object carried by
                                    // each iteration.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.LibDepot, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "FamArtCode":
                            case "FamArtCodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.FamArtCode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "FamArtLib":
                            case "FamArtLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.FamArtLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "FamVACode":
                            case "FamVACodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.FamVACode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "FamVALib":
                            case "FamVALibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.FamVALib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "FamVACouleur":
                            case "FamVACouleurMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.FamVACouleur, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "INAOAppel":
                            case "INAOAppelMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.INAOAppel, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "INAODenom":
                            case "INAODenomMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.INAODenom, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "ArtCode":
                            case "ArtCodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.ArtCode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "ArtLibCourt":
                            case "ArtLibCourtMvt": //Commun
                                {
                                    // Unlike the neighbouring article fields, the short label is
                                    // read from the iteration itself, not from DonneesEtatAvance.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.LibCourt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "ArtLibLong":
                            case "ArtLibLongMvt": //Commun
                                {
                                    // Starts empty so that a missing article still yields a cell,
                                    // keeping the row aligned with the header.
                                    var valeurColonne = string.Empty;

                                    // This is one service call per iteration whenever the column
                                    // is visible, so its cost grows with the number of rows. The
                                    // result is merged into br, so a lookup failure on any row
                                    // blocks the export, although the row is still built.
                                    var Article = artService.DonnerElement(iterationArticle.ProduitId, out brLocal);
                                    br.Merge(brLocal);

                                    // A null article leaves the empty string in place; the cell is
                                    // still added below.
                                    if (Article != null)
                                    {
                                        valeurColonne = Article.LibLong;

                                        // The stored long label may be RTF. Only then is it
                                        // converted, to plain text with line tags, so the sheet
                                        // shows the text rather than RTF markup; a plain label
                                        // passes through unchanged.
                                        if (Lanlavik.Data.RTFHelper.IsRtf(valeurColonne))
                                        {
                                            valeurColonne = Lanlavik.Data.RTFHelper.RTFToTextWithLineTags(valeurColonne);
                                        }
                                    }

                                    // This sits outside the if, so the column gets exactly one
                                    // cell per row whatever the lookup returned.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, valeurColonne));

                                    break;
                                }
                            case "CondiCode":
                            case "CondiCodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CondiCode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "CondiLib":
                            case "CondiLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CondiLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Millesime":
                            case "MillesimeMvt": //Commun
                                {
                                    // The vintage is read from MillesimeCode on the iteration
                                    // itself, not from DonneesEtatAvance.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.MillesimeCode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "CuveeLib":
                            case "CuveeLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CuveeLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "CuveeCodeCompo":
                            case "CuveeCodeCompoMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CuveeCodeCompo, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "LotCode":
                            case "LotCodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.LotCode, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            // Degre and ArtDegreMvt both read the article degree from
                            // iteration.Degre. DegreMvt is a separate case below that reads the
                            // movement's own degree, so here the usual Name/NameMvt pairing does
                            // not hold.
                            case "Degre":
                            case "ArtDegreMvt": //Commun
                                {
                                    // GetValueOrDefault turns a missing degree into 0, then
                                    // Convert.ToDecimal makes it a decimal, so the cell holds a
                                    // number rather than text. For example, a null Degre exports 0
                                    // and 12.5 exports 12.5.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToDecimal(iterationArticle.Degre.GetValueOrDefault())));
                                    break;
                                }
                            case "DegreMvt": //Commun
                                {
                                    // Same conversion as the degree case above, but reading
                                    // DegreMvt; a null value also becomes 0.
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToDecimal(iterationArticle.DegreMvt.GetValueOrDefault())));
                                    break;
                                }
                            case "EtatFiscLib":
                            case "EtatFiscLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.EtatFiscLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "DetDroitLib":
                            case "DetDroitLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.DetDroitLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "UniteStock":
                            case "UniteStockMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.UniteStockLib, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Emplacement":
                            case "EmplacementMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Emplacement, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            // The quantity columns pass the iteration's values without
                            // Convert.ToString, so the cell receives them in their own type rather
                            // than as culture-formatted text. The non-LAP columns read the volume
                            // properties, such as StockFinEnVol here.
                            case "StockFin":
                            case "StockFinMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.StockFinEnVol));
                                    break;
                                }
                            case "StockDebut":
                            case "StockDebutMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.StockDebutEnVol));
                                    break;
                                }
                            // The column and property names differ here: TotEntrees reads
                            // MvtEntreeEnVol and TotSorties reads MvtSortieEnVol, so search by
                            // property name when tracing a value.
                            case "TotEntrees":
                            case "TotEntreesMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.MvtEntreeEnVol));
                                    break;
                                }
                            case "TotSorties":
                            case "TotSortiesMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.MvtSortieEnVol));
                                    break;
                                }
                            // The LAP columns read their own properties (StockFinLAP,
                            // StockDebutLAP, MvtEntreeLAP, MvtSortieLAP) instead of the volume
                            // ones. In their Mvt form LAP comes after Mvt, as in StockFinMvtLAP,
                            // not after the full report name.
                            case "StockFinLAP":
                            case "StockFinMvtLAP": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.StockFinLAP));
                                    break;
                                }
                            case "StockDebutLAP":
                            case "StockDebutMvtLAP": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.StockDebutLAP));
                                    break;
                                }
                            case "TotEntreesLAP":
                            case "TotEntreesMvtLAP": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.MvtEntreeLAP));
                                    break;
                                }
                            case "TotSortiesLAP":
                            case "TotSortiesMvtLAP": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.MvtSortieLAP));
                                    break;
                                }
                            // QteReserv reads QteReserveeEnVol; the two order quantities below
                            // follow the same unconverted pattern.
                            case "QteReserv":
                            case "QteReservMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.QteReserveeEnVol));
                                    break;
                                }
                            case "QteCommAch":
                            case "QteCommAchMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.QteCommandeeAchatEnVol));
                                    break;
                                }
                            // Sales orders map to QteCommandeeEnVol, which has no Vente in its
                            // name, while purchase orders map to QteCommandeeAchatEnVol.
                            case "QteCommVente":
                            case "QteCommVenteMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.QteCommandeeEnVol));
                                    break;
                                }
                            // Car1Code to Car9Code export the raw code from DonneesEtatAvance. The
                            // CarNLib cases further down turn that same code into a label using
                            // the lists loaded at the start.
                            case "Car1Code":
                            case "Car1CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car1Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car2Code":
                            case "Car2CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car2Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car3Code":
                            case "Car3CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car3Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car4Code":
                            case "Car4CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car4Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car5Code":
                            case "Car5CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car5Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car6Code":
                            case "Car6CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car6Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car7Code":
                            case "Car7CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car7Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car8Code":
                            case "Car8CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car8Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "Car9Code":
                            case "Car9CodeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.Car9Code, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            // The label is looked up in lstCar1, loaded before the loop. The row's
                            // Car1Code is compared with each entry's Code, and the first matching
                            // entry supplies the label.
                            case "Car1Lib":
                            case "Car1LibMvt": //Commun
                            {
                                // This default is used when nothing matches. For example, a row
                                // whose Car1Code is absent from lstCar1 exports an empty cell
                                // rather than dropping the cell.
                                string celluleValue = string.Empty;
                                // List.Find scans the list from the start on every row; nothing is
                                // indexed.
                                var carI = lstCar1.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car1Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                // Car2Lib to Car9Lib repeat this block, each with its own list and
                                // code property. When copying it, change both the list and the
                                // CarNCode together, or the code is resolved against another
                                // characteristic's labels.
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car2Lib":
                            case "Car2LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar2.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car2Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car3Lib":
                            case "Car3LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar3.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car3Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car4Lib":
                            case "Car4LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar4.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car4Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car5Lib":
                            case "Car5LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar5.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car5Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car6Lib":
                            case "Car6LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar6.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car6Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car7Lib":
                            case "Car7LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar7.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car7Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car8Lib":
                            case "Car8LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar8.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car8Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            case "Car9Lib":
                            case "Car9LibMvt": //Commun
                            {
                                string celluleValue = string.Empty;
                                var carI = lstCar9.Find(lst => lst.Code == iterationArticle.DonneesEtatAvance.Car9Code);
                                if (carI != null)
                                {
                                    celluleValue = carI.Libelle;
                                }
                                ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(celluleValue, System.Globalization.CultureInfo.CurrentUICulture)));
                                break;
                            }
                            // The remaining cases exist only under Mvt names and describe the
                            // movement itself: nature, comment, dates, document reference, client
                            // and supplier. They have no non-Mvt counterpart.
                            case "NatureMvtLibMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.NatureMvtLibMvt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "CommentaireMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CommentaireMvt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            // Both movement dates are passed without conversion, so the cell
                            // receives the DonneesEtatAvance value as is, not culture-formatted
                            // text.
                            case "DateMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.DonneesEtatAvance.DateMvt));
                                    break;
                                }
                            case "DtSystemeMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.DonneesEtatAvance.DtSystemeMvt));
                                    break;
                                }
                            case "RefPieceMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.RefPieceMvt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "CodeClientMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CodeClientMvt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            // Client and supplier names are passed unconverted, while the codes
                            // next to them go through Convert.ToString.
                            case "NomClientMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.DonneesEtatAvance.NomClientMvt));
                                    break;
                                }
                            case "CodeFournisseurMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, Convert.ToString(iterationArticle.DonneesEtatAvance.CodeFournisseurMvt, System.Globalization.CultureInfo.CurrentUICulture)));
                                    break;
                                }
                            case "NomFournisseurMvt": //Commun
                                {
                                    ligneAEditer.LigneExcel.Add(new CelluleExcel(colonne.NomColonne, iterationArticle.DonneesEtatAvance.NomFournisseurMvt));
                                    break;
                                }
                        }
                    }
                }
                // The row is added even if no visible column matched a case; it then holds no
                // cells.
                listeDonneesExcel.Add(ligneAEditer);
            }

            // Rows are built even when an earlier step failed, but nothing goes to Excel unless
            // every merged result succeeded; the caller learns of the failure through br.
            if (br.IsSuccess)
            {
                // This stays false unless the check returns true, so a thrown
                // FileNotFoundException also means no export.
                var isExcelInstall = false;
                try
                {
                    // Only FileNotFoundException is handled here, and it is treated as Excel being
                    // unavailable.
                    isExcelInstall = ExcelAutomation.EstExcelInstalle();
                }
                catch (FileNotFoundException)
                {
                    // The user is told the export is impossible. Nothing is written to br, so the
                    // returned result can still report success.
                    DialogBox.ShowMessage("GestionCom.Stock.ImpressionStockAvanceeForm.ExportExcelImpossible", System.Windows.MessageBoxButton.OK);
                }
                // If the check returns false without throwing, no message is shown and the method
                // moves on to the cleanup below without exporting.
                if (isExcelInstall)
				{
                    // The whole list, header row first, is handed over in a single call.
                    ExcelAutomation.ExporteListe(listeDonneesExcel);
                }
            }
			// Runs after the export branch whether or not br succeeded and whether or not Excel
			// was found, so it is reached on every path that does not throw. It takes the same
			// module that supplied the article service.
			ViderCache(module);
        }

        #endregion
    }
}
