// Missing from the first commit, written from its caller (part 014 CollaborateurGCService): the GC's rules on the users of the
// CFGIP directory: the user that carries a collaborator's roles, the support (IAH) accounts and the users a licence hides.
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;

namespace Lanlavik.GC.Common.Tiers
{
    public static partial class UtilisateurRules
    {
        /// <summary>
        /// The codes of the support (IAH) accounts. No file shows them (they are the maker's own logins): none is named, so
        /// CollaborateurGCService.AjouterCollaborateursIAH creates none.
        /// </summary>
        public static IEnumerable<string> DonnerCodesUtilisateursIAH()
        {
            return new List<string>();
        }

        /// <summary>The user of that id carrying only the roles given (a copy of the list).</summary>
        public static Utilisateur CreerUtilisateurParIdEtRoles(Guid utilisateurId, List<Guid> rolesIds)
        {
            return new Utilisateur { Id = utilisateurId, Roles = new List<Guid>(rolesIds ?? new List<Guid>()) };
        }

        /// <summary>The codes of the users the licence hides from the lists; only a licence that holds hides any.</summary>
        public static IEnumerable<string> DonnerCodesUtilisateursMasques(LicenceProviderParInstalledLicence licenceProvider)
        {
            Requires.NotNull(licenceProvider, "licenceProvider");
            return licenceProvider.EstLicenceValide ? licenceProvider.DonnerCodesUtilisateursMasques() : new List<string>();
        }
    }
}
