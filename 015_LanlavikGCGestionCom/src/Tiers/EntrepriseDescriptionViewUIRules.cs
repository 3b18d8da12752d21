using System;
using System.Windows;

using IW.Data.Common;
using IW.Data.Rules;
using IW.Data.Service;
using IW.ServiceModel;
using COMMON=Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
	using CFGIP=Lanlavik.CFGIP.General;
	/// <summary>
    /// Classe contenant l'ensemble des méthodes manipulant la classe EntrepriseDescriptionView
	/// </summary>
	public static class EntrepriseDescriptionViewUIRules
	{
        /// <summary>
        /// Permet de nettoyer les propriétés de l'entrepriseDescriptionView à null en fonction du type de l'entreprise.
        /// </summary>
        /// <param name="entrepriseDescriptionView">L'entreprise description à nettoyer.</param>
        public static void NettoyerEntrepriseDescriptionSelonType(CFGIP.Tiers.EntrepriseDescriptionView entrepriseDescriptionView)
        {
            Requires.NotNull(entrepriseDescriptionView, "entrepriseDescriptionView");

            // Each legal form keeps only its own name fields; any other enum value falls through
            // and leaves every field as it is.
            switch (entrepriseDescriptionView.TypeEntreprise)
            {
                case CFGIP.Parametres.Tiers.TypeDenomination.PhysiqueMorale:
                    // A natural person who is also a legal entity keeps first and last name,
                    // commercial name and legal category, but no company name.
                    entrepriseDescriptionView.Denomination = null;
                    break;
                case CFGIP.Parametres.Tiers.TypeDenomination.PhysiqueNonMorale:
                    entrepriseDescriptionView.Denomination = null;
                    entrepriseDescriptionView.NomCommercial = null;
                    entrepriseDescriptionView.CategorieJuridique = null;
                    break;
                // A non-physical entity is known by its company name, so personal first and last
                // name are cleared.
                case CFGIP.Parametres.Tiers.TypeDenomination.NonPhysique:
                    entrepriseDescriptionView.Nom = null;
                    entrepriseDescriptionView.Prenom = null;
                    break;
            }
        }

        /// <summary>
        /// Permet de donner le titre, le prénom et le nom.
        /// </summary>
        /// <param name="entrepriseDescriptionView">L'entrepriseDescriptionView.</param>
        /// <param name="titre">Le titre.</param>
        /// <returns>Le titre, prénom et nom.</returns>
        public static string DonnerTitrePrenomNom(CFGIP.Tiers.EntrepriseDescriptionView entrepriseDescriptionView, string titre)
        {
            // A null view yields an empty string rather than an exception, unlike the cleaning
            // method above.
            string nomCplet = string.Empty;

            if (entrepriseDescriptionView != null)
            {
                // A temporary EntrepriseDescription is built so the shared rule can compose the
                // name; the view itself is not modified.
                nomCplet = COMMON.Tiers.EntrepriseDescriptionRules.DonnerTitrePrenomNom(new CFGIP.Tiers.EntrepriseDescription
                {
                    Nom = entrepriseDescriptionView.Nom,
                    Prenom = entrepriseDescriptionView.Prenom,
                    Denomination = entrepriseDescriptionView.Denomination,
                    TypeEntreprise = entrepriseDescriptionView.TypeEntreprise
                },
                titre);
            }
            return nomCplet;
        }

        /// <summary>
        /// Permet de donner le prénom et le nom.
        /// </summary>
        /// <param name="entrepriseDescriptionView">L'entrepriseDescriptionView.</param>
        /// <returns>Le prénom et le nom.</returns>
        public static string DonnerPrenomNom(CFGIP.Tiers.EntrepriseDescriptionView entrepriseDescriptionView)
        {
            string nomCplet = string.Empty;

            if (entrepriseDescriptionView != null)
            {
                // TypeEntreprise is not copied here, so the shared rule sees the type's default
                // value whatever the view holds.
                nomCplet = COMMON.Tiers.EntrepriseDescriptionRules.DonnerNomPrenom(new CFGIP.Tiers.EntrepriseDescription
                {
                    Nom = entrepriseDescriptionView.Nom,
                    Prenom = entrepriseDescriptionView.Prenom,
                    Denomination = entrepriseDescriptionView.Denomination,
                });
            }
            return nomCplet;
        }
    }
}
