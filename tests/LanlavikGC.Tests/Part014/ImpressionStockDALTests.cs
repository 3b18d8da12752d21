using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class ImpressionStockDALTests
    {
        /// <summary>Builds the period stock query of the stock report (the stock lines and their movements subquery)
        /// and returns its SELECT text and the list of its detail columns.</summary>
        private static string RequeteStockPeriode(ImpressionStockDAL.FiltresImpression filtre, ImpressionStockDAL.OptionsImpression options, out string champsDetail)
        {
            Type dal = typeof(ImpressionStockDAL);
            object jointure = Activator.CreateInstance(dal.GetNestedType("StockPeriodeIdJointure", BindingFlags.NonPublic), options, filtre, new ImpressionStockCritereTri());
            object champs = Activator.CreateInstance(dal.GetNestedType("StockResultatChampRequete", BindingFlags.NonPublic), new object[] { options.EditionJournal });
            using (var commande = new DataAccessCommand(new SqlCommand()))
            {
                var arguments = new object[] { filtre, options, commande, jointure, champs, null, null, null, null, null };
                dal.GetMethod("ConstruireRequeteStockPeriode", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
                champsDetail = (string)arguments[9];
                return (string)arguments[7];
            }
        }

        /// <summary>With wine and other products ticked and capsules not, both the movements subquery and the stock
        /// lines read the product family for their type filter, so each joins it; wine movements are kept with the
        /// other products.</summary>
        [Fact]
        public void Job_StockReportWithoutCapsulesJoinsTheFamilyItsTypeFilterReads()
        {
            var filtre = Filtre();
            filtre.ProduitTypeCapsule = false;

            string requete = RequeteStockPeriode(filtre, new ImpressionStockDAL.OptionsImpression { EditionEtatStock = true }, out _);

            Assert.Contains(" (F.VinAlcId IS NULL) ", requete);
            Assert.Contains(" (F.VinAlcId IS NOT NULL) ", requete);
            Assert.Contains(" INNER JOIN GcGestCom.FamPdt F ON ", requete);
            Assert.Contains("F_CTE.VinAlcId IS NULL", requete);
            Assert.Contains(" INNER JOIN GcGestCom.FamPdt F_CTE ON ", requete);
        }

        /// <summary>With real lots and more than 100 lots chosen, the lots go to a temporary table: the lot condition
        /// reads that table, not the lot table parameter, which is then not joined.</summary>
        [Fact]
        public void Job_StockReportOfManyRealLotsReadsTheTemporaryLotTable()
        {
            var filtre = Filtre();
            filtre.Lots = Enumerable.Range(0, 101).Select(i => Guid.NewGuid()).ToList();

            string requete = RequeteStockPeriode(filtre, new ImpressionStockDAL.OptionsImpression { EditionEtatStock = true, GererLotReel = true }, out _);

            Assert.Contains(" AND (#TempLot_StockPeriode.Id IS NOT NULL OR ", requete);
            Assert.DoesNotContain("LOTIDS", requete);
        }

        /// <summary>With real lots and a short lot list, the lot condition reads the family and the packaging of the
        /// stock line, so both are joined even with every type ticked, hidden families shown and no counter-value.</summary>
        [Fact]
        public void Job_StockReportOfAFewRealLotsJoinsTheFamilyAndPackagingItsLotConditionReads()
        {
            var filtre = Filtre();
            filtre.Lots = new List<Guid> { Guid.NewGuid() };

            string requete = RequeteStockPeriode(filtre, new ImpressionStockDAL.OptionsImpression { EditionEtatStock = true, GererLotReel = true }, out _);

            Assert.Contains("F_CTE.StockDetailLotTirBou = 0", requete);
            Assert.Contains(" INNER JOIN GcGestCom.FamPdt F_CTE ON ", requete);
            Assert.Contains("CONDI_CTE.EstLoge = 1", requete);
            Assert.Contains(" LEFT JOIN GcGestCom.Produit CONDI_CTE ON ", requete);
        }

        /// <summary>In a journal the stock lines are summed by the consolidated query: each measure of the detail query,
        /// here with pure-alcohol units, the harvest breakdown with counter-values and the open quantities, comes out
        /// once under its own name.</summary>
        [Fact]
        public void Job_StockJournalSumsEachDetailColumnUnderItsName()
        {
            var options = new ImpressionStockDAL.OptionsImpression
            {
                EditionSimplifiee = true,
                TypeEditionSimplifiee = StockCst.TypeEditionSimplifieeStockEnum.Recoltes,
                AvecContreValeur = true,
                AvecInfoQtDisponible = true,
                PresenceVolumeAlcoolPur = true
            };

            string requete = RequeteStockPeriode(Filtre(), options, out string champsDetail);

            string consolide = requete.Substring(0, requete.IndexOf(" FROM ( ", StringComparison.Ordinal));
            List<string> noms = Regex.Matches(consolide, @"\b(?:SUM|AVG)\((.*?)\)\s+AS\s+(\w+)").Cast<Match>().Select(m => m.Groups[2].Value).ToList();
            Assert.Equal(Regex.Matches(consolide, @"\b(?:SUM|AVG)\(").Count, noms.Count);
            Assert.Equal(noms.Count, noms.Distinct().Count());
            foreach (string champ in champsDetail.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                Assert.True(noms.Contains(champ) || consolide.Contains("D_CTE." + champ + " ") || champ == "DomaineId", champ);
            }
        }

        /// <summary>A report that shows both the lot's marketing type and its marketing type at the print date selects,
        /// groups and sorts each of the two columns, whichever comes first.</summary>
        [Fact]
        public void Job_StockReportShowsBothLotMarketingColumns()
        {
            Type dal = typeof(ImpressionStockDAL);
            using (var commande = new DataAccessCommand(new SqlCommand()))
            {
                object parametre = Activator.CreateInstance(dal.GetNestedType("ParametreRequeteChampStockAvance", BindingFlags.NonPublic), new ImpressionStockDAL.OptionsImpression(), Filtre(), commande);
                object jointure = Activator.CreateInstance(dal.GetNestedType("StockResultatJointure", BindingFlags.NonPublic));
                object champs = Activator.CreateInstance(dal.GetNestedType("StockResultatChampRequete", BindingFlags.NonPublic), new object[] { false });
                var select = new StringBuilder();
                var groupBy = new StringBuilder();
                var orderBy = new StringBuilder();
                var arguments = new object[] { parametre, jointure, champs, select, new StringBuilder(), groupBy, "", orderBy, "" };
                foreach (ImpressionStockDAL.NomChampAvanceEnum champ in new[] { ImpressionStockDAL.NomChampAvanceEnum.LotTypeCommercialisationLib, ImpressionStockDAL.NomChampAvanceEnum.LotTypeCommercialisationComptamatADate })
                {
                    parametre.GetType().GetProperty("ChampAvance").SetValue(parametre, champ);
                    Assert.True((bool)dal.GetMethod("ConstruireReqResultatStockBloc10", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments));
                }

                Assert.Contains(" As LotTypeCommercialisationId", select.ToString());
                Assert.Contains(" As LotTypeCommercialisationComptamatADate", select.ToString());
                Assert.Contains("DATEADD(month", groupBy.ToString());
                Assert.Contains("DATEADD(month", orderBy.ToString());
            }
        }

        private static ImpressionStockDAL.FiltresImpression Filtre()
        {
            return new ImpressionStockDAL.FiltresImpression
            {
                ProduitTypeVA = true,
                ProduitTypeAutre = true,
                ProduitTypeCapsule = true,
                VoirFamilleNonVisible = true,
                DateDebut = new DateTime(2024, 1, 1),
                DateFin = new DateTime(2024, 12, 31)
            };
        }
    }
}
