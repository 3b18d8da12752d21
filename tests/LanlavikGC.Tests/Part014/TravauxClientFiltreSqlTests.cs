using System.Data.SqlClient;
using System.Reflection;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class TravauxClientFiltreSqlTests
    {
        [Fact]
        public void Job_ClientWorkFilterBecomesSqlOnActiveTiersWithParameters()
        {
            var type = typeof(ClientDAL).GetNestedType("BDDConvertisseurTravauxClientFournisseurFiltre", BindingFlags.NonPublic);
            using (var commande = new DataAccessCommand(new SqlCommand()))
            {
                var convertisseur = (BDDConvertisseurEntiteFiltre<TravauxClientFournisseurFiltre>)System.Activator.CreateInstance(type, commande, new[] { "Id" });
                convertisseur.ConvertirEntite(new TravauxClientFournisseurFiltre { FiltreStandard = new ClientFournisseurFiltre { EstVisible = true, PossedeMail = false } });
                convertisseur.CreerRequete();

                Assert.StartsWith("SELECT ", commande.CommandText);
                Assert.Contains("FROM [CFGIP].[Tiers]", commande.CommandText);
                Assert.Contains(".Actif = @", commande.CommandText);
                Assert.Contains(".VisibleDansLesListes = @", commande.CommandText);
                Assert.Contains(".Email,'') = ''", commande.CommandText);
                Assert.Equal(3, commande.Parameters.Count);
            }
        }
    }
}
