using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The till settings are put in the service's cache, so no server is reached.
    public class ParamGenCaisseUIServiceTests
    {
        [Fact]
        public void UsableCashCategoriesOfASiteKeepOnlyUsableOnesOfTheTypeAndCompany()
        {
            Guid site = Guid.NewGuid(), societe = Guid.NewGuid();
            var param = new ParamGenCaisse { Id = Guid.NewGuid(), SiteId = site };
            Func<bool, TPVCst.TypeCategorieCaisseEnum, Guid, TPVCategorieMvtEspece> categorie = (inutilisable, type, ef) =>
                new TPVCategorieMvtEspece { Id = Guid.NewGuid(), EstInutilisable = inutilisable, TypeCategorieCaisse = type, EntrepriseFacturanteId = ef };
            var bonne = categorie(false, TPVCst.TypeCategorieCaisseEnum.Depense, societe);
            param.ListeCategorieMvtEspece.Add(bonne);
            param.ListeCategorieMvtEspece.Add(categorie(true, TPVCst.TypeCategorieCaisseEnum.Depense, societe));
            param.ListeCategorieMvtEspece.Add(categorie(false, TPVCst.TypeCategorieCaisseEnum.Apport, societe));
            param.ListeCategorieMvtEspece.Add(categorie(false, TPVCst.TypeCategorieCaisseEnum.Depense, Guid.NewGuid()));
            var service = new ParamGenCaisseUIService();
            service.InvaliderListe();
            service.AjouterListeAuCache(new List<ParamGenCaisse> { param });

            var utilisables = service.DonnerListeTPVCategorieMvtEspeceUtilisable(site, societe, TPVCst.TypeCategorieCaisseEnum.Depense);
            Assert.True(utilisables.IsSuccess);
            Assert.Equal(new[] { bonne }, utilisables.Value.ToArray());

            var siteInconnu = service.DonnerListeTPVCategorieMvtEspeceUtilisable(Guid.NewGuid(), societe, TPVCst.TypeCategorieCaisseEnum.Depense);
            Assert.True(siteInconnu.IsSuccess);
            Assert.Null(siteInconnu.Value);
        }
    }
}
