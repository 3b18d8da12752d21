using System;
using System.Configuration;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.Compta
{
    [Collection("GCServer")]
    public class ComptaUIRulesGrandLivreTests
    {
        public ComptaUIRulesGrandLivreTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Opening the ledger (ComptaUIRules.OuvrirGrandLivre) first asks the hosted rights service
        // (IParametresDroitsService.UtilisateurEstLieApplication) whether the signed-in user is linked to the accounting
        // application: nobody is signed in here, so he is not, and the ledger is not opened (a warning).
        [Fact]
        public void Job_TheLedgerAsksTheHostedRightsServiceWhetherTheUserIsLinkedToAccounting()
        {
            BusinessResult resultat = ComptaUIRules.OuvrirGrandLivre();

            Assert.True(resultat.IsSuccess);
            Assert.Equal(BusinessErrorKindsCommon.ErreursCompta.CollaborateurNePossedeDroitAccesCompta, Assert.Single(resultat.Violations).ErrorKind);
        }
    }
}
