/*
 * Sets the maximum lengths of the person name fields and address fields from shared size
 * constants, then passes the contact-details fields to CoordonneesViewRules.
 */
using System;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Règles pour les vues dérivées du tiers.
    /// </summary>
    internal static class PersonnePhysiqueViewRules
    {
        /// <summary>
        /// The limits are set on the views' static property descriptors, so one call applies them
        /// to every instance of these views.
        /// </summary>
        internal static void EtablirTailleChamps()
        {
            PersonnePhysiqueView.PrenomProperty.MaxLength = CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            PersonnePhysiqueDescriptionView.NomUsageProperty.MaxLength = CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;

            AdresseView.LibelleAdresseProperty.MaxLength = CommonCst.TailleDonnees.ADRESSE_TAILLE;
            AdresseView.ComplementProperty.MaxLength = CommonCst.TailleDonnees.COMPLEMENT_ADRESSE_TAILLE;
            CoordonneesViewRules.EtablirTailleChamps();
        }
    }
}
