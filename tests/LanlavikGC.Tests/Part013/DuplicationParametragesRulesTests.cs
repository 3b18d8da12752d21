using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Utilitaires;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    // The settings duplication's recoding (DuplicationParametragesRules): a copied entry whose code is already taken in
    // the target gets a new code free in both the target and the list to copy.
    public class DuplicationParametragesRulesTests
    {
        [Fact]
        public void RecodedEntryTakesACodeFreeInTheTargetToo()
        {
            var cible = new List<FoireSalon>
            {
                new FoireSalon { Id = Guid.NewGuid(), Code = "ABC", Libelle = "Vinexpo" },
                new FoireSalon { Id = Guid.NewGuid(), Code = "AB2", Libelle = "Prowein" },
            };
            var recodee = new FoireSalon { Id = Guid.NewGuid(), Code = "ABC", Libelle = "Salon des vins" };
            var aDupliquer = new List<FoireSalon> { recodee, new FoireSalon { Id = Guid.NewGuid(), Code = "AB1", Libelle = "Foire" } };

            DuplicationParametragesRules.SupprimerOuRecodierElementsListe(aDupliquer, cible, out Dictionary<Guid, Guid> correspondances);

            Assert.Equal("AB3", recodee.Code);
        }
    }
}
