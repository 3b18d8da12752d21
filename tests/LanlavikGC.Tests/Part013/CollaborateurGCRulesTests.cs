using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CollaborateurGCRulesTests
    {
        [Fact]
        public void NewCollaboratorIsAShopUserOnItsOwnPerson()
        {
            var collaborateur = new CollaborateurGC();
            CollaborateurGCRules.Initialiser(collaborateur);
            Assert.Equal(CommonCst.DroitSaisieCollaborateurEnum.Magasin, collaborateur.DroitSaisie);
            Assert.True(collaborateur.GestionRolesTiers.EstCollaborateur);
            Assert.Equal(collaborateur.PersonnePhysique.Id, collaborateur.Id);
        }

        [Fact]
        public void DomainAdministratorCannotBeHiddenNorLeaveGC()
        {
            Assert.True(CollaborateurGCRules.ControlerModificationCollaborateurAdmin(true, true, true, false, true, false)
                .HasViolations(BusinessErrorKindsGestionCom.Collaborateur.AdministrateurDomaineNonInutilisableOuInvisible));
            Assert.True(CollaborateurGCRules.ControlerModificationCollaborateurAdmin(true, true, false, false, false, false)
                .HasViolations(BusinessErrorKindsGestionCom.Collaborateur.CollaborateurAdminDoitEtreUtilisateur));
            Assert.True(CollaborateurGCRules.ControlerModificationCollaborateurAdmin(false, false, false, true, true, true).IsSuccess);
        }

        [Fact]
        public void CodeFirstNameAndUsageName()
        {
            var collaborateur = new CollaborateurGC { Code = "A1", PersonnePhysique = new PersonnePhysique { Prenom = "Marie", Description = new PersonnePhysiqueDescription { NomUsage = "Durand" } } };
            Assert.Equal("A1 - Marie Durand", CollaborateurGCRules.DonnerCodePrenomNom(collaborateur));
        }
    }
}
