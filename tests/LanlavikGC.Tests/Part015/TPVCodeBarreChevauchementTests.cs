using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The till's barcode settings check: zones of one barcode row must not overlap; the error lands on the bound that falls in the other zone.
    public class TPVCodeBarreChevauchementTests
    {
        private static BusinessResult Controler(int? prixDe, int? prixA)
        {
            var ligne = new CodeBarreInfoMultCodeArticlePoidsPrixUI
            {
                LongueurCodeBarre = 13, Prefixe = "2", CodeArticleDe = 2, CodeArticleA = 6, PrixDe = prixDe, PrixA = prixA, CodeDevisePrix = "EUR",
            };
            var br = new BusinessResult();
            CodeBarreInfoMultCodeArticlePoidsPrixUIRules.Controler(ligne, 5, br);
            return br;
        }

        [Fact]
        public void Zones_apart_pass_and_overlapping_bounds_are_marked()
        {
            Assert.True(Controler(8, 12).IsSuccess);

            var gauche = Controler(5, 9).Violations.Where(v => v.ErrorKind == BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchement);
            Assert.Equal(new[] { "PrixDe" }, gauche.Select(v => v.PropertyName).ToArray());

            var englobe = Controler(1, 8).Violations.Where(v => v.ErrorKind == BusinessErrorKindsGestionCom.CodeBarreInfoMult.ZoneChevauchement);
            Assert.Equal(new[] { "PrixDe", "PrixA" }, englobe.Select(v => v.PropertyName).ToArray());
        }
    }
}
