using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.Common.Tiers
{
    /// <summary>Rules on a third party's company (its CFGIP entity): a new company, its excise number, its SIRET.</summary>
    public static partial class EntrepriseRules
    {
        /// <summary>
        /// Gives a new company its identifier, contact details, export identity (same identifier),
        /// a description dated today with an empty head-office address, as PersonnePhysiqueRules
        /// does for a person.
        /// </summary>
        public static void Initialiser(Entreprise entrepriseAInitialiser)
        {
            entrepriseAInitialiser.Id = Guid.NewGuid();
            entrepriseAInitialiser.Coordonnees = new Coordonnees { Id = Guid.NewGuid() };
            entrepriseAInitialiser.TiersExport = new TiersExport { Id = entrepriseAInitialiser.Id };
            entrepriseAInitialiser.Description = new EntrepriseDescription { EntrepriseId = entrepriseAInitialiser.Id, DateDescription = DateTime.Today };
            entrepriseAInitialiser.Description.AdresseSiegeSocial = new Adresse { Id = Guid.NewGuid() };
        }

        /// <summary>An excise number: two letters (the country) followed by eleven letters or digits.</summary>
        public static bool VerifierFormatNumeroAccise(string numeroAccise)
        {
            return numeroAccise != null && Regex.IsMatch(numeroAccise, "^[A-Za-z]{2}[0-9A-Za-z]{11}$");
        }

        /// <summary>The SIRET: the SIREN followed by the establishment's NIC.</summary>
        public static string DonnerSiret(string siren, string nic)
        {
            return string.Concat(siren, nic);
        }

        /// <summary>(Chorus Pro sending) A SIRET is valid when it holds 14 digits whose Luhn key is right.</summary>
        public static bool EstSiretValide(string siret)
        {
            if (siret == null || !Regex.IsMatch(siret, "^[0-9]{14}$"))
            {
                return false;
            }
            int somme = 0;
            for (int i = 0; i < siret.Length; i++)
            {
                int chiffre = siret[siret.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    chiffre *= 2;
                    if (chiffre > 9) chiffre -= 9;
                }
                somme += chiffre;
            }
            return somme % 10 == 0;
        }
    }

    /// <summary>Rules on the invoicing company (the user's own company).</summary>
    public static class EntrepriseFacturanteRules
    {
        public static string DonnerSiret(EntrepriseFacturante entrepriseFacturante)
        {
            return EntrepriseRules.DonnerSiret(entrepriseFacturante.Dossier.Entreprise.Siren, entrepriseFacturante.Etablissement?.Nic);
        }

        /// <summary>
        /// Gives the company every part its entry screen edits (written from its callers, the invoicing company screen of 015, on
        /// a new company and on one just loaded): its file, the file's company with its description, registered office address,
        /// accounting information and contact details, and its establishment; the parts it already has are kept.
        /// </summary>
        public static void Initialiser(EntrepriseFacturante entrepriseFacturante)
        {
            if (entrepriseFacturante == null)
            {
                return;
            }
            if (entrepriseFacturante.Dossier == null)
            {
                entrepriseFacturante.Dossier = new Dossier();
            }
            if (entrepriseFacturante.Dossier.Entreprise == null)
            {
                entrepriseFacturante.Dossier.Entreprise = new Entreprise();
            }
            Entreprise entreprise = entrepriseFacturante.Dossier.Entreprise;
            if (entreprise.Description == null)
            {
                entreprise.Description = new EntrepriseDescription();
            }
            if (entreprise.Description.AdresseSiegeSocial == null)
            {
                entreprise.Description.AdresseSiegeSocial = new Adresse();
            }
            if (entreprise.Description.InformationsComptables == null)
            {
                entreprise.Description.InformationsComptables = new EntrepriseDescriptionInfosComptables();
            }
            if (entreprise.Coordonnees == null)
            {
                entreprise.Coordonnees = new Coordonnees();
            }
            if (entrepriseFacturante.Etablissement == null)
            {
                entrepriseFacturante.Etablissement = new Etablissement();
            }
        }

        /// <summary>The name the company goes by (that of its folder's company description).</summary>
        public static string DonnerRaisonSociale(this EntrepriseFacturante entrepriseFacturante)
        {
            return EntrepriseDescriptionRules.DonnerNom(entrepriseFacturante.Dossier.Entreprise.Description);
        }
    }
}

namespace Lanlavik.GC.Common.Tiers
{
    /// <summary>Rules on a company's description.</summary>
    public static partial class EntrepriseDescriptionRules
    {
        /// <summary>The name a company goes by: a legal entity its trading name, any other kind its surname.</summary>
        public static string DonnerNom(EntrepriseDescription description)
        {
            return description.TypeEntreprise == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.TypeEntrepriseMorale ? description.Denomination : description.Nom;
        }
    }
}
