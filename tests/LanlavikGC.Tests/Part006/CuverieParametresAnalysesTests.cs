using System;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Cuverie.Analyses;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieParametresAnalysesTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieParametresAnalysesTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>A tasting note is accepted within the bounds, both included, and refused outside them.</summary>
        [Fact]
        public void Job_TastingNoteMustStandWithinTheBounds()
        {
            Assert.True(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMax));
            Assert.True(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMin));
            Assert.False(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMax + 0.5));
            Assert.False(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMin - 0.5));
        }

        /// <summary>The tasters of a tasting print are read through the hosted service, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_TastingPrintStopsAtTheDatabaseConnection()
        {
            IImpressionDegustationService impression = _serveur.Canal<IImpressionDegustationService>();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => impression.ChargerImpressionDegustateurs(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
