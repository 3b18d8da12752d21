/*
 * Builds, without running it, the text of a SQL query over the physical stock situation view. The
 * query groups rows by eleven stock dimensions and sums entries and exits both for the selected
 * period and from the period end to today. Every summed column comes from
 * ConstruireReqSUMMvtStockPeriode. Extra column sets depend on the LAP rule, the counter-value
 * option and the simplified edition type. Joins are then added to match the filters, using
 * temporary tables when stockPeriodeTable reports them in use and @-named tables otherwise.
 * Product type codes used in the clauses are registered as parameters on the passed command while
 * the text is built, so that same command must run the returned query.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.Helper;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Services.Helper;
using ComptaMatParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using CommonDALParametresSQLCommun = Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using CommonDALSQLParameterHelper = Lanlavik.GC.Common.DAL.SQLParameterHelper;
using DocumentCst = Lanlavik.GC.GestionCom.Documents.DocumentCst;
using GestionComProduitParametresSQLProduit = Lanlavik.GC.GestionCom.Produits.DAL.ParametresSQLProduit;
using ProduitCst = Lanlavik.GC.GestionCom.Produits.ProduitCst;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {
        private static string ConstruireRequeteMvtStockPeriode(ImpressionStockDAL.OptionsImpression options, ImpressionStockDAL.FiltresImpression filtre, bool AfficherArticleNonVisible, ImpressionStockDAL.StockPeriodeTable stockPeriodeTable, DataAccessCommand command)
        {
            // One variable holds the dimension list because it is both the SELECT prefix and, at
            // the end, the GROUP BY list. Editing it here keeps both clauses aligned. A column
            // added only to the SELECT would be neither grouped nor aggregated, and SQL Server
            // would reject the query.
            string text = "D.SocieteId, D.EmplacementId, D.UniteStockId, D.MillesimeId, D.CuveeId, D.DetentionDroitId, D.DepotId, D.EtatFiscalLogeId, D.ProduitId, D.CondiProduitId, D.LotId ";
            string text2;
            if (ImpressionStockRules.EstJointureSurTableTempFamDegreAlcool(filtre.ProduitTypeVA, filtre.VoirFamilleNonVisible))
            {
                // The degree expression is appended to the shared list, so it is grouped as well
                // as selected. A product of type PRODUIT_VIN_ALCOOL_VRAC whose CONDI row has
                // EstLoge = 1 and whose LF row has EstConcerneParAlcoolPur = 1 takes the row's own
                // degree. Every other row takes the product's degree, with NULL read as 0. With no
                // CONDI match, EstLoge is NULL, the test is not true and the ELSE branch applies.
                // The type code is inlined as a quoted literal.
                text += ", CASE WHEN (P.TypeProduitId = '" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC + "' AND CONDI.EstLoge = 1 AND LF.EstConcerneParAlcoolPur = 1) THEN CONVERT(DECIMAL(15, 4), ISNULL(D.Degre, 0)) ELSE CONVERT(DECIMAL(15, 4), ISNULL(P.Degre, 0)) END";
                // The alias goes into text2 and not into text, because the GROUP BY must repeat
                // the bare CASE expression and cannot carry an alias.
                text2 = " SELECT " + text + " as Degre ";
            }
            else
            {
                // Without the degree column, the SELECT starts with only the eleven dimension
                // columns, and each aggregate below follows after a comma.
                text2 = " SELECT " + text;
            }
            // These four base quantity sums cover entries and exits inside DateDebut to DateFin,
            // then entries and exits from DateFin to today. The three null arguments leave
            // movement nature, taxation place and fiscal state unfiltered. The helper's result is
            // used as a column expression and named by the alias that follows it.
            text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As EntreesSurPeriodeSelectionnee ";
            text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As SortiesSurPeriodeSelectionnee ";
            text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As EntreesSurPeriodeDateFinAAujourdhui ";
            text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As SortiesSurPeriodeDateFinAAujourdhui ";
            // Movement counts use NbMouvement as the accumulated value and are cast to BigInt, so
            // the column type is fixed whatever the helper's sum yields. Only the in-period span
            // is counted, for entries and for exits.
            text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.NbMouvement, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "AS BigInt) As NbEntreesSurPeriodeSelectionnee ";
            text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.NbMouvement, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + " AS BigInt) As NbSortiesSurPeriodeSelectionnee ";
            // LAP volume columns appear only when UniteLAPObligatoire holds for these filters and
            // options. They cover the same four period and sense combinations as the quantities.
            // The cast to DECIMAL(19,8) allows up to 11 digits before the decimal point and 8
            // after.
            if (ImpressionStockDAL.UniteLAPObligatoire(filtre, options))
            {
                text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.VolumeLAP, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + " AS DECIMAL(19,8)) As EntreesLAPSurPeriodeSelectionnee ";
                text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.VolumeLAP, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + " AS DECIMAL(19,8)) As SortiesLAPSurPeriodeSelectionnee ";
                text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.VolumeLAP, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + " AS DECIMAL(19,8)) As EntreesLAPSurPeriodeDateFinAAujourdhui ";
                text2 = text2 + ", CAST(" + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.VolumeLAP, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + " AS DECIMAL(19,8)) As SortiesLAPSurPeriodeDateFinAAujourdhui ";
            }
            // Counter-value volumes repeat the four period and sense combinations, accumulating
            // Volume. They do not depend on the simplified edition; the simplified blocks below
            // add their own Vol columns under this same flag.
            if (options.AvecContreValeur)
            {
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As EntreesVolSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As SortiesVolSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As EntreesVolSurPeriodeDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, null, command) + "As SortiesVolSurPeriodeDateFinAAujourdhui ";
            }
            // FicheRepere adds in-period quantities broken down by movement nature. These are
            // Recolte entries, MiseEnBouteille entries and exits, and DegustFam, Perte and
            // DocTrfDepot exits. DocVente exits are split by taxation place into
            // LIEU_TAXATION_NATIONAL, LIEU_TAXATION_UE and LIEU_TAXATION_HUE. The same condition
            // adds the MS and DOC joins further down.
            if (options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.FicheRepere)
            {
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.Recolte, null, null, command) + " As RecoltesSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.MiseEnBouteille, null, null, command) + " As MisesEntreesSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.MiseEnBouteille, null, null, command) + " As MisesSortiesSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DegustFam, null, null, command) + " As DegustSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.Perte, null, null, command) + " As PertesSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocTrfDepot, null, null, command) + " As TransfDepotSortiesSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_NATIONAL, null, command) + " As VentesFranceSurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_UE, null, command) + " As VentesUESurPeriodeSelectionnee ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_HUE, null, command) + " As VentesHorsUESurPeriodeSelectionnee ";
                // With FicheRepere, AvecContreValeur mirrors each of the nine nature-based
                // quantity columns above with a Volume column prefixed Vol.
                if (options.AvecContreValeur)
                {
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.Recolte, null, null, command) + " As VolRecoltesSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.MiseEnBouteille, null, null, command) + " As VolMisesEntreesSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.MiseEnBouteille, null, null, command) + " As VolMisesSortiesSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DegustFam, null, null, command) + " As VolDegustSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.Perte, null, null, command) + " As VolPertesSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocTrfDepot, null, null, command) + " As VolTransfDepotSortiesSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_NATIONAL, null, command) + " As VolVentesFranceSurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_UE, null, command) + " As VolVentesUESurPeriodeSelectionnee ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DansLaPeriore, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, StockCst.MvtStockNatureCode.DocVente, DocumentCst.LieuTaxationCode.LIEU_TAXATION_HUE, null, command) + " As VolVentesHorsUESurPeriodeSelectionnee ";
                }
            }
            // TenueGlobale splits the quantities from the period end to today by fiscal state
            // Aucun, Neutre and SousCRD, for entries and for exits, which gives six columns. The
            // nature and taxation arguments stay null. FicheRepere and TenueGlobale are tested
            // against the same TypeEditionSimplifiee value, so at most one of the two blocks runs.
            if (options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.TenueGlobale)
            {
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Aucun, command) + " As QtNuEDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Aucun, command) + " As QtNuSDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Neutre, command) + " As QtNeutreEDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Neutre, command) + " As QtNeutreSDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.SousCRD, command) + " As QtCRDEDateFinAAujourdhui ";
                text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Quantite, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.SousCRD, command) + " As QtCRDSDateFinAAujourdhui ";
                // The same six fiscal state and sense combinations are added again, accumulating
                // Volume.
                if (options.AvecContreValeur)
                {
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Aucun, command) + " As VolNuEDateFinAAujourdhui ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Aucun, command) + " As VolNuSDateFinAAujourdhui ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Neutre, command) + " As VolNeutreEDateFinAAujourdhui ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.Neutre, command) + " As VolNeutreSDateFinAAujourdhui ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Entree, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.SousCRD, command) + " As VolCRDEDateFinAAujourdhui ";
                    text2 = text2 + ", " + ImpressionStockDAL.ConstruireReqSUMMvtStockPeriode(ImpressionStockDAL.StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui, ImpressionStockDAL.StockPeriodeCumulES_DonneeACumuler.Volume, StockCst.MvtStockSensCode.Sortie, filtre.DateDebut, filtre.DateFin, null, null, ComptaMatParametreCst.EtatFiscalLogeCode.SousCRD, command) + " As VolCRDSDateFinAAujourdhui ";
                }
            }
            // NOLOCK reads the view without taking shared locks. The query therefore does not wait
            // on writers, but it can see rows from uncommitted transactions.
            text2 += " FROM GcGestCom.VueSituationStockPhysique D WITH (NOLOCK) ";
            // The product join is an inner join on domain and id, so a situation row whose product
            // is missing in the same domain drops out of every total. CONDI is a left join, so
            // rows without a CondiProduitId are kept with NULL CONDI columns for the degree CASE.
            text2 += " INNER JOIN GcGestCom.Produit P ON P.DomaineId = D.DomaineId AND P.Id = D.ProduitId ";
            text2 += " LEFT JOIN GcGestCom.Produit CONDI ON CONDI.DomaineId = D.DomaineId AND CONDI.Id = D.CondiProduitId ";
            // Each temporary-table join replaces the matching @-table join further down. Those
            // later joins test the same stockPeriodeTable flags, so no dimension is filtered
            // twice.
            if (stockPeriodeTable.TableTempProduitUtilise)
            {
                text2 += " INNER JOIN  @PRODUITIDS PRODUITIDS ON PRODUITIDS.Id = D.ProduitId ";
            }
            if (stockPeriodeTable.TableTempLotUtilise)
            {
                text2 += " INNER JOIN #TempLot_StockPeriode ON #TempLot_StockPeriode.Id = D.LotId ";
            }
            if (stockPeriodeTable.TableTempEmplacementUtilise)
            {
                text2 += " INNER JOIN #TempEmplacement_StockPeriode ON #TempEmplacement_StockPeriode.Id = D.EmplacementId ";
            }
            // The family table is needed when families are filtered, and also when any type is
            // unticked, because the type filter below reads F.VinAlcId. The @FVAIDS join also
            // relies on F.
            if ((filtre.FamillesVA != null && filtre.FamillesVA.Count > 0) || !filtre.ProduitTypeVA || !filtre.ProduitTypeAutre || !filtre.ProduitTypeCapsule)
            {
                text2 += " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId ";
            }
            if (ImpressionStockRules.EstJointureSurTableTempFamDegreAlcool(filtre.ProduitTypeVA, filtre.VoirFamilleNonVisible))
            {
                // #ListeFam is an inner join. When this rule applies, products whose family has no
                // row in #ListeFam are excluded, not just shown without a degree. The same rule
                // put LF into the degree CASE, so the alias exists whenever the CASE uses it.
                text2 += " INNER JOIN #ListeFam LF ON LF.DomaineId = P.DomaineId AND LF.Id=P.FamPdtId ";
            }
            if (options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.FicheRepere)
            {
                // These joins are added only for FicheRepere, matching the nature-based columns
                // above. MS is an inner join, so situation rows with no matching movement drop
                // out. DOC is a left join, so movements without a document stay.
                text2 += " INNER JOIN GcGestCom.MvtStock MS ON MS.DomaineId = D.DomaineId AND MS.Id = D.MvtStockId ";
                text2 += " LEFT JOIN GcGestCom.Document DOC ON DOC.DomaineId = MS.DomaineId AND DOC.MvtStockId = MS.Id ";
            }
            if (options.GererLotReel)
            {
                // With GererLotReel, the detail row sharing D's Id is joined. The lot filter below
                // then matches MD.LotId instead of D.LotId. The SELECT and GROUP BY still use
                // D.LotId.
                text2 += " INNER JOIN GcGestCom.MvtStockDetail MD ON MD.DomaineId = D.DomaineId AND MD.Id = D.Id ";
            }
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Societes))
            {
                // Société and depot filters join @-tables keyed by DomainId and Value, so a row
                // passes only when its value is in the list. A null or empty list adds no join,
                // and then every value passes.
                text2 += " INNER JOIN @STEIDS STEIDS ON STEIDS.DomainId = D.DomaineId AND STEIDS.Value = D.SocieteId ";
            }
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Depots))
            {
                text2 += " INNER JOIN @DPTIDS DPTIDS ON DPTIDS.DomainId = D.DomaineId AND DPTIDS.Value = D.DepotId ";
            }
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.FamillesVA))
            {
                text2 += " INNER JOIN @FVAIDS FVAIDS ON FVAIDS.DomainId = F.DomaineId AND FVAIDS.Value = F.Id ";
            }
            // Lots are filtered either by the temporary table above or by @LOTIDS here, never
            // both. The column compared follows GererLotReel, the same flag that added the MD
            // join.
            if (!stockPeriodeTable.TableTempLotUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Lots))
            {
                if (!options.GererLotReel)
                {
                    // Without real lot management, the lot is read straight from the situation
                    // row.
                    text2 += " INNER JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = D.DomaineId AND  LOTIDS.Value = D.LotId ";
                }
                else
                {
                    text2 += " INNER JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = MD.DomaineId AND  LOTIDS.Value = MD.LotId ";
                }
            }
            // Emplacements follow the same rule as lots: the temporary table takes precedence, and
            // @EMPIDS is used only when no temporary emplacement table is in use.
            if (!stockPeriodeTable.TableTempEmplacementUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Emplacements))
            {
                text2 += " INNER JOIN @EMPIDS EMPIDS ON EMPIDS.DomainId = D.DomaineId AND  EMPIDS.Value = D.EmplacementId ";
            }
            // The product list is whatever StockPeriodeListeProduit derives from Produits and
            // ProduitsConsultStock. @PDTIDS restricts D.ProduitId only when that list is non-empty
            // and no temporary product table is in use.
            if (!stockPeriodeTable.TableTempProduitUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(ImpressionStockDAL.StockPeriodeListeProduit(filtre.Produits, filtre.ProduitsConsultStock)))
            {
                text2 += " INNER JOIN @PDTIDS PDTIDS ON PDTIDS.DomainId = D.DomaineId AND  PDTIDS.Value = D.ProduitId ";
            }
            // Only the domain parameter's name is written into the text. Its value is never added
            // to command in this method.
            text2 = text2 + " WHERE D.DomaineId = " + CommonDALParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName;
            if (!AfficherArticleNonVisible)
            {
                // The parameter name is the TypeProduitId parameter name followed by "_" and the
                // type code, and its value is registered on command just after. The capsule
                // parameter at the type filter below is built the same way, so the two names
                // differ only by their code.
                string text3 = GestionComProduitParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                // Rows whose product has a non-zero Visibilite are dropped, unless the product is
                // of type PRODUIT_VIN_ALCOOL_VRAC. Those products are kept whatever their
                // visibility.
                text2 = text2 + " AND (P.Visibilite = 0 OR P.TypeProduitId=" + text3 + ") ";
                CommonDALSQLParameterHelper.SqlParameterAjouter(text3, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, command);
            }
            // No type clause is added when all three types are ticked. Otherwise the ticked types
            // are ORed together. If none of the three is ticked, the
            // clause stays empty and nothing is added, so every type passes.
            if (!filtre.ProduitTypeVA || !filtre.ProduitTypeAutre || !filtre.ProduitTypeCapsule)
            {
                // Worked cases: with VA and Autre ticked and Capsule not, the clause becomes
                // "(F.VinAlcId IS NOT NULL) OR (F.VinAlcId IS NULL)", which keeps every row that
                // survived the family join. With only Capsule ticked, the clause becomes a single
                // TypeProduitId comparison and the CAPSULE parameter is registered. An OR is added
                // only once the text is non-empty, so no clause starts with OR.
                string text4 = "";
                if (filtre.ProduitTypeVA)
                {
                    text4 = text4 + " (F.VinAlcId IS NOT NULL) ";
                }
                if (filtre.ProduitTypeCapsule)
                {
                    string text5 = GestionComProduitParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CAPSULE;
                    if (!string.IsNullOrEmpty(text4))
                    {
                        text4 += " OR ";
                    }
                    text4 = text4 + " ( P.TypeProduitId = " + text5 + ") ";
                    // The value is registered under the same composed name used in the clause just
                    // built, so the command carries it when the query runs.
                    CommonDALSQLParameterHelper.SqlParameterAjouter(text5, ProduitCst.TypeProduit.CAPSULE, command);
                }
                if (filtre.ProduitTypeAutre)
                {
                    if (!string.IsNullOrEmpty(text4))
                    {
                        text4 += " OR ";
                    }
                    text4 += " (F.VinAlcId IS NULL) ";
                }
                if (!string.IsNullOrEmpty(text4))
                {
                    text2 = text2 + " AND (" + text4 + ") ";
                }
            }
            // Grouping by the same text as the SELECT prefix gives one row per distinct
            // combination of the eleven dimensions, plus the degree expression when it was added.
            // Every sum is computed within that group.
            return text2 + " GROUP BY " + text;
        }
    }
}
