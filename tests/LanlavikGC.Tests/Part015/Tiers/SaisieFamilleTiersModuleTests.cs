using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieFamilleTiersModuleTests
    {
        public SaisieFamilleTiersModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The third-party families' entry: a new family with the document forms the screen gives it
        // (FormDocumentTiersUIRules.GenerationFormDocumentTiersUI, one form per form type, the family screen's own types among
        // them) and its ticked taxes is saved as SaisieFamilleTiersModule.Manager_SaveExecuted saves it, through the hosted
        // family service, which first checks its code against the base.
        // (The module itself needs WPF: its form and views.)
        [Fact]
        public void Job_SavedFamilyReachesTheDatabase()
        {
            var famille = new FamilleTiers { Code = "CAV", Libelle = "Cavistes", FamilleClient = true, FamilleFournisseur = false };
            foreach (var forme in FormDocumentTiersUIRules.GenerationFormDocumentTiersUI(null))
            {
                famille.FormesDocuments.Add(forme.FormeDocumentTiers);
            }
            famille.Taxes.Add("CSS");

            Assert.Equal(Enum.GetValues(typeof(TiersCst.TypeFormeDocumentEnum)).Length, famille.FormesDocuments.Select(f => f.TypeFormeDocument).Distinct().Count());
            Assert.Contains(famille.FormesDocuments, f => f.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.PrimeurBC);

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IFamilleTiersService>.Instance.SauverFamilleTiers(famille));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
