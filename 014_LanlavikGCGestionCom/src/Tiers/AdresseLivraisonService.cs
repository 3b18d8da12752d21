/*
 * Rewrites the delivery addresses of a client or supplier, and loads, checks or removes their
 * related data. Saving replaces everything: each existing delivery address of the tiers is deleted
 * first, along with its base address, phones, emails and contact record. Each address in the list
 * is then recreated, contact details first and address rows second. Every step merges its outcome
 * into one BusinessResult and returns at the first failure. The save and delete methods call
 * Complete on their data access session only when all steps succeeded, and AjouterAdresse reuses
 * the connection of the caller's session.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Tiers.Rules;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de traitement des adresses de livraison
    /// </summary>
    public class AdresseLivraisonService : ServiceBase, IAdresseLivraisonService
    {
        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Effectuer les sauvegardes sans stream
        /// </summary>
        /// <param name="listeAdresseLivraison">liste d'adresse livraison</param>
        /// <param name="tiersId">Identifiant du tiers</param>
        /// <param name="typeTiers">Type du Tiers(Fournisseur ou client)</param>
        public static BusinessResult SauverAdressesLivraisonsSansStreaming(List<AdresseLivraison> listeAdresseLivraison, Guid tiersId, TypeTiersEnum typeTiers)
        {
            // An empty list is allowed: the existing addresses are still deleted and nothing is
            // recreated, so the tiers ends up with no delivery address.
            Lanlavik.Requires.NotNull(listeAdresseLivraison, "listeAdresseLivraison");

            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(AdresseLivraisonService)))
            {
                // Deletion runs before any insert, inside this method's open session, so an early
                // return here or below leaves the session disposed without Complete being called.
                BusinessResult brSupprimerAdresseLivraison = SupprimerAdressesLivraison(tiersId, typeTiers);
                result.Merge(brSupprimerAdresseLivraison);
                if (!result.IsSuccess)
                {
                    return result;
                }

                foreach (AdresseLivraison adresseLivraison in listeAdresseLivraison)
                {
                    // For each entry, contact details are saved before the address rows; a failure
                    // on any entry stops the loop, leaving later entries unprocessed.
                    result.Merge(SauverCoordonnees(adresseLivraison));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                    // The session's connection is passed down so the base address is written on
                    // the same connection as the rest of this work.
                    result.Merge(AjouterAdresse(adresseLivraison, tiersId, session.Connection, typeTiers));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Effectuer la sauvegarde des coordonnées (ajout téléphone, ajout email)
        /// </summary>
        /// <param name="adresseLivraison">adresse de livraison</param>
        public static BusinessResult SauverCoordonnees(AdresseLivraison adresseLivraison)
        {
            Lanlavik.Requires.NotNull(adresseLivraison, "adresseLivraison");
            var result = new BusinessResult();

            // The contact record is added first; the phone and email saves below read
            // adresseLivraison.Coordonnees.Id after this call and attach their rows to that id.
            BusinessResult ajouterCoordonnee = new Lanlavik.CFGIP.General.Tiers.CoordonneesService().AjouterCoordonnee(adresseLivraison.Coordonnees);
            result.Merge(ajouterCoordonnee);
            if (!result.IsSuccess)
            {
                return result;
            }

            BusinessResult ajouterTelephones = Lanlavik.GC.Common.CoordonneesService.SauverTelephonesParCoordonneesId(adresseLivraison.Telephones, adresseLivraison.Coordonnees.Id);
            result.Merge(ajouterTelephones);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Emails are saved last; if this step fails, the phones above have already been saved.
            BusinessResult ajouterEmails = Lanlavik.GC.Common.CoordonneesService.SauverEmailsParCoordonneesId(adresseLivraison.Emails, adresseLivraison.Coordonnees.Id);
            result.Merge(ajouterEmails);

            return result;
        }


        /// <summary>
        /// Ajouter l'adresse de livraison
        /// </summary>
        /// <param name="adresseLivraison">adresse livraison</param>
        /// <param name="tiersId">Id du tiers</param>
        /// <param name="connexion">connexion</param>
        /// <param name="typeClient">type du client</param>
        public static BusinessResult AjouterAdresse(AdresseLivraison adresseLivraison, Guid tiersId, ConnectBase connexion, TypeTiersEnum typeClient)
        {
            Lanlavik.Requires.NotNull(adresseLivraison, "adresseLivraison");

            var adresseService = new AdresseService();
            BusinessResult result = new BusinessResult();

            // AdresseService reports through the result passed in rather than through a return
            // value, so that result is checked directly afterwards.
            adresseService.AjouteAdresse(adresseLivraison.Adresse, connexion, result);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(AdresseLivraisonDAL.AjouterAdresseLivraison(adresseLivraison));

            if (!result.IsSuccess)
            {
                return result;
            }

            // Only TypeTiersEnum.Four links the address to a supplier; any other value creates a
            // client link. Both links are keyed by the base address id and carry the default and
            // billing flags.
            if (typeClient == TypeTiersEnum.Four)
            {
                result.Merge(AdresseLivraisonDAL.AjouterFournisseurAdresseLivraison(adresseLivraison.Adresse.Id, tiersId, adresseLivraison.AdresseParDefaut, adresseLivraison.EstAdresseFacturation));
            }
            else
            {
                result.Merge(AdresseLivraisonDAL.AjouterClientAdresseLivraison(adresseLivraison.Adresse.Id, tiersId, adresseLivraison.AdresseParDefaut, adresseLivraison.EstAdresseFacturation));
            }

            if (!result.IsSuccess)
            {
                return result;
            }

            // Consignes and Remarques share one DAL method and differ only by the target table
            // constant; blank or whitespace-only text writes no row.
            if (!String.IsNullOrWhiteSpace(adresseLivraison.Consignes))
            {
                result.Merge(AdresseLivraisonDAL.AjouterRemarquesOuConsignes(adresseLivraison.Consignes, adresseLivraison.Adresse.Id, CommonCst.TablesGC.GCGestCom.AdresseLivraisonConsignes));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            if (!String.IsNullOrWhiteSpace(adresseLivraison.Remarques))
            {
                result.Merge(AdresseLivraisonDAL.AjouterRemarquesOuConsignes(adresseLivraison.Remarques, adresseLivraison.Adresse.Id, CommonCst.TablesGC.GCGestCom.AdresseLivraisonRemarque));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            // One row per day, keyed by the base address id; a day listed twice is inserted twice,
            // and an empty list adds none.
            foreach (System.DayOfWeek jour in adresseLivraison.JoursSemaine)
            {
                result.Merge(AdresseLivraisonDAL.AjouterJourSemaine(jour, adresseLivraison.Adresse.Id));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les coordonnées (les téléphones, les emails)
        /// </summary>
        /// <param name="adresseLivraison">adresse livraison</param>
        public static BusinessResult ChargerCoordonnees(AdresseLivraison adresseLivraison)
        {
            Lanlavik.Requires.NotNull(adresseLivraison, "adresseLivraison");
            var result = new BusinessResult();
            var serviceCoordonnee = new Lanlavik.GC.Common.CoordonneesService();
            // Phones are read by the contact record id, which must already be set on the address.
            var brlireNumeroTel = serviceCoordonnee.ChargerNumerosTelephonesParCoordonneesId(adresseLivraison.Coordonnees.Id);
            result.Merge(brlireNumeroTel);

            if (!result.IsSuccess)
            {
                return result;
            }

            // AddRange appends to the lists already on the object, so loading twice duplicates
            // entries; if the email read below fails, the phones stay appended.
            adresseLivraison.Telephones.AddRange(brlireNumeroTel.Value);

            var brlireNumEmail = serviceCoordonnee.ChargerEmailsParCoordonneesId(adresseLivraison.Coordonnees.Id);
            result.Merge(brlireNumEmail);

            if (!result.IsSuccess)
            {
                return result;
            }

            adresseLivraison.Emails.AddRange(brlireNumEmail.Value);

            return result;
        }

        /// <summary>
        /// Suppirmer l'adresse de livraison
        /// </summary>
        /// <param name="tiersId">Id du tiers</param>
        /// <param name="typeTiers">type du tiers</param>
        public static BusinessResult SupprimerAdressesLivraison(System.Guid tiersId, TypeTiersEnum typeTiers)
        {
            var serviceAdresse = new AdresseService();
            var serviceCoordonnee = new Lanlavik.CFGIP.General.Tiers.CoordonneesService();
            BusinessResult result = new BusinessResult();

            // Opens its own session; when called from the save method, it runs while that method's
            // session is still open.
            using (var session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                var brRecupererListeAdresse = AdresseLivraisonDAL.RecupererListeAdresseLivraison(tiersId, typeTiers);
                result.Merge(brRecupererListeAdresse);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Contact record ids are collected before anything is deleted, so the final loop
                // still has them once the address rows are gone.
                var brRecupererListeCoordonnees = AdresseLivraisonDAL.RecupererListeCoordonnees(brRecupererListeAdresse.Value);
                result.Merge(brRecupererListeCoordonnees);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Order of removal: delivery link rows, then base addresses, then, for each
                // contact record, its phones, its emails and the record itself.
                BusinessResult supprimerAdressesLivraison = AdresseLivraisonDAL.SupprimerAdressesLivraison(tiersId, brRecupererListeAdresse.Value, typeTiers);
                result.Merge(supprimerAdressesLivraison);
                if (!result.IsSuccess)
                {
                    return result;
                }

                BusinessResult supprimerAdresse = new BusinessResult();
                // As in AjouterAdresse, AdresseService fills a result passed in, here a separate
                // one merged afterwards, and works on this session's connection.
                serviceAdresse.SupprimeAdresse(brRecupererListeAdresse.Value, session.Connection, supprimerAdresse);
                result.Merge(supprimerAdresse);
                if (!result.IsSuccess)
                {
                    return result;
                }

                foreach (var coordonneesId in brRecupererListeCoordonnees.Value)
                {
                    BusinessResult supprimerTel = Lanlavik.GC.Common.CoordonneesService.SupprimerTelphonesParCoordonneesId(coordonneesId);
                    result.Merge(supprimerTel);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                    BusinessResult supprimerEmail = Lanlavik.GC.Common.CoordonneesService.SupprimerEmailsParCoordonneesId(coordonneesId);
                    result.Merge(supprimerEmail);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                    BusinessResult supprimerCoordonnees = serviceCoordonnee.SupprimerCoordonnee(coordonneesId, session.Connection);
                    result.Merge(supprimerCoordonnees);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }


        /// <summary>
        /// Existence d'adresse de livraison pour un tiers
        /// </summary>
        /// <param name="tiersId">Id du tiers</param>
        /// <param name="estClient">Est-ce un client</param>
        public BusinessResult<bool> ExisterAdresseLivraison(Guid tiersId, bool estClient)
        {
            // Unlike the save and delete methods, this one takes the tiers kind as a boolean, true
            // for a client.
            return AdresseLivraisonDAL.ExisterAdresseLivraison(tiersId, estClient);
        }

        #endregion Méthodes publiques

        #endregion Méthodes
    }
}
