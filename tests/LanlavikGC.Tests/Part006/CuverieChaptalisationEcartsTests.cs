using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieChaptalisationEcartsTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieChaptalisationEcartsTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>Saving no chaptalisation setting through the hosted service writes nothing and succeeds.</summary>
        [Fact]
        public void Job_SavingNoChaptalisationSettingWritesNothing()
        {
            BusinessResult br = _serveur.Canal<IParamChaptalisationService>().SauverParamChaptalisation(null);
            Assert.True(br.IsSuccess);
        }

        /// <summary>Loading the sugar-melting setting through the hosted service reads the estate's row, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_SugarMeltingSettingLoadStopsAtTheDatabaseConnection()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => _serveur.Canal<IParamFonteSucreService>().ChargerParamFonteSucre());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>Loading an intervention's gap through the hosted service stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_GapLoadStopsAtTheDatabaseConnection()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => _serveur.Canal<IEcartService>().ChargerEcartParInterventionId(Guid.NewGuid(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>No contents: no gap is looked for, and no query is run.</summary>
        [Fact]
        public void GapsOfNoContentsAreNoneWithoutQuery()
        {
            BusinessResult<List<Guid>> br = EcartService.DonnerEcartsQuiSontInterventionsParContenusIds(new List<Guid>());
            Assert.True(br.IsSuccess);
            Assert.Empty(br.Value);
        }
    }
}
