using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Xunit;

namespace LanlavikGC.Tests.Part013.Produits
{
    // The capsule-type update (part 015's assistance): the codes sent, the types converted, and what the change refuses.
    public class CapsuleRulesTests
    {
        [Fact]
        public void Job_TheTypeUpdateSendsTheCodesOfTheChosenCapsulesBetweenTwoTypes()
        {
            Guid choisie = Guid.NewGuid();
            var capsules = new List<Capsule>
            {
                new Capsule { Id = Guid.NewGuid(), Code = "C1" },
                new Capsule { Id = choisie, Code = "C2" },
            };
            Assert.Equal(new[] { "C2" }, CapsuleRules.DonnerCodesCapsules(new List<Guid> { choisie }, capsules));

            var origine = CapsuleRules.ConvertirEnTypeCapsule(CapsuleListeCst.TypeCapsuleListeEnum.CapsuleFournisseurBanale);
            var destination = CapsuleRules.ConvertirEnTypeCapsule(CapsuleListeCst.TypeCapsuleListeEnum.CapsuleSortie);
            Assert.Equal(ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale, origine);
            Assert.True(CapsuleRules.ControlerSourceDestinationDifferent(origine, destination).IsSuccess);
            Assert.True(CapsuleRules.ControlerChangementTypeCapsulePossible(new List<EntrFisc> { new EntrFisc() }, origine, destination).IsSuccess);
        }

        [Fact]
        public void The_same_type_at_both_ends_is_refused()
        {
            Assert.False(CapsuleRules.ControlerSourceDestinationDifferent(ParametreCst.TypeCapsuleEnum.CapsuleSortie, ParametreCst.TypeCapsuleEnum.CapsuleSortie).IsSuccess);
        }

        [Fact]
        public void Between_supplier_kinds_a_warehouse_paying_them_differently_refuses_the_change()
        {
            var entrepots = new List<EntrFisc>
            {
                new EntrFisc { ModePaieCapsBanal = ParametreCst.ModePaieCapsEnum.ACH, ModePaieCapsPerso = ParametreCst.ModePaieCapsEnum.ACH },
                new EntrFisc { ModePaieCapsBanal = ParametreCst.ModePaieCapsEnum.ACH, ModePaieCapsPerso = ParametreCst.ModePaieCapsEnum.ACHFM },
            };
            Assert.False(CapsuleRules.ControlerChangementTypeCapsulePossible(entrepots,
                ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee, ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale).IsSuccess);
        }
    }
}
