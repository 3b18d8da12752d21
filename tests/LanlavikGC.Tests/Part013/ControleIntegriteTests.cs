using System;
using System.Collections.Generic;
using System.Configuration;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Reglements;
using Xunit;
using GestionComCst = Lanlavik.GC.GestionCom.GestionComCst;

namespace LanlavikGC.Tests.Part013
{
    // The salts of the cash-movement chain are test values from the tests' App.config.
    public class ControleIntegriteTests
    {
        private static List<ControleIntegriteTPVMvtEspece> ChaineDeDeux()
        {
            Guid siteId = Guid.NewGuid();
            var premier = new ControleIntegriteTPVMvtEspece { Id = Guid.NewGuid(), SiteId = siteId, NrEnregistrement = 1, Montant = 12.5m, Libelle = "Fond de caisse", EmpreintePrecedente = GestionComCst.ControleIntegrite.EmpreinteTPVMvtEspece };
            ControleIntegriteRules.CalculerEmpreintePourControleIntegriteTPVMvtEspece(premier);
            var second = new ControleIntegriteTPVMvtEspece { Id = Guid.NewGuid(), SiteId = siteId, NrEnregistrement = 2, Montant = 40m, Libelle = "Retrait", EmpreintePrecedente = premier.Empreinte };
            ControleIntegriteRules.CalculerEmpreintePourControleIntegriteTPVMvtEspece(second);
            return new List<ControleIntegriteTPVMvtEspece> { premier, second };
        }

        /// <summary>A chain of two cash movements fingerprinted then checked passes; a changed amount is reported.</summary>
        [Fact]
        public void Job_ChaineMouvementsEspece_ControleEtMontantModifie()
        {
            List<ControleIntegriteTPVMvtEspece> chaine = ChaineDeDeux();
            Assert.Equal(64, chaine[1].Empreinte.Length);
            Assert.Equal(0, ControleIntegriteRules.ControlerIntegriteTPVMouvementsEspece(chaine).NombreErreurs);

            chaine = ChaineDeDeux();
            chaine[1].Montant = 41m;
            Assert.Equal(1, ControleIntegriteRules.ControlerIntegriteTPVMouvementsEspece(chaine).NombreErreurs);
        }

        /// <summary>A chain whose static salt is not configured is refused.</summary>
        [Fact]
        public void SelNonConfigure_Refuse()
        {
            Assert.Throws<ConfigurationErrorsException>(() => ControleIntegriteRules.CalculerEmpreintePourControleIntegriteReglement(new ControleIntegriteReglement { ReglementId = Guid.NewGuid() }));
        }
    }
}
