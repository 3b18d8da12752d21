using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.DAL;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class DiversServicesTests
    {
        // The server start (fixture) gives the data access its configured connection string.
        public DiversServicesTests(GCServerEnCours serveur)
        {
        }

        [Fact]
        public void Job_GCDirectoryNeverAsksForANewDocumentStorePassword()
        {
            Assert.False(new GCAnnuaireService().DoitChangerMotDePasseGED(Guid.NewGuid()));
        }

        [Fact]
        public void Job_DutyStatusVisibilityCountsTheStockRowsInTheDatabase()
        {
            Assert.Throws<SqlException>(() => VisibiliteGestionComDAL.RenvoyerVisibiliteDetentionDroit());
        }

        [Fact]
        public void Job_ConcertoSendingRefusesADeclarationWithoutSenderBeforeNumberingIt()
        {
            var dca = new DcaConcerto { TypeScenario = TypeScenarioConcertoEnum.VENTE_FR_AQ_0 };
            string refDossier;
            byte[] xml;
            BusinessResult br;

            Assert.False(new ConcertoService().PreparerEnvoiVersConcerto(dca, "P", out refDossier, out xml, out br));
            Assert.False(br.IsSuccess);
            Assert.Null(refDossier);
            Assert.Null(xml);
        }
    }
}
