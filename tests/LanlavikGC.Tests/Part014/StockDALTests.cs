using System.Collections.Generic;
using System.Reflection;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class StockDALTests
    {
        private static string ConstruireWhere(ProduitListeFilter filtre)
        {
            MethodInfo methode = typeof(StockDAL).GetMethod("ConstruireWhereSuivantProduitStockListeFilter", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)methode.Invoke(null, new object[] { filtre, ProduitListeCst.ProduitListeModeChargementEnum.AvecDepotEtatFiscal });
        }

        [Fact]
        public void Job_MutageProductListAddsOenoVatProductsInsideTheTypeListSoDomainAndVisibilityStillApply()
        {
            var filtre = new ProduitListeFilter
            {
                TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.TypeProduitOeno,
                AfficherProduitsOenoPourMutage = true,
            };

            string where = ConstruireWhere(filtre);

            Assert.StartsWith("Pdt.DomaineId = @DOMAINEID", where);
            // An OR at the top level would let every oeno vat product through, whatever its domain
            // or visibility.
            Assert.DoesNotContain(" OR pdt.TypeProduitId = ", where);
            Assert.Contains("pdt.TypeProduitId IN ( '" + ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE + "' , ", where);
        }

        [Fact]
        public void Job_StockQueryForAManufacturedProductWithNoCriterionChosenKeepsOnlyTheFamilyCriterion()
        {
            var requete = new ConsultStockRequete
            {
                ConsultStockCritere = null,
                ConsultStockCriteresInfo = new ConsultStockCriteresInfo { ConsultStockTypeProduit = ConsultStockTypeProduit.ProduitFabrique },
            };
            MethodInfo methode = typeof(StockDAL).GetMethod("ConstruireListeCriteresPourAutresArticles", BindingFlags.NonPublic | BindingFlags.Static);

            var criteres = (List<ConsultStockCritere>)methode.Invoke(null, new object[] { requete });

            Assert.Equal(new List<ConsultStockCritere> { ConsultStockCritere.FamillePdt }, criteres);
        }
    }
}
