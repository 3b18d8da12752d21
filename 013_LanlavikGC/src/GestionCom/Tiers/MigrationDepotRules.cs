/*
 * Builds tiers records (ClientSaisie, CollaborateurGC, FournisseurSaisie, Representant,
 * RepresentantFiscal, Transporteur, Vendeur) from a Stock.Depot, and turns an AdressePostale's
 * phone and fax fields into Telephone entries. Each Donner method creates or obtains the tiers,
 * loads the phone types, applies TiersRules.RemplirTiersGCAvecInfosDepot only if everything so far
 * succeeded, then fills the person or company part through a Remplir method. Those Remplir methods
 * resolve the depot's title from the list a LireListeTitreDelegate returns, then copy name,
 * address and Coordonnees from the depot. Errors are carried as BusinessResult values merged step
 * by step, and all reference data comes in through the delegate parameters.
 */
using Lanlavik.CFGIP;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class MigrationDepotRules
    {
        #region Telephones

        /// <summary>
        /// Returns between zero and five entries, in the order Telephone1, Telephone2, Telephone3,
        /// Fax1, Fax2; an empty list means the address held no usable number.
        /// </summary>
        public static IEnumerable<Telephone> ObtenirTelephones(AdressePostale adresse, IEnumerable<TypeTelephone> typesTelephone)
        {
            List<Telephone> telephones = new List<Telephone>();

            // Null, empty and whitespace-only numbers are skipped, so a blank field creates no
            // entry. Telephone1 is marked as the default landline, Telephone2 as the default
            // mobile and Fax1 as the default fax, whatever their usage type.
            if (!string.IsNullOrWhiteSpace(adresse.Telephone1))
            {
                Telephone telephone = new Telephone
                    {
                        DefautFixe = true,
                        Id = Guid.NewGuid(),
                        Numero = adresse.Telephone1,
                        TypeTelephoneId = MigrationDepotRules.ObtenirTypeTelephoneIdDepuisTypeUtilistionTelephone(adresse.TypeUtilisationTelephone1, typesTelephone)
                    };

                telephones.Add(telephone);
            }

            if (!string.IsNullOrWhiteSpace(adresse.Telephone2))
            {
                Telephone telephone = new Telephone
                {
                    DefautMobile = true,
                    Id = Guid.NewGuid(),
                    Numero = adresse.Telephone2,
                    TypeTelephoneId = MigrationDepotRules.ObtenirTypeTelephoneIdDepuisTypeUtilistionTelephone(adresse.TypeUtilisationTelephone2, typesTelephone)
                };

                telephones.Add(telephone);
            }

            // Telephone3 and Fax2 carry no default flag, and each entry gets a fresh Guid, so
            // calling this twice gives different Ids for the same numbers.
            if (!string.IsNullOrWhiteSpace(adresse.Telephone3))
            {
                Telephone telephone = new Telephone()
                {
                    Id = Guid.NewGuid(),
                    Numero = adresse.Telephone3,
                    TypeTelephoneId = MigrationDepotRules.ObtenirTypeTelephoneIdDepuisTypeUtilistionTelephone(adresse.TypeUtilisationTelephone3, typesTelephone)
                };

                telephones.Add(telephone);
            }

            if (!string.IsNullOrWhiteSpace(adresse.Fax1))
            {
                Telephone telephone = new Telephone()
                {
                    DefautFax = true,
                    Id = Guid.NewGuid(),
                    Numero = adresse.Fax1,
                    TypeTelephoneId = MigrationDepotRules.ObtenirTypeTelephoneIdDepuisTypeUtilistionFax(adresse.TypeUtilisationFax1, typesTelephone)
                };

                telephones.Add(telephone);
            }

            if (!string.IsNullOrWhiteSpace(adresse.Fax2))
            {
                Telephone telephone = new Telephone()
                {
                    Id = Guid.NewGuid(),
                    Numero = adresse.Fax2,
                    TypeTelephoneId = MigrationDepotRules.ObtenirTypeTelephoneIdDepuisTypeUtilistionFax(adresse.TypeUtilisationFax2, typesTelephone)
                };

                telephones.Add(telephone);
            }

            return telephones;
        }

        /// <summary>
        /// Maps a phone usage to the Id of a matching TypeTelephone from typesTelephone; the result
        /// is null when the usage is missing, has no case here, or CoordonneesRules finds no
        /// matching type.
        /// </summary>
        private static Guid? ObtenirTypeTelephoneIdDepuisTypeUtilistionTelephone(CommonCst.TypeUtilisationTelephoneEnum? typeUtilisation, IEnumerable<TypeTelephone> typesTelephone)
        {
            TypeTelephone typeTelephone;

            if (!typeUtilisation.HasValue)
            {
                return null;
            }
            else
            {
                // Bureau picks the professional type, Domicile the home type and Portable the
                // mobile type.
                switch (typeUtilisation.Value)
                {
                    case CommonCst.TypeUtilisationTelephoneEnum.Bureau:
                        typeTelephone = CoordonneesRules.ObtenirTypeTelephoneProfessionnel(typesTelephone);
                        break;

                    case CommonCst.TypeUtilisationTelephoneEnum.Domicile:
                        typeTelephone = CoordonneesRules.ObtenirTypeTelephoneDomicile(typesTelephone);
                        break;

                    case CommonCst.TypeUtilisationTelephoneEnum.Portable:
                        typeTelephone = CoordonneesRules.ObtenirTypeTelephoneMobile(typesTelephone);
                        break;

                    // Any other enum value gives no type instead of raising an error.
                    default:
                        return null;
                }
            }

            if (typeTelephone != null)
            {
                return typeTelephone.Id;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same shape as the phone mapping, but fax usages resolve through the fax type lookups.
        /// </summary>
        private static Guid? ObtenirTypeTelephoneIdDepuisTypeUtilistionFax(CommonCst.TypeUtilisationTelephoneEnum? typeUtilisation, IEnumerable<TypeTelephone> typesTelephone)
        {
            TypeTelephone typeTelephone;

            if (!typeUtilisation.HasValue)
            {
                return null;
            }
            else
            {
                switch (typeUtilisation.Value)
                {
                    case CommonCst.TypeUtilisationTelephoneEnum.Bureau:
                        typeTelephone = CoordonneesRules.ObtenirTypeTelephoneFaxProfessionnel(typesTelephone);
                        break;

                    // A fax has no mobile kind, so Domicile and Portable both map to the personal
                    // fax type, while Bureau maps to the professional fax type.
                    case CommonCst.TypeUtilisationTelephoneEnum.Domicile:
                    case CommonCst.TypeUtilisationTelephoneEnum.Portable:
                        typeTelephone = CoordonneesRules.ObtenirTypeTelephoneFaxPersonnel(typesTelephone);
                        break;

                    default:
                        return null;
                }
            }

            if (typeTelephone != null)
            {
                return typeTelephone.Id;
            }
            else
            {
                return null;
            }
        }

        #endregion Telephones

        #region Remplir infos depot

        /// <summary>
        /// Loads the title list first; if that load fails, its errors are returned and the personne
        /// is left untouched.
        /// </summary>
        public static BusinessResult RemplirPersonnePhysiqueAvecInfosDepot(PersonnePhysique personne, Stock.Depot depot, LireListeTitreDelegate titresProvider)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult resultTitres;
            var titres = titresProvider(out resultTitres);
            result.Merge(resultTitres);

            if (!result.IsSuccess)
            {
                return result;
            }

            // The title is matched on Id against depot.TitreId; when nothing matches, titre stays
            // null and the overload below keeps the person's current Titre.
            Titre titre = titres.FirstOrDefault(t => object.Equals(t.Id, depot.TitreId));

            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(personne, depot, titre));

            return result;
        }

        /// <summary>
        /// Overwrites the person's Id, usage name, first name, address and Coordonnees with the
        /// depot's values. The returned result is always new and empty, so the only failure this
        /// path can report comes from the title load above.
        /// </summary>
        public static BusinessResult RemplirPersonnePhysiqueAvecInfosDepot(PersonnePhysique personne, Stock.Depot depot, Titre titre)
        {
            BusinessResult result = new BusinessResult();

            // The person takes the depot's Id, so the created tiers and the depot share one
            // identifier.
            personne.Id = depot.Id;
            personne.Description.NomUsage = depot.Nom;
            personne.Prenom = depot.Prenom;

            // A null titre keeps whatever Titre the person already had.
            if (titre != null)
            {
                personne.Description.Titre = titre.Id;
            }

            personne.Description.Adresse = depot.Adresse;
            personne.Coordonnees = depot.Coordonnees;

            return result;
        }

        /// <summary>
        /// Same flow as the person overload: a failed title load returns early, otherwise the
        /// matched title (or null) is passed on.
        /// </summary>
        public static BusinessResult RemplirEntrepriseAvecInfosDepot(Entreprise entreprise, Stock.Depot depot, LireListeTitreDelegate titresProvider)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult resultTitres;
            var titres = titresProvider(out resultTitres);
            result.Merge(resultTitres);

            if (!result.IsSuccess)
            {
                return result;
            }

            Titre titre = titres.FirstOrDefault(t => object.Equals(t.Id, depot.TitreId));

            result.Merge(MigrationDepotRules.RemplirEntrepriseAvecInfosDepot(entreprise, depot, titre));

            return result;
        }

        /// <summary>
        /// Copies the depot into the company form, putting the depot's name into Nom and Prenom
        /// rather than Denomination.
        /// </summary>
        public static BusinessResult RemplirEntrepriseAvecInfosDepot(Entreprise entreprise, Stock.Depot depot, Titre titre)
        {
            BusinessResult result = new BusinessResult();

            entreprise.Id = depot.Id;
            // Only an Entreprise whose EntrepriseId is null or empty is switched to
            // EntrepriseIndividuelle; otherwise TypeEntreprise keeps its current value while Nom
            // and Prenom are still filled.
            if (entreprise.Description.EntrepriseId.IsNullOrEmpty())
            {
                entreprise.Description.TypeEntreprise = TypeDenomination.EntrepriseIndividuelle;
            }

            entreprise.Description.Nom = depot.Nom;
            entreprise.Description.Prenom = depot.Prenom;

            if (titre != null)
            {
                entreprise.Description.Titre = titre.Id;
            }

            entreprise.Description.AdresseSiegeSocial = depot.Adresse;
            entreprise.Coordonnees = depot.Coordonnees;

            return result;
        }

        #endregion Remplir infos depot

        #region Donner tiers

        /// <summary>
        /// Obtains a new client with Code and Id taken from the depot and
        /// TypeDenomination.PersonnePhysique, then fills it in three steps: phone types, generic
        /// tiers data, person data.
        /// </summary>
        public static BusinessResult<ClientSaisie> DonnerClientDepuisDepot(
            Stock.Depot depot,
            string idPaysSocieteCourante,
            Func<BusinessResult<ParamGenTiers>> paramGenTiersProvider,
            Func<Guid, BusinessResult<FamilleTiers>> familleTiersProvider,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider,
            Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            var result = ClientFournisseurRules.ObtenirClientPourCreerTiersEnTantQueClient(new InfosTiersGC { Code = depot.Code, Id = depot.Id }, idPaysSocieteCourante, TypeDenomination.PersonnePhysique, paramGenTiersProvider, familleTiersProvider, fonctionChargementRepresentant);
            // If the client cannot be obtained, nothing else runs and that result is returned as
            // is.
            if (!result.IsSuccess)
            {
                return result;
            }

            // The phone type load is merged into the result; a failure skips the generic tiers
            // fill but still lets the person data be copied, and it leaves the result marked as
            // failed.
            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(result.Value, depot);
            }

            // Runs even when the phone types failed, so the person part is filled either way; a
            // failed title load only adds errors, because result.Value is already set.
            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(result.Value.PersonnePhysique, depot, titresProvider));

            return result;
        }

        /// <summary>
        /// Builds a new CollaborateurGC, initialises it through CollaborateurGCRules, then follows
        /// the same phone types, generic tiers fill and person fill steps.
        /// </summary>
        public static BusinessResult<CollaborateurGC> DonnerCollaborateurDepuisDepot(
            Stock.Depot depot,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider)
        {
            BusinessResult<CollaborateurGC> result = new BusinessResult<CollaborateurGC>();

            CollaborateurGC collaborateur = new CollaborateurGC();
            CollaborateurGCRules.Initialiser(collaborateur);

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(collaborateur, depot);
            }

            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(collaborateur.PersonnePhysique, depot, titresProvider));

            // Value is set even when a step failed, so callers must check IsSuccess before
            // trusting a partly filled collaborateur.
            result.Value = collaborateur;
            return result;
        }

        /// <summary>
        /// Same flow as DonnerClientDepuisDepot, but the tiers is obtained as a supplier through
        /// ObtenirFournisseurPourCreerTiersEnTantQueFournisseur.
        /// </summary>
        public static BusinessResult<FournisseurSaisie> DonnerFournisseurDepuisDepot(
            Stock.Depot depot,
            string idPaysSocieteCourante,
            Func<BusinessResult<ParamGenTiers>> paramGenTiersProvider,
            Func<Guid, BusinessResult<FamilleTiers>> familleTiersProvider,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider,
            Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            var result = ClientFournisseurRules.ObtenirFournisseurPourCreerTiersEnTantQueFournisseur(new InfosTiersGC { Code = depot.Code, Id = depot.Id }, idPaysSocieteCourante, TypeDenomination.PersonnePhysique, paramGenTiersProvider, familleTiersProvider, fonctionChargementRepresentant);
            if (!result.IsSuccess)
            {
                return result;
            }

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(result.Value, depot);
            }

            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(result.Value.PersonnePhysique, depot, titresProvider));

            return result;
        }

        /// <summary>
        /// Builds a Representant as a person from the depot; commission parameters are set up
        /// before the depot data is copied in.
        /// </summary>
        public static BusinessResult<Representant> DonnerRepresentantDepuisDepot(
            Stock.Depot depot,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider)
        {
            BusinessResult<Representant> result = new BusinessResult<Representant>();

            Representant representant = new Representant();
            RepresentantRules.InitialiserRepresentant(representant);
            RepresentantRules.InitialiserParametresCommission(representant.ParamCommi);
            // Assigned after both initialisers, so this calculation base is the one kept whatever
            // they set.
            representant.ParamCommi.BaseCalculCommissionId = TiersCst.BaseCalculCommission.IdPourcentageSurMontantHT;

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(representant, depot);
            }

            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(representant.PersonnePhysique, depot, titresProvider));

            // Returned even on failure, like the other Donner methods that build the tiers
            // themselves.
            result.Value = representant;
            return result;
        }

        /// <summary>
        /// A RepresentantFiscal is filled in its Entreprise part rather than a person part, so the
        /// depot name goes to Nom and Prenom of that Entreprise.
        /// </summary>
        public static BusinessResult<RepresentantFiscal> DonnerRepresentantFiscalDepuisDepot(
            Stock.Depot depot,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider)
        {
            BusinessResult<RepresentantFiscal> result = new BusinessResult<RepresentantFiscal>();

            RepresentantFiscal representantFiscal = new RepresentantFiscal();
            RepresentantFiscalRules.Initialiser(representantFiscal);

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(representantFiscal, depot);
            }

            // The company fill runs even if the phone types failed, and an Entreprise with no
            // EntrepriseId is set to EntrepriseIndividuelle.
            result.Merge(MigrationDepotRules.RemplirEntrepriseAvecInfosDepot(representantFiscal.Entreprise, depot, titresProvider));

            result.Value = representantFiscal;
            return result;
        }

        /// <summary>
        /// Like the tax representative, a Transporteur is built in its company form from the depot.
        /// </summary>
        public static BusinessResult<Transporteur> DonnerTransporteurDepuisDepot(
            Stock.Depot depot,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider)
        {
            BusinessResult<Transporteur> result = new BusinessResult<Transporteur>();

            Transporteur transporteur = new Transporteur();
            TransporteurRules.Initialiser(transporteur);

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(transporteur, depot);
            }

            result.Merge(MigrationDepotRules.RemplirEntrepriseAvecInfosDepot(transporteur.Entreprise, depot, titresProvider));

            result.Value = transporteur;
            return result;
        }

        /// <summary>
        /// Builds a Vendeur as a person from the depot, using the same steps and the same
        /// partial-result behaviour as the collaborator.
        /// </summary>
        public static BusinessResult<Vendeur> DonnerVendeurDepuisDepot(
            Stock.Depot depot,
            LireListeTitreDelegate titresProvider,
            Func<BusinessResult<IEnumerable<TypeTelephone>>> typesTelephonesProvider)
        {
            BusinessResult<Vendeur> result = new BusinessResult<Vendeur>();

            Vendeur vendeur = new Vendeur();
            VendeurRules.Initialiser(vendeur);

            var typesTel = typesTelephonesProvider();
            result.Merge(typesTel);
            if (result.IsSuccess)
            {
                TiersRules.RemplirTiersGCAvecInfosDepot(vendeur, depot);
            }

            result.Merge(MigrationDepotRules.RemplirPersonnePhysiqueAvecInfosDepot(vendeur.PersonnePhysique, depot, titresProvider));

            result.Value = vendeur;
            return result;
        }

        #endregion Donner tiers
    }
}
