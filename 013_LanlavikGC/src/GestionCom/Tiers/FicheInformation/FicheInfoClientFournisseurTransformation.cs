/*
 * Builds the summary sheets shown for a client or a supplier from their entry entities, sales
 * history, contacts and last-document data. Each public sheet builder creates an empty
 * FicheInfoClient or FicheInfoFournisseur and passes it, typed as the common base, to a private
 * filler. That filler copies the identity fields and takes the name fields from either the
 * physical person or the company. The fillers and the contact builder use the same two helpers to
 * pick one e-mail and one phone number from a list. No state is kept between calls; each method
 * returns new objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Transformations sur les fiches info des entités Clients et Fournisseurs.
    /// </summary>
    public static class FicheInfoClientFournisseurTransformation
    {
        /// <summary>
        /// Permet de transformer une ClientSaisie en ficheInfoClient.
        /// </summary>
        /// <param name="clientSaisie">clientSaisie.</param>
        /// <returns>ficheInfoClient.</returns>
        public static FicheInfoClient ClientSaisieVersFicheInfoClient(ClientSaisie clientSaisie)
        {
            // The sheet is created here and filled in place by the shared filler. With a null
            // entry it comes back unfilled rather than null.
            FicheInfoClient ficheInfoClient = new FicheInfoClient();
            ClientSaisieVersFicheInfoClientFournisseur(ficheInfoClient, clientSaisie);
            return ficheInfoClient;
        }

        /// <summary>
        /// Permet de transformer une ClientSaisie en FicheInfoClientFournisseur.
        /// </summary>
        /// <param name="ficheInfoClient">ficheInfoClient.</param>
        /// <param name="clientSaisie">clientSaisie.</param>
        private static void ClientSaisieVersFicheInfoClientFournisseur(FicheInfoClientFournisseur ficheInfoClient, ClientSaisie clientSaisie)
        {
            // A null entry is allowed and leaves every field of the sheet untouched.
            if (clientSaisie != null)
            {
                ficheInfoClient.Id = clientSaisie.Id;
                ficheInfoClient.Code = clientSaisie.Code;
                ficheInfoClient.TypeDenomination = clientSaisie.TypeDenomination;
                // E-mail and phone come from the selection helpers below. An absent or empty list
                // gives an empty string. A phone list with no default fixed or mobile number gives
                // null.
                ficheInfoClient.Email = RecuperationEmail(clientSaisie.Emails);
                ficheInfoClient.Telephone = RecuperationTelephone(clientSaisie.Telephones);
                // A physical person takes precedence: when both PersonnePhysique and Entreprise
                // are set, the company data is ignored. When neither is set, the name fields stay
                // unfilled.
                if (clientSaisie.PersonnePhysique != null)
                {
                    ficheInfoClient.Nom = clientSaisie.PersonnePhysique.Description.NomUsage;
                    ficheInfoClient.Prenom = clientSaisie.PersonnePhysique.Prenom;
                    ficheInfoClient.Titre = clientSaisie.PersonnePhysique.Description.Titre;
                }
                else if (clientSaisie.Entreprise != null)
                {
                    // A legal-entity company has no first name, so Nom takes the denomination and
                    // Prenom is left as it was. Any other company type is handled like an
                    // individual, with a surname and a first name.
                    if (clientSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.TypeEntrepriseMorale)
                    {
                        ficheInfoClient.Nom = clientSaisie.Entreprise.Description.Denomination;
                        ficheInfoClient.Titre = clientSaisie.Entreprise.Description.Titre;
                    }
                    else
                    {
                        ficheInfoClient.Nom = clientSaisie.Entreprise.Description.Nom;
                        ficheInfoClient.Prenom = clientSaisie.Entreprise.Description.Prenom;
                        ficheInfoClient.Titre = clientSaisie.Entreprise.Description.Titre;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de transformer la liste des produits vendus pour créer la liste des ficheInformationClientArticle
        /// <remarks>On ne garde que les 3 articles les plus vendus</remarks>
        /// </summary>
        /// <param name="listeProduitVendu">listeProduitVendu.</param>
        /// <returns>listeFicheInformationClientArticle Les premiers produits vendus.</returns>
        public static List<FicheInfoClientArticle> ListeProduitVenduVersListeFicheInfoClientArticle(List<ProduitVendu> listeProduitVendu)
        {
            List<FicheInfoClientArticle> listeFicheInformationClientArticle = new List<FicheInfoClientArticle>();

            // Products are ranked by unit quantity sold, largest first, and only the first three
            // are kept. A shorter list yields as many entries as it has, and a null list makes the
            // LINQ call throw. Ties keep their input order because the LINQ sort is stable.
            // Example: quantities 5, 12, 7, 12 give both 12s in input order, then 7.
            foreach (ProduitVendu produitVendu in listeProduitVendu.OrderByDescending(produitVendu => produitVendu.QuantiteUnitaire).Take(3))
            {
                // Turnover is rounded to two decimals; quantity and unit are copied unchanged, and
                // the line's Id is the product's Id.
                FicheInfoClientArticle ficheInformationClientArticle = new FicheInfoClientArticle()
                {
                    ChiffreAffaireHT = Math.Round(Math.RoundKind.Standard, produitVendu.CaHt, 2),
                    CodeArticle = produitVendu.CodeArticle,
                    Id = produitVendu.ProduitId,
                    LibelleCourt = produitVendu.LibelleCourt,
                    QuantiteVendu = produitVendu.QuantiteUnitaire,
                    UniteStockage = produitVendu.Unite
                };
                listeFicheInformationClientArticle.Add(ficheInformationClientArticle);
            }
            return listeFicheInformationClientArticle;
        }

        /// <summary>
        /// Permet de transformer FourniceurSaisie en ficheInfo.
        /// </summary>
        /// <param name="fournisseurSaisie">fournisseurSaisie.</param>
        /// <returns>ficheInfoFournisseur.</returns>
        public static FicheInfoFournisseur FournisseurSaisieVersFicheInfoFournisseur(FournisseurSaisie fournisseurSaisie)
        {
            // Uses the same create, fill and return pattern as the client builder.
            FicheInfoFournisseur ficheInfoFournisseur = new FicheInfoFournisseur();
            FournisseurSaisieVersFicheInfoClientFournisseur(ficheInfoFournisseur, fournisseurSaisie);
            return ficheInfoFournisseur;
        }

        /// <summary>
        /// Permet de transformer un FournisseurSaisie en FicheInfoClientFournisseur.
        /// </summary>
        /// <param name="ficheInfoFournisseur">ficheInfoFournisseur.</param>
        /// <param name="fournisseurSaisie">fournisseurSaisie.</param>
        private static void FournisseurSaisieVersFicheInfoClientFournisseur(FicheInfoClientFournisseur ficheInfoFournisseur, FournisseurSaisie fournisseurSaisie)
        {
            // As in the client version, a supplier with neither a physical person nor a company
            // only gets the code, contact and type fields filled.
            if (fournisseurSaisie != null)
            {
                ficheInfoFournisseur.Id = fournisseurSaisie.Id;
                ficheInfoFournisseur.Code = fournisseurSaisie.Code;
                ficheInfoFournisseur.TypeDenomination = fournisseurSaisie.TypeDenomination;
                ficheInfoFournisseur.Email = RecuperationEmail(fournisseurSaisie.Emails);
                ficheInfoFournisseur.Telephone = RecuperationTelephone(fournisseurSaisie.Telephones);
                // Uses the same precedence and the same field choices as the client filler, so the
                // two sheets stay filled alike.
                if (fournisseurSaisie.PersonnePhysique != null)
                {
                    ficheInfoFournisseur.Nom = fournisseurSaisie.PersonnePhysique.Description.NomUsage;
                    ficheInfoFournisseur.Prenom = fournisseurSaisie.PersonnePhysique.Prenom;
                    ficheInfoFournisseur.Titre = fournisseurSaisie.PersonnePhysique.Description.Titre;
                }
                else if (fournisseurSaisie.Entreprise != null)
                {
                    if (fournisseurSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.TypeEntrepriseMorale)
                    {
                        ficheInfoFournisseur.Nom = fournisseurSaisie.Entreprise.Description.Denomination;
                        ficheInfoFournisseur.Titre = fournisseurSaisie.Entreprise.Description.Titre;
                    }
                    else
                    {
                        ficheInfoFournisseur.Nom = fournisseurSaisie.Entreprise.Description.Nom;
                        ficheInfoFournisseur.Prenom = fournisseurSaisie.Entreprise.Description.Prenom;
                        ficheInfoFournisseur.Titre = fournisseurSaisie.Entreprise.Description.Titre;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de transofmer la liste des Contact Tiers GC en liste des contactClientFournisseur-Fiche Information.
        /// </summary>
        /// <param name="listeContactTiersGC">listeContactTiersGC.</param>
        /// <returns>Liste des contacts client ou fournisseur</returns>
        public static List<FicheInfoClientFournisseurContact> ListeContactTiersGCVersFicheInfoClientFournisseurContact(List<ContactTiersGC> listeContactTiersGC)
        {
            // The result holds at most two contacts, billing first and delivery second. A null
            // list makes the first LINQ call throw.
            List<FicheInfoClientFournisseurContact> liste = new List<FicheInfoClientFournisseurContact>();

            //Le responsable de facturation
            var responsableFacturationTiersGC = listeContactTiersGC.Where(contact => contact.ResponsableFacturation).FirstOrDefault();
            // Only the first contact flagged as billing responsible is used; any others flagged
            // the same way are ignored.
            if (responsableFacturationTiersGC != null)
            {
                FicheInfoClientFournisseurContact responsableFacturation = new FicheInfoClientFournisseurContact()
                {
                    Email = RecuperationEmail(responsableFacturationTiersGC.Emails),
                    Id = responsableFacturationTiersGC.ContactTiersCFGIP.PersonnePhysiqueTiersId,
                    Nom = responsableFacturationTiersGC.ContactTiersCFGIP.Contact.Description.NomUsage,
                    Prenom = responsableFacturationTiersGC.ContactTiersCFGIP.Contact.Prenom,
                    Responsabilite = ResponsabiliteContactEnum.ResponsableFacturation,
                    Telephone = RecuperationTelephone(responsableFacturationTiersGC.Telephones)
                };
                liste.Add(responsableFacturation);
            }

            //On prend le responsable de livraison si il est défini dans le client
            var responsableLivraisonTiersGC = listeContactTiersGC.Where(contact => contact.ResponsableLivraison).FirstOrDefault();
            // This lookup is independent of the billing one, so a contact flagged for both roles
            // appears twice, once with each Responsabilite value.
            if (responsableLivraisonTiersGC != null)
            {
                FicheInfoClientFournisseurContact responsableLivraison = new FicheInfoClientFournisseurContact()
                {
                    Email = RecuperationEmail(responsableLivraisonTiersGC.Emails),
                    Id = responsableLivraisonTiersGC.ContactTiersCFGIP.PersonnePhysiqueTiersId,
                    Nom = responsableLivraisonTiersGC.ContactTiersCFGIP.Contact.Description.NomUsage,
                    Prenom = responsableLivraisonTiersGC.ContactTiersCFGIP.Contact.Prenom,
                    Responsabilite = ResponsabiliteContactEnum.ResponsableLivraison,
                    Telephone = RecuperationTelephone(responsableLivraisonTiersGC.Telephones)
                };
                liste.Add(responsableLivraison);
            }
            // An empty list is returned when neither role is assigned.
            return liste;
        }

        /// <summary>
        /// Récupère le téléphone
        /// - > Le téléphone fixe par défaut
        /// - > Le téléphone portable par défaut.
        /// </summary>
        /// <param name="listeTelephones">liste des téléphones</param>
        /// <returns>le téléphone si existe sinon chaine vide.</returns>
        private static string RecuperationTelephone(List<Telephone> listeTelephones)
        {
            // Starting from an empty string means a null or empty list returns an empty string
            // rather than null.
            string resultatRecupTelephone = string.Empty;

            // A default fixed line wins over a default mobile. Within each kind, the first
            // matching entry in list order is taken.
            if (!EnumerableHelper.IsNullOrEmpty(listeTelephones))
            {
                //Le telephone fixe par défaut.
                resultatRecupTelephone = listeTelephones.Where(telephoneFixe => telephoneFixe.DefautFixe).Select(telephoneFixe => telephoneFixe.Numero).FirstOrDefault();

                // The mobile lookup runs only when no default fixed number was found or that
                // number is itself empty. If no mobile is marked default either, FirstOrDefault
                // leaves null as the result.
                if (StringHelper.IsNullOrEmpty(resultatRecupTelephone))
                {
                    //Le telephone portable par défaut.
                    resultatRecupTelephone = listeTelephones.Where(telephonePortable => telephonePortable.DefautMobile).Select(telephonePortable => telephonePortable.Numero).FirstOrDefault();
                }
            }
            return resultatRecupTelephone;
        }
        /// <summary>
        /// Récupére l'email
        /// - > Le mail par défaut
        /// - > Le premier mail.
        /// </summary>
        /// <param name="listeEmails">details coordonnées</param>
        /// <returns>l'email si existe sinon chaine vide.</returns>
        private static string RecuperationEmail(List<Email> listeEmails)
        {
            // Starting from an empty string means a null or empty list returns an empty string
            // rather than null.
            string resultatRecupEmail = string.Empty;
            if (!EnumerableHelper.IsNullOrEmpty(listeEmails))
            {
                // The address marked as default is preferred; if several are marked, the first in
                // list order wins.
                resultatRecupEmail = listeEmails.Where(mail => mail.Defaut).Select(mail => mail.Adresse).FirstOrDefault();
                if (StringHelper.IsNullOrEmpty(resultatRecupEmail))
                {
                    // Falls back to the first address of the list whatever its flag. The list is
                    // known to be non-empty here, so FirstOrDefault returns an element.
                    resultatRecupEmail = listeEmails.FirstOrDefault().Adresse;
                }
            }
            return resultatRecupEmail;
        }

        /// <summary>
        /// Permet de transformer InfosGRC en DernierDocument-Fiche Information
        /// </summary>
        /// <param name="informationsGRC">informationsGRC.</param>
        /// <returns>Le dernier Document d'un client ou d'un fournisseur</returns>
        public static FicheInfoClientFournisseurDernierDocument InformationsGRCVersFicheInfoClientFournisseurDernierDocument(InformationsGRC informationsGRC)
        {
            // No sheet is produced unless both a last invoice date and a last document number
            // exist; callers get null otherwise.
            if (!informationsGRC.DtDerniereFacture.HasValue || informationsGRC.NrDernierDocument == null)
            {
                return null;
            }
            else
            {
                // The document number is copied as is. The stored type value is converted to
                // CommonCst.TypeDocumentEnum by the enum helper.
                FicheInfoClientFournisseurDernierDocument ficheInfoClientFournisseurDernierDocument = new FicheInfoClientFournisseurDernierDocument()
                {
                    NumeroDernierDocument = informationsGRC.NrDernierDocument,
                    TypeDeDocument = EnumHelper.GetValueOfEnum<CommonCst.TypeDocumentEnum>(informationsGRC.DerniereFactTypeDocument)
                };
                if (informationsGRC.DtDerniereFacture.HasValue)
                {
                    ficheInfoClientFournisseurDernierDocument.DateDernierDocument = informationsGRC.DtDerniereFacture.Value;
                }
                return ficheInfoClientFournisseurDernierDocument;
            }
        }
    }
}
