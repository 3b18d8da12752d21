using System.Data.SqlClient;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class ExpeditionsDALTests
    {
        [Fact]
        public void PackingGroupKeyTakesThePackagingCodeOrTheVolumeRank()
        {
            var parametres = new SqlCommand().Parameters;
            string champ = ImpressionExpeditionBaseDAL.ChampCalculColisageCondi("col", "cond", "tmp", parametres);

            Assert.Equal(2, parametres.Count);
            Assert.Equal("CODE", parametres[0].Value);
            Assert.Contains(" WHEN " + parametres[0].ParameterName + " THEN cond.Code ", champ);
            Assert.Contains(" WHEN " + parametres[1].ParameterName + " THEN tmp.NrLigne ", champ);
        }

        [Fact]
        public void DocumentTotalsNetWeightLeavesOutThePackagingTare()
        {
            string script = ImpressionExpeditionBaseDAL.ConstuireTableTempSyntheseDocument(System.Guid.NewGuid(), new SqlCommand().Parameters);

            Assert.Contains("SUM(D.PoidsNet * E.NbColis)", script);
            Assert.Contains("SUM((D.PoidsBrut + E.TareEmballage) * E.NbColis)", script);
        }
    }
}
