using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs
{
    /// <summary>
    /// Builds the role entries shown for a staff member.
    /// </summary>
    internal static class RoleEntrepriseUITransformation
    {
        /// <summary>
        /// Transformer une liste de rôle en liste de rôle entreprise. un role peut être sélectionnés
        /// </summary>
        /// <param name="listeRole">liste des rôles original de toute entreprise</param>
        /// <param name="listeIdentifiantSelectionne">liste des rôles séléctionnés</param>
        /// <returns>liste de rôle entreprise</returns>
        internal static List<RoleEntrepriseUI> RolesVersRolesEntrepriseUI(List<Role> listeRole, List<Guid> listeIdentifiantSelectionne)
        {
            List<RoleEntrepriseUI> listeRetour = new List<RoleEntrepriseUI>();

            // Output keeps the order of listeRole, one entry per role, so duplicate roles give
            // duplicate entries; an empty list returns an empty list.
            foreach (Role role in listeRole)
            {
                RoleEntrepriseUI roleUI = new RoleEntrepriseUI
                {
                    LibelleRole = role.Libelle,
                    RoleId = role.Id,
                    EstSelectionne = listeIdentifiantSelectionne == null ? false : listeIdentifiantSelectionne.Exists(r => GuidHelper.IsEqual(r, role.Id))
                };

                listeRetour.Add(roleUI);
            }

            return listeRetour;
        }
    }
}
