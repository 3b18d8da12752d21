using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;
using ParamRegionRules = Lanlavik.GC.ComptaMat.Stock.ParamRegionRules;

namespace LanlavikGC.Tests.Part005.Parametre
{
    // The regional settings entry (SaisieParametrageRegionalModule) checks an edited tax warehouse with ParamRegionRules, the
    // module answering the activation check through the hosted IParamGenerauxComptaMatService, then saves it through the
    // hosted IRegulActivationDRMDematAlcoolService, which stops at the unreachable database.
    [Collection("GCServer")]
    public class ParamRegionRulesTests
    {
        public ParamRegionRulesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        /// <summary>As the module answers the rules' activation check: the hosted service, with the application's country.</summary>
        private sealed class ControleActivationServeur : IParamRegionRulesDataProvider
        {
            private readonly string _pays;

            public ControleActivationServeur(string pays)
            {
                _pays = pays;
            }

            public BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc)
            {
                return ServiceProviderHelper<IParamGenerauxComptaMatService>.Instance.ControlerActivationDRMDematerialisation(entrFisc, _pays);
            }
        }

        private sealed class ActivationAcceptee : IParamRegionRulesDataProvider
        {
            public BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc)
            {
                return new BusinessResult();
            }
        }

        private static EntrFisc Entrepot()
        {
            return new EntrFisc { Id = Guid.NewGuid(), NrAccise = "FR012345E6789", StatutDeclarant = ParametreCst.StatutDeclarantEnum.Recoltant };
        }

        [Fact]
        public void Job_ParametresRegionauxControlesPuisEnregistres()
        {
            EntrFisc entrFisc = Entrepot();
            var paramEntrFisc = new ParamEntrFisc { Id = Guid.NewGuid(), EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.Bordeaux };

            BusinessResult controle = ParamRegionRules.ControlerParametresRegionaux(paramEntrFisc, true, entrFisc, new ControleActivationServeur("FR"));
            Assert.True(controle.IsSuccess);

            Guid paramEntrFiscId;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IRegulActivationDRMDematAlcoolService>.Instance.SauverParamRegionaux(
                entrFisc, paramEntrFisc, new ParamDomaine(), new ParamRegion { Id = "PERSO" }, null, false, false, out paramEntrFiscId));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Rule_PortailObligatoireQuandLaDRMDematerialiseeEstActive()
        {
            var paramEntrFisc = new ParamEntrFisc { EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.None };

            BusinessResult controle = ParamRegionRules.ControlerParametresRegionaux(paramEntrFisc, true, Entrepot(), new ActivationAcceptee());

            Assert.True(controle.HasViolations(BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire));
        }

        [Fact]
        public void Rule_ActivationRefuseeParLeServeurHorsFrance()
        {
            var paramEntrFisc = new ParamEntrFisc { EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.Bordeaux };

            BusinessResult controle = ParamRegionRules.ControlerParametresRegionaux(paramEntrFisc, false, Entrepot(), new ControleActivationServeur("ES"));

            Assert.False(controle.IsSuccess);
            Assert.True(controle.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible));
        }

        [Fact]
        public void Rule_ActivationVisioVinRefuseeSansNumeroCVI()
        {
            var paramEntrFisc = new ParamEntrFisc { EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.VisioVin };

            BusinessResult controle = ParamRegionRules.ControlerParametresRegionaux(paramEntrFisc, false, Entrepot(), new ActivationAcceptee());

            Assert.True(controle.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.NumeroCVIInvalide));
        }
    }
}
