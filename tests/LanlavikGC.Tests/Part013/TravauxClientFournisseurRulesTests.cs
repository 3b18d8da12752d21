using System;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class TravauxClientFournisseurRulesTests
    {
        // The sales filter of the customer works (ClientVentesFiltreView's validation) is refused when its earliest document
        // date comes after its latest one, and accepted otherwise.
        [Fact]
        public void SalesFilterWithCrossedDatesIsRefused()
        {
            var filtre = TravauxClientFournisseurRules.InitialiserFiltre(TypeTiersEnum.Client, new[] { new MoyenContact { Code = "TEL" } });
            filtre.FiltreClientVentes.FiltreArticle.DateAuPlusTot = new DateTime(2024, 6, 1);
            filtre.FiltreClientVentes.FiltreArticle.DateAuPlusTard = new DateTime(2024, 1, 1);

            var refus = TravauxClientFournisseurRules.ControlerClientVenteFiltre(filtre.FiltreClientVentes);
            Assert.False(refus.IsSuccess);
            Assert.True(refus.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide));

            filtre.FiltreClientVentes.FiltreArticle.DateAuPlusTard = new DateTime(2024, 12, 31);
            Assert.True(TravauxClientFournisseurRules.ControlerClientVenteFiltre(filtre.FiltreClientVentes).IsSuccess);
            Assert.Single(filtre.FiltreGRC.FiltreInclusifRelation.ListeMoyenContact);
        }
    }
}
