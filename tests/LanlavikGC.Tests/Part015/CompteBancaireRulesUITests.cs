using System;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The client/supplier screen's bank accounts: the UI flag "Actif" against the CFGIP deactivation date.
    public class CompteBancaireRulesUITests
    {
        [Fact]
        public void Turning_an_account_off_dates_it_once_and_turning_it_on_clears_the_date()
        {
            var compte = new CompteBancaire { Id = Guid.NewGuid(), EstDefaut = true };
            var ui = CompteBancaireRulesUI.ConvertirCompteBancaireEnCompteBancaireUI(compte);
            Assert.True(ui.Actif && ui.Defaut);
            Assert.Equal(compte.Id, ui.Id);

            ui.Actif = false;
            Assert.Equal(DateTime.Today, CompteBancaireRulesUI.ConvertirCompteBancaireUIEnCompteBancaire(ui).DateDesactivation);
            compte.DateDesactivation = new DateTime(2020, 1, 2);
            Assert.Equal(new DateTime(2020, 1, 2), CompteBancaireRulesUI.ConvertirCompteBancaireUIEnCompteBancaire(ui).DateDesactivation);
            Assert.False(CompteBancaireRulesUI.ConvertirCompteBancaireEnCompteBancaireUI(compte).Actif);

            ui.Actif = true;
            Assert.Null(CompteBancaireRulesUI.ConvertirCompteBancaireUIEnCompteBancaire(ui).DateDesactivation);
        }
    }
}
