using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class MajGroupeeClientFournisseurModuleTests
    {
        public MajGroupeeClientFournisseurModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The grouped update of customers: the rows the screen builds (MajGroupeeClientFournisseurModule.AjouterLigneDetail, under
        // the module's names of the properties), the changed ones turned into the service's details by
        // MajGroupeeClientFournisseurDetailUITransformation, are applied to several customers at once as
        // MajGroupeeClientFournisseurModule.Sauvegarder sends them, through the hosted grouped-update service, which opens
        // its session on the base before it loads the first customer.
        // (The module itself needs WPF: its form and views.)
        [Fact]
        public void Job_GroupedUpdateOfSeveralCustomersReachesTheDatabase()
        {
            var lignes = new List<MajGroupeeClientFournisseurDetailUI>
            {
                Ligne(TypeValeurMajGroupeeClientFournisseurEnum.EnumUtilisateur, new MajGroupeeClientFournisseurDetail { ProprieteAModifier = ProprieteMajGroupeeClientFournisseurEnum.TypeDenomination, ValeurTypeDenomination = TypeDenomination.Particulier }),
                Ligne(TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, new MajGroupeeClientFournisseurDetail { ProprieteAModifier = ProprieteMajGroupeeClientFournisseurEnum.TitreId, ValeurGuid = Guid.NewGuid() }),
                Ligne(TypeValeurMajGroupeeClientFournisseurEnum.TexteUtilisateur, new MajGroupeeClientFournisseurDetail { ProprieteAModifier = ProprieteMajGroupeeClientFournisseurEnum.SIREN, ValeurString = "552100554" }),
                Ligne(TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, new MajGroupeeClientFournisseurDetail { ProprieteAModifier = ProprieteMajGroupeeClientFournisseurEnum.Taxe, ValeurString = "CSS", ValeurBooleen = true }),
            };
            List<MajGroupeeClientFournisseurDetail> details = MajGroupeeClientFournisseurDetailUITransformation.ListeMajGroupeeDetailUIVersListeMajGroupeeDetail(lignes);
            Assert.Equal(ProprieteMajGroupeeClientFournisseurEnum.Titre, details[1].ProprieteAModifier);
            Assert.Equal(ProprieteMajGroupeeClientFournisseurEnum.NumSiret, details[2].ProprieteAModifier);

            var clients = new List<Guid> { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IMiseAJourGroupeeTiersService>.Instance
                .SauverTiersSuiteMajGroupee(details, clients, TypeTiersEnum.Client, Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        private static MajGroupeeClientFournisseurDetailUI Ligne(TypeValeurMajGroupeeClientFournisseurEnum type, MajGroupeeClientFournisseurDetail valeur)
        {
            return new MajGroupeeClientFournisseurDetailUI { TypeValeurUtilise = type, MajGroupeeClientFournisseurValeur = valeur, TypeTiers = TypeTiersEnum.Client };
        }
    }
}
