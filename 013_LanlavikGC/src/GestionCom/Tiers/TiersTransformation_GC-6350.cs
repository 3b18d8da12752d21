/*
 * Builds Client and Fournisseur entities from ClientSaisie and FournisseurSaisie objects.
 * ClientSaisieVersClient chooses between the natural-person and company descriptions, derives Nom,
 * NomComplet and the billing address through AdresseRules, keeps at most the first delivery
 * address, and then copies the billing, EDI, excise and GRC settings.
 * FournisseurSaisieVersFournisseur follows the same person-or-company split but flattens the
 * address into separate fields. It resolves the title label through the supplied
 * ITiersTransformationFournisseurDonnees and merges that lookup's result into the BusinessResult
 * it returns. Both methods yield a null entity for null input.
 */
using System;
using System.Linq;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static partial class TiersTransformation
    {
    
        public static Client ClientSaisieVersClient(ClientSaisie clientSaisie, FamilleTiers familleTiers)
        {
            // Returns null for null input. Otherwise the person branch is taken when
            // PersonnePhysique is set, and the else branch reads Entreprise without a check, so
            // one of the two must be present.
            Client client = null;
            if (clientSaisie != null)
            {
                client = new Client();
                client.Id = clientSaisie.Id;
                client.Code = clientSaisie.Code;

                if (clientSaisie.PersonnePhysique != null)
                {
                    client.Nom = clientSaisie.PersonnePhysique.Description.NomUsage;
                    // AdresseRules builds the billing address from the description address, the
                    // person's email and the client's telephones. Nom and Prenom are then
                    // overwritten on that result, so it must not be null.
                    client.AdrFact = AdresseRules.AdresseCFGIPEtCoordonneesVersAdressePostale(clientSaisie.PersonnePhysique.Description.Adresse, clientSaisie.PersonnePhysique.Coordonnees.Email, clientSaisie.Telephones);
                    client.AdrFact.Nom = clientSaisie.PersonnePhysique.Description.NomUsage;
                    client.AdrFact.Prenom = clientSaisie.PersonnePhysique.Prenom;
                    // For example, NomUsage "ABC" with Prenom null gives "ABC ", which TrimEnd
                    // turns into "ABC".
                    client.NomComplet = clientSaisie.PersonnePhysique.Description.NomUsage + " " + clientSaisie.PersonnePhysique.Prenom;
                    client.NomComplet = client.NomComplet.TrimEnd();

                    if (clientSaisie.PersonnePhysique.TiersExport != null)
                    {
                        client.NrIdentification = clientSaisie.PersonnePhysique.TiersExport.NrIdentification;
                    }
                }
                else
                {
                    // Nom is set first from Description.Nom and then replaced below according to
                    // TypeEntreprise; NrTva is only filled in this company branch.
                    client.Nom = clientSaisie.Entreprise.Description.Nom;
                    client.AdrFact = AdresseRules.AdresseCFGIPEtCoordonneesVersAdressePostale(clientSaisie.Entreprise.Description.AdresseSiegeSocial, clientSaisie.Entreprise.Coordonnees.Email, clientSaisie.Telephones);
                    client.AdrFact.Nom = clientSaisie.Entreprise.Description.Nom;
                    client.AdrFact.Prenom = clientSaisie.Entreprise.Description.Prenom;
                    client.NrTva = clientSaisie.Entreprise.NrTvaIntracommunautaire;

                    // For TypeDenomination.Entreprise, the Denomination becomes Nom, AdrFact.Nom
                    // and NomComplet. Any other type joins Nom and Prenom with a space for all
                    // three; for example, "ABC" and "D" give "ABC D".
                    if (clientSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.Entreprise)
                    {
                        client.Nom = clientSaisie.Entreprise.Description.Denomination;
                        client.AdrFact.Nom = clientSaisie.Entreprise.Description.Denomination;
                        client.NomComplet = clientSaisie.Entreprise.Description.Denomination;
                    }
                    else
                    {
                        client.Nom = clientSaisie.Entreprise.Description.Nom + " " + clientSaisie.Entreprise.Description.Prenom;
                        client.AdrFact.Nom = client.Nom;
                        client.NomComplet = client.Nom;
                    }

                    if (clientSaisie.Entreprise.TiersExport != null)
                    {
                        client.NrIdentification = clientSaisie.Entreprise.TiersExport.NrIdentification;
                    }
                }

                // REGLE : Seul la première adresse de livraison saisie est enregistrée
                // en base de données. On ne gère pas les adresses de livraison pour l'instant.
                //
                if (clientSaisie.AdressesLivraison.Any())
                {
                    // The delivery email is the first Emails entry of the first delivery address,
                    // or an empty string when that address has none; the telephones also come from
                    // that first address.
                    string Mail = string.Empty;
                    if (clientSaisie.AdressesLivraison.FirstOrDefault().Emails.Any())
                    {
                        Mail = clientSaisie.AdressesLivraison.FirstOrDefault().Emails.FirstOrDefault().Adresse;
                    }
                    client.AdrLiv = AdresseRules.AdresseCFGIPEtCoordonneesVersAdressePostale(clientSaisie.AdressesLivraison.FirstOrDefault().Adresse, Mail, clientSaisie.AdressesLivraison.FirstOrDefault().Telephones);
                }

                client.Inutilisable = clientSaisie.Inutilisable;
                client.FamilleTiersId = clientSaisie.FamilleTiersId;  
                // InformationsGRC, InformationsFacturation, InformationsEDI and
                // InformationsAccises are all read without null checks, so every one of them must
                // be set on the input.
                client.DtCre = clientSaisie.InformationsGRC.DtCreation;
                client.PaysTxId = clientSaisie.InformationsFacturation.PaysTaxationId;  // Ou code pays
                client.RemisePied = Convert.ToDouble(clientSaisie.InformationsFacturation.RemisePied, CultureInfo.InvariantCulture);
                client.RemiseLigne = Convert.ToDouble(clientSaisie.InformationsFacturation.RemiseLigne, CultureInfo.InvariantCulture);
                client.GereDematerialisationFacture = clientSaisie.InformationsEDI.DematerialisationFactures;
                client.CategorieTarifaire = clientSaisie.InformationsFacturation.CategorieTarifaire;
                client.NumUT = clientSaisie.InformationsAccises.NrUT;
                client.EnvoyerMailDocTPV = clientSaisie.InformationsGRC.EnvoyerMailDocTPV;
                client.FamilleTiers = familleTiers; // Ajout de la famille tiers à l'entité pour permettre le contrôle du grps compatible
            }

            return client;
        }

        public static BusinessResult<Fournisseur> FournisseurSaisieVersFournisseur(FournisseurSaisie fournisseurSaisie, ITiersTransformationFournisseurDonnees fournisseurDonnees)
        {
            // A result object is returned even for null input; in that case its Value is null.
            BusinessResult<Fournisseur> result = new BusinessResult<Fournisseur>();
            Fournisseur fournisseur = null;
            if (fournisseurSaisie != null)
            {
                fournisseur = new Fournisseur();
                fournisseur.Id = fournisseurSaisie.Id;
                fournisseur.Code = fournisseurSaisie.Code;
                fournisseur.Inutilisable = fournisseurSaisie.Inutilisable;

                // The branch is chosen by TypeDenomination rather than by which of
                // PersonnePhysique or Entreprise is non-null, so the object matching the selected
                // value must be set.
                if (fournisseurSaisie.TypeDenomination == TypeDenomination.PersonnePhysique)
                {
                    fournisseur.Nom = fournisseurSaisie.PersonnePhysique.Description.NomUsage;
                    fournisseur.Prenom = fournisseurSaisie.PersonnePhysique.Prenom;
                    fournisseur.AdresseLibelle = fournisseurSaisie.PersonnePhysique.Description.Adresse.LibelleAdresse;
                    fournisseur.AdresseComplement = fournisseurSaisie.PersonnePhysique.Description.Adresse.Complement;
                    fournisseur.CodePostal = fournisseurSaisie.PersonnePhysique.Description.Adresse.CodePostal;
                    fournisseur.Ville = fournisseurSaisie.PersonnePhysique.Description.Adresse.Commune;
                    fournisseur.PaysCodeIsoId = fournisseurSaisie.PersonnePhysique.Description.Adresse.Pays;

                    // The title label is looked up through fournisseurDonnees. Its messages are
                    // merged into result, but its Value is assigned even when the lookup failed,
                    // so callers must check result before relying on Titre.
                    var titreResult = fournisseurDonnees.DonnerLibelleTitre(fournisseurSaisie.PersonnePhysique.Description.Titre);
                    result.Merge(titreResult);
                    fournisseur.Titre = titreResult.Value;
                }
                else
                {
                    // For TypeDenomination.Entreprise, the Denomination replaces Nom; otherwise
                    // Nom stays Description.Nom and Prenom is kept separately. The excise and VAT
                    // numbers are filled only in this branch.
                    fournisseur.Nom = fournisseurSaisie.Entreprise.Description.Nom;
                    if (fournisseurSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.Entreprise)
                    {
                        fournisseur.Nom = fournisseurSaisie.Entreprise.Description.Denomination;
                    }
                    fournisseur.Prenom = fournisseurSaisie.Entreprise.Description.Prenom;
                    fournisseur.AdresseLibelle = fournisseurSaisie.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse;
                    fournisseur.AdresseComplement = fournisseurSaisie.Entreprise.Description.AdresseSiegeSocial.Complement;
                    fournisseur.CodePostal = fournisseurSaisie.Entreprise.Description.AdresseSiegeSocial.CodePostal;
                    fournisseur.Ville = fournisseurSaisie.Entreprise.Description.AdresseSiegeSocial.Commune;
                    fournisseur.PaysCodeIsoId = fournisseurSaisie.Entreprise.Description.AdresseSiegeSocial.Pays;
                    fournisseur.NrAccise = fournisseurSaisie.InformationsAccises.NrAcciseDeclarant;
                    fournisseur.NrTVA = fournisseurSaisie.Entreprise.NrTvaIntracommunautaire;
                    
                    var titreResult = fournisseurDonnees.DonnerLibelleTitre(fournisseurSaisie.Entreprise.Description.Titre);
                    result.Merge(titreResult);
                    fournisseur.Titre = titreResult.Value;
                }
            }
            // Value is assigned after both branches, so any merged lookup errors and the built
            // entity are returned together.
            result.Value = fournisseur;
            return result;
        }

    }
}
