/*
 * Manages depots, which are stock sites that are also third parties with an address, coordinates,
 * phones, emails, storage locations and links to companies. It loads them, saves them after
 * business checks, duplicates them and deletes them. Saving runs from SauverDepot through
 * ControlerDepot and its chain of checks, then code generation,
 * EnregistrerGestionRolesEtCoordonnees, DepotDAL.SauverDepot, the cuverie building, the locations
 * and the depot-company rows. SauverDepot completes its GCDataAccessSession only when every step
 * succeeds. Each step merges into a BusinessResult that is tested with IsSuccess, and most steps
 * return on the first failure. Deletion loads the depot, forces Inutilisable and clears
 * EstLieuCuverie, then reuses the same checks with TypeModificationDonnees.Suppression so they
 * produce deletion messages instead of field-bound ones.
 */
#region Using

using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock.DAL;
using System;
using EntrepriseFacturante = Lanlavik.GC.Common.Tiers.EntrepriseFacturante;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.ServiceModel;
using Telephone = Lanlavik.GC.Common.Telephone;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using ClientService = Lanlavik.GC.GestionCom.Tiers.ClientService;
using FournisseurService = Lanlavik.GC.GestionCom.Tiers.FournisseurService;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The class declares no fields, so an instance carries no state between calls; each method
    /// creates the sub-services it needs, and several helpers are static.
    /// </summary>
    public class DepotService : ServiceBase, IDepotService
    {
        /// <summary>
        /// Charge un dépôt par Id avec les propriétés présentes dans la table des dépot
        /// </summary>
        /// <param name="id"></param>
        /// <param name="businessResult"></param>
        /// <returns>Retourne un dépôt (sans adresses,coordonnées, etc)</returns>
        public Depot ChargerParId(Guid id, out BusinessResult businessResult)
        {
            // A fresh result is handed to the DAL, which records its errors into it; the returned
            // depot carries only the columns of the depot table.
            businessResult = new BusinessResult();

            return DepotDAL.ChargerParId(id, businessResult);
        }

        #region interfaces pour verrou admin et lots verrou admin

        /// <summary>
        /// Charger la liste complete
        /// </summary>
        /// <returns>Renvoi la liste des ressources sans filtre</returns>
        public List<Depot> ChargerListeDepots(out BusinessResult gestionErreurs)
        {
            // The out result is created first so that it is always assigned, even when the list
            // load fails.
            gestionErreurs = new BusinessResult();

            // A null filter is passed here, while ChargerListeDepotsSansFiltre passes a new
            // TiersFiltre; how a null filter is handled is left to DepotDAL.
            BusinessResult<IEnumerable<Depot>> result = ChargerListeDepotsAvecFiltre(null);
            gestionErreurs.Merge(result);

            if (!gestionErreurs.IsSuccess)
            {
                // On failure an empty list is returned rather than null, so callers can iterate
                // without a null check and read the errors from gestionErreurs.
                return new List<Depot>();
            }

            // ToList materialises the enumerable so the caller gets a concrete List as the
            // interface requires.
            return result.Value.ToList();

        }

        #endregion

        #region Depot Societe

        public DepotSociete ChargerDepotSociete(Guid depotId, Guid societeId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // A thin pass-through: the DAL fills gestionErreurs and returns the link row for this
            // depot and company pair.
            return DepotDAL.ChargerDepotSociete(depotId, societeId, gestionErreurs);
        }

        public List<DepotSociete> ChargerListeDepotsSocietes(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // Returns every depot-company link row, not only those of one depot;
            // ControlerDepotSociete relies on this full list for its duplicate checks.
            return DepotDAL.ChargerListeDepotsSocietes(gestionErreurs);
        }

        /// <summary>
        /// Renvoyer l'entité "entrepot fiscal" d'un dépôt relativement à une société
        /// </summary>
        /// <param name="societeId">identifiant de la société</param>
        /// <param name="depotId">identifiant du dépôt</param>
        /// <param name="gestionErreurs">erreurs potentielles</param>
        /// <returns>l'entrepot fiscal, null sinon</returns>
        public EntrFiscLookup RenvoyerEntrFiscLookup(Guid societeId, Guid depotId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // Stays null when the DAL finds no fiscal warehouse id, so a missing link yields null
            // rather than an error.
            EntrFiscLookup entrFiscLookup = null;

            // charger l'id de l'entrepot fiscal
            Guid? entrFiscId = DepotDAL.RenvoyerEntrFiscId(societeId, depotId, gestionErreurs);

            // charger l'entrepot fiscal si trouve
            if (entrFiscId != null)
            {
                BusinessResult subResult;
                // The lookup is loaded only when an id was found, and its errors are merged into
                // the caller's result.
                entrFiscLookup = new EntrFiscService().ChargerEntrFiscLookupParId(entrFiscId.Value, out subResult);
                gestionErreurs.Merge(subResult);
            }

            // A lookup whose Id is null or empty counts as not found. For example, if the service
            // returns an object with an empty Guid, the method returns null rather than that empty
            // object.
            return (entrFiscLookup != null && entrFiscLookup.Id.IsNullOrEmpty() ? null : entrFiscLookup);
        }

        /// <summary>
        /// Recherche l'identifiant de l'entrepot fiscal associé à un dépôt pour la société donnée.
        /// </summary>
        /// <param name="societeId">Identifiant de la société auquel est associé l'entrepôt fiscal.</param>
        /// <param name="depotId">Identifiant du dépôt auquel est associé l'entrepôt fiscal.</param>
        /// <param name="gestionErreurs">Indicateur si une erreur a eu lieu lors du chargement.</param>
        /// <returns>L'identifiant de l'entrepot fiscal associé au dépôt, sinon null.</returns>
        public Guid? RenvoyerEntrFiscId(Guid societeId, Guid depotId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return DepotDAL.RenvoyerEntrFiscId(societeId, depotId, gestionErreurs);
        }
        #endregion

        #region Verrou admin et lots de verrou admin à partir de la 1.1

        public void SauverListeDepotSociete(Guid depotId, IList<DepotSociete> listeDepotSociete, bool estLogicielViticole, bool controleEntrepotFiscal, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // The whole list for the depot is handed to the DAL together with the viticole and
            // fiscal-warehouse flags; SauverDepot calls this last, inside its session.
            DepotDAL.SauverListeDepotSociete(depotId, listeDepotSociete, estLogicielViticole, controleEntrepotFiscal, gestionErreurs);
        }

        /// <summary>
        /// vérifier s'il existe un dépôt TPV-Site associé aux sociétés d'un autre dépôt
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="societeId"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        public bool ExisterDepotDefautTPVSiteSocie(Guid depotId, Guid societeId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // A pass-through whose boolean answer comes straight from the DAL;
            // ControlerDetachementDepotSociete calls it per removed company when the TPV option is
            // active.
            return DepotDAL.ExisterDepotDefautTPVSiteSocie(depotId, societeId, gestionErreurs);
        }

        public BusinessResult<bool> DepotEstAussiClientPersonnePhysique(string codeDepot)
        {
            // Value defaults to false and keeps it on failure, so callers must check IsSuccess
            // before trusting a false answer.
            BusinessResult<bool> gestionErreurs = new BusinessResult<bool>();

            // charger le client avec le code du dépôt pour voir si c'est une personnne physique
            ClientService clientService = new ClientService();
            // The depot code is looked up as a client code, since one code can name both a depot
            // and a client; only the description part is loaded.
            var clientAvecInfos = clientService.ChargerClientParCode(codeDepot, InfosAChargerClientEnum.Description);
            gestionErreurs.Merge(clientAvecInfos);

            // si aucun client, on sort
            if (!gestionErreurs.IsSuccess)
            {
                // When no client is found or loading fails, the method returns with the merged
                // errors and a false Value.
                return gestionErreurs;
            }

            // Y-a-t-il une personne physique
            gestionErreurs.Value = (clientAvecInfos.Value.Item1.PersonnePhysique != null);
            return gestionErreurs;
        }

        public BusinessResult<bool> DepotEstAussiFournisseurPersonnePhysique(string codeDepot)
        {
            BusinessResult<bool> gestionErreurs = new BusinessResult<bool>();

            // charger le fournisseur avec le code du dépôt pour voir si c'est une personnne physique
            FournisseurService fournisseurService = new FournisseurService();
            var fournisseurAvecInfos = fournisseurService.ChargerFournisseurParCode(codeDepot, InfosAChargerFournisseurEnum.Description);
            gestionErreurs.Merge(fournisseurAvecInfos);

            // si aucun fournisseur, on sort
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            // Y-a-t-il une personne physique
            gestionErreurs.Value = (fournisseurAvecInfos.Value.Item1.PersonnePhysique != null);
            return gestionErreurs;
        }

        public BusinessResult<bool> DepotEstDepotEntrepriseFacturante(string codeDepot)
        {
            BusinessResult<bool> gestionErreurs = new BusinessResult<bool>();

            // The depot code is looked up as an entreprise facturante code, and the id of the
            // match is returned.
            BusinessResult<Guid> resultEntrepriseFacturanteId = new EntrepriseFacturanteService().DonnerIdParEntrepriseFacturanteCode(codeDepot);
            gestionErreurs.Merge(resultEntrepriseFacturanteId);

            // en cas d'erreur, on sort
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            // Y-a-t-il une entreprise facturante
            gestionErreurs.Value = (!resultEntrepriseFacturanteId.Value.IsNullOrEmpty());
            return gestionErreurs;
        }

        #endregion

        #region Duplication
        /// <summary>
        /// Sauvegarde la liste des dépôts en cours de duplication en base de données
        /// </summary>
        /// <param name="listeDepotADupliquer"></param>
        /// <returns></returns>
        internal BusinessResult SauverListeDepotPourDuplication(List<Depot> listeDepotADupliquer)
        {
            // Duplication keeps going after a per-depot failure: each failed depot adds an error
            // and the loop moves on, so one result gathers the errors of every depot.
            BusinessResult result = new BusinessResult();

            // On charge la liste des ids des depots pour faire la comparaison
            BusinessResult<IEnumerable<Depot>> listeDepotsGC = ChargerListeDepotsSansFiltre();
            // Existing depots are loaded first so that the incoming list can be compared with what
            // is already in the database.
            result.Merge(listeDepotsGC);
            if (!result.IsSuccess)
            {
                return result;
            }
            List<Depot> listeDepotsEnBase = listeDepotsGC.Value.ToList();

            // DuplicationParametragesRules compares the incoming depots with those in the
            // database, and only the list it returns is saved below.
            List<Depot> listeDepotsSansDoublonsEnBase = DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeDepotADupliquer, listeDepotsEnBase);

            EntrepriseFacturanteService entrepriseFacturanteService = new EntrepriseFacturanteService();
            BusinessResult<List<EntrepriseFacturante>> listResult = entrepriseFacturanteService.ChargerListeEntreprisesFacturantes();
            result.Merge(listResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // The first entreprise facturante returned is the company to which every duplicated
            // depot is linked.
            EntrepriseFacturante entrepriseFacturante = listResult.Value[0];

            // One DepotSociete instance is created once with the company id; inside the loop its
            // DepotId is overwritten for each depot before it is added to that depot.
            DepotSociete depotListeSociete = new DepotSociete();
            depotListeSociete.SocieteId = entrepriseFacturante.Id;

            //Parcours des dépôts sans doublons correspondants à la liste passée et sauvegarde en base
            foreach (Depot depot in listeDepotsSansDoublonsEnBase)
            {
                // The depot's existing company links are cleared, so it ends up linked to the
                // single company chosen above.
                depot.DepotsSocietes.Clear();
                depotListeSociete.DepotId = depot.Id;
                depot.DepotsSocietes.Add(depotListeSociete);
                //Vérification de l'existence du code et récupération d'un nouveau code
                BusinessResult<string> resultCode = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(depot.Code);
                result.Merge(resultCode);
                // If the code check fails, a save error naming the depot code is added and the
                // depot is skipped without saving.
                if (!resultCode.IsSuccess)
                {
                    result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, depot.Code);
                    continue;
                }
                // An empty Value from the check means the code can be kept; otherwise the depot
                // takes the new code.
                if (!resultCode.Value.IsNullOrEmpty())
                {
                    depot.Code = resultCode.Value;
                }

                //Sauvegarde du dépôt
                BusinessResult resultatSauvegarde = SauverDepot(depot, false, false, false, false, false);
                if (!resultatSauvegarde.IsSuccess)
                {
                    // The duplication error is added to the save result before merging, so it
                    // reaches result alongside the save's own errors.
                    resultatSauvegarde.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, depot.Code);
                }

                result.Merge(resultatSauvegarde);
                if (!resultatSauvegarde.IsSuccess)
                {
                    // Tiers roles are recorded only for depots that were saved successfully.
                    continue;
                }

                //Enregistrer les rôles des tiers dans la base du parc 
                result.Merge(DuplicationParametragesService.EnregistrerRolesTiers(depot, TypeDenomination.PasDeDenomination));
            }

            return result;
        }
        #endregion

        public BusinessResult<string> SauverDepot(Depot unDepot, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estCreationDepuisEntreprise, bool controleEntrepotFiscal)
        {
            // On creation, Value carries the generated code. On modification nothing assigns it,
            // so it stays null.
            BusinessResult<string> result = new BusinessResult<string>();

            // charger les emplacements pour voir si ils sont à jour
            EmplacementService serviceEmplacements = new EmplacementService();
            BusinessResult subResult;
            // The locations stored for this depot are the reference for computing which entered
            // locations are new and which stored ones were removed.
            List<Emplacement> emplacementsEnBase = serviceEmplacements.ChargerLstEmplacementsParDepot(unDepot.Id, out subResult);
            result.Merge(subResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // déterminer les emplacements ajoutés (en anomalie)
            List<Emplacement> emplacementsAjoutes = unDepot.Emplacements
                .Where(emplacement => !emplacementsEnBase.Any(unEmplacementEnBase => unEmplacementEnBase.Id.IsEqual(emplacement.Id))).ToList();

            // déterminer les emplacements supprimés
            List<Emplacement> emplacementsSupprimes = emplacementsEnBase
                .Where(unEmplacementEnBase => !unDepot.Emplacements.Any(unEmplacementSaisie => unEmplacementEnBase.Id.IsEqual(unEmplacementSaisie.Id))).ToList();

            // Charger le dépôt avant modification sur le serveur
            BusinessResult bResultDepot = new BusinessResult();
            // A null result means the depot is not yet in the database, so the save is treated as
            // a creation.
            var depotBase = DepotDAL.ChargerParId(unDepot.Id, bResultDepot);
            result.Merge(bResultDepot);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Déterminer le type de modif en fonction du fait que le dépot existait en base ou non
            // et la cohérence entre la valeur de l'attribut d'objet "LieuCuverie" du dépot en cours 
            // traitement et celle du même dépot chargé en base
            TypeModificationDonnees typeModification;
            bool estLieuCuverieModifie;
            // On creation there is no stored value to compare with, so the cuverie flag comparison
            // is set to false.
            if (depotBase == null)
            {
                typeModification = TypeModificationDonnees.Creation;
                estLieuCuverieModifie = false;
            }
            else
            {
                typeModification = TypeModificationDonnees.Modification;
                estLieuCuverieModifie = depotBase.EstLieuCuverie == unDepot.EstLieuCuverie;
            }

            // contrôle métier
            result.Merge(ControlerDepot(unDepot, emplacementsAjoutes, typeModification, estLogicielViticole, lancerControleDetachementDepot, possedeOptionTPVActive, estLieuCuverieModifie));
            if (!result.IsSuccess)
            {
                return result;
            }

            // sauvegarde
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DepotService)))
            {

                // génération du code du dépôt
                // S'il n'y pas d'incrémentation de code TIERS lors de "créer depuis entreprise", alors le code du dépot a déjà
                // été généré, il ne faut pas l'écraser
                if (typeModification == TypeModificationDonnees.Creation)
                {
                    // On creation from an entreprise, controleCode is false, so a non-blank code
                    // such as "D01" is kept as is. Otherwise the code always goes through
                    // GererCode.
                    BusinessResult<string> resultCode = ChargerCodeDepot(unDepot, !estCreationDepuisEntreprise);
                    result.Merge(resultCode);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // The code is returned to the caller and also written to the depot so that
                    // every later step stores it.
                    result.Value = resultCode.Value;

                    unDepot.Code = resultCode.Value;
                }

                // This step fills unDepot.Adresse.Id and unDepot.Coordonnees.Id, which is why it
                // runs before DepotDAL.SauverDepot writes the depot.
                result.Merge(EnregistrerGestionRolesEtCoordonnees(unDepot, typeModification));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(DepotDAL.SauverDepot(unDepot));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Modifier le batiment associé si le depot était un lieu de cuverie ou non
                if (typeModification == TypeModificationDonnees.Creation)
                {
                    // A created depot always goes through SauverBatimentCuverie, which does
                    // nothing unless EstLieuCuverie is true.
                    result.Merge(SauverBatimentCuverie(unDepot));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                }
                else if (depotBase != null && depotBase.EstLieuCuverie != unDepot.EstLieuCuverie)
                {
                    // On modification the building step runs only when EstLieuCuverie changed.
                    // When it changed to false, SauverBatimentCuverie returns without action.
                    result.Merge(SauverBatimentCuverie(unDepot));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // The entered locations and those found in the database but no longer entered are
                // passed together, so one call handles both saves and removals.
                result.Merge(EmplacementService.SauverListeEmplacements(unDepot.Emplacements, emplacementsSupprimes));

                if (!result.IsSuccess)
                {
                    return result;
                }

                // sauvegarder la liste des sociétés
                SauverListeDepotSociete(unDepot.Id, unDepot.DepotsSocietes, estLogicielViticole, controleEntrepotFiscal, out subResult);
                result.Merge(subResult);
                if (result.IsSuccess)
                {
                    // Complete is reached only when every step succeeded; each earlier return
                    // leaves the session uncompleted.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour l'AdresseId du depot
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="adresseId"></param>
        /// <returns></returns>
        public static BusinessResult ModifierAdresseId(Guid depotId, Guid? adresseId)
        {
            // A static pass-through that sets or clears the depot's address id, since adresseId
            // may be null.
            return DepotDAL.ModifierAdresseId(depotId, adresseId);
        }

        #region méthodes privées

        /// <summary>
        /// Reuses the address and coordinates of a natural person or entreprise with the same Id as
        /// the depot, or creates its own on creation. It then saves phones and emails under the
        /// resulting coordinates id.
        /// </summary>
        private static BusinessResult EnregistrerGestionRolesEtCoordonnees(Depot unDepot, TypeModificationDonnees typeModification)
        {
            AdresseService adresseService = new AdresseService();
            Lanlavik.CFGIP.General.Tiers.TiersService tiersService = new Lanlavik.CFGIP.General.Tiers.TiersService();

            BusinessResult result = new BusinessResult();

            bool estUnePersonne = false;
            // A depot can share its Id with a natural person or an entreprise; reading both
            // decides whose address and coordinates ids the depot reuses.
            Lanlavik.Data.BusinessResult<PersonnePhysique> resultPersonne = new PersonnePhysiqueService().LirePersonnePhysique(unDepot.Id);
            result.Merge(resultPersonne);
            if (!result.IsSuccess)
            {
                return result;
            }
            // A null Value with success means no natural person exists with this Id.
            estUnePersonne = (resultPersonne.Value != null);

            bool estUnEntreprise = false;
            Lanlavik.Data.BusinessResult<Entreprise> resultEntreprise = new EntrepriseService().LireEntreprise(unDepot.Id);
            result.Merge(resultEntreprise);
            if (!result.IsSuccess)
            {
                return result;
            }
            estUnEntreprise = (resultEntreprise.Value != null);

            // Les rôles ne sont pas forcément déjà chargés.
            // ==> On charge les rôles à partir de la base.
            if (unDepot.GestionRolesTiers == null)
            {
                GestionRolesTiersService srvRoles = new GestionRolesTiersService();
                // Roles are requested for this single id; the returned dictionary may lack it when
                // no roles are stored.
                BusinessResult<Dictionary<Guid, RolesTiers>> retourChargementRoles = srvRoles.ObtenirRoles(new Guid[] { unDepot.Id });
                result.Merge(retourChargementRoles);
                if (!result.IsSuccess)
                {
                    return result;
                }

                RolesTiers unRolesTiers;
                // ContainsKey guards the lookup because a depot without stored roles is absent
                // from the dictionary.
                if (retourChargementRoles.Value.ContainsKey(unDepot.Id))
                {
                    unRolesTiers = retourChargementRoles.Value[unDepot.Id];
                }
                else
                {
                    // When no roles are stored, a new RolesTiers is used with only EstDepot set.
                    unRolesTiers = new RolesTiers();
                    unRolesTiers.EstDepot = true;
                }

                unDepot.GestionRolesTiers = unRolesTiers;
            }

            // A nested session shares the same result; its Complete is reached only when phones
            // and emails were saved too.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DepotService)))
            {
                // récupérer les IDs de coordonnées et adresse
                if (estUnePersonne)
                {
                    // A natural person takes precedence: if both a person and an entreprise exist
                    // with this Id, the person's address and coordinates ids are used.
                    unDepot.Adresse.Id = resultPersonne.Value.Description.Adresse.Id;
                    unDepot.Coordonnees.Id = resultPersonne.Value.Coordonnees.Id;
                }
                else if (estUnEntreprise)
                {
                    unDepot.Adresse.Id = resultEntreprise.Value.Description.AdresseSiegeSocial.Id;
                    unDepot.Coordonnees.Id = resultEntreprise.Value.Coordonnees.Id;
                }

                // Il n'y a que la collectivité qui doit exister et ce n'est pas un tiers : inutile de le sauvegarder
                if (typeModification == TypeModificationDonnees.Creation)
                {
                    // Only a depot that is neither a person nor an entreprise gets its own address
                    // and its own Tiers record on creation.
                    if (!estUnePersonne && !estUnEntreprise)
                    {
                        BusinessResult subResult = new BusinessResult();
                        // The address is added on the session's connection, so it shares the
                        // session of the depot save.
                        adresseService.AjouteAdresse(unDepot.Adresse, session.Connection, subResult);
                        result.Merge(subResult);
                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        if (unDepot.Coordonnees.Id.IsNullOrEmpty())
                        {
                            // A new Guid is assigned when the coordinates have no id yet, so the
                            // Tiers record has one to store.
                            unDepot.Coordonnees.Id = Guid.NewGuid();
                        }

                        Lanlavik.CFGIP.General.Tiers.Tiers unTiers = new Lanlavik.CFGIP.General.Tiers.Tiers();
                        unTiers.Id = unDepot.Id;
                        unTiers.Coordonnees = unDepot.Coordonnees;
                        result.Merge(tiersService.EnregistreTiers(unTiers));
                        // The id is read back from the Tiers after EnregistreTiers, so the phones
                        // and emails below use the id held by the saved coordinates.
                        unDepot.Coordonnees.Id = unTiers.Coordonnees.Id;
                    }
                }
                else
                {
                    // On modification, a depot reusing a person's or entreprise's ids gets those
                    // ids updated here as well, because that path does not test estUnePersonne or
                    // estUnEntreprise.
                    result.Merge(EnregistrerGestionRolesEtCoordonneesNonEnCreation(unDepot, session.Connection, adresseService, tiersService));
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Sauvegarde les téléphones
                result.Merge(CoordonneesService.SauverTelephonesParCoordonneesId(unDepot.Telephones, unDepot.Coordonnees.Id));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Sauvegarde les emails
                result.Merge(CoordonneesService.SauverEmailsParCoordonneesId(unDepot.Emails, unDepot.Coordonnees.Id));
                if (result.IsSuccess)
                {
                    // The session is completed only after the address, coordinates, phones and
                    // emails have all succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// On modification, an address or coordinates without an id is created with a new Guid; one
        /// with an id is updated on the given connection.
        /// </summary>
        private static BusinessResult EnregistrerGestionRolesEtCoordonneesNonEnCreation(Depot unDepot, ConnectBase connection, AdresseService serviceAdresse, Lanlavik.CFGIP.General.Tiers.TiersService serviceTiers)
        {
            BusinessResult result = new BusinessResult();
            Lanlavik.CFGIP.General.Tiers.CoordonneesService coordonneesService = new Lanlavik.CFGIP.General.Tiers.CoordonneesService();

            BusinessResult subResult = new BusinessResult();
            // An empty address id means the depot never had an address, so one is created rather
            // than updated.
            if (unDepot.Adresse.Id.IsNullOrEmpty())
            {
                unDepot.Adresse.Id = Guid.NewGuid();
                serviceAdresse.AjouteAdresse(unDepot.Adresse, connection, subResult);
            }
            else
            {
                serviceAdresse.ModifieAdresse(unDepot.Adresse, connection, result);
            }

            result.Merge(subResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Missing coordinates are created through a new Tiers record carrying the depot Id;
            // existing ones are modified in place.
            if (unDepot.Coordonnees.Id.IsNullOrEmpty())
            {
                unDepot.Coordonnees.Id = Guid.NewGuid();
                Lanlavik.CFGIP.General.Tiers.Tiers unTiers = new Lanlavik.CFGIP.General.Tiers.Tiers();
                unTiers.Id = unDepot.Id;
                unTiers.Coordonnees = unDepot.Coordonnees;
                result.Merge(serviceTiers.EnregistreTiers(unTiers));
            }
            else
            {
                result.Merge(coordonneesService.ModifierCoordonnee(unDepot.Coordonnees, connection));
            }
            return result;
        }

        /// <summary>
        /// Creates the cuverie building linked to the depot when the depot is a cuverie site,
        /// unless a building with the same code already exists.
        /// </summary>
        private static BusinessResult SauverBatimentCuverie(Depot depot)
        {
            BusinessResult result = new BusinessResult();

            Batiment batiment = new Batiment();

            //si précédemment pas lieu de cuverie
            //on crée le batiment associé
            if (depot.EstLieuCuverie)
            {
                // The new building takes the depot's code and name, and its LieuId points back to
                // the depot; it is passed to SauverBatiments as the only building to save, with
                // empty lists for the other two arguments.
                batiment.Id = Guid.NewGuid();
                batiment.Code = depot.Code;
                batiment.Nom = depot.Nom;
                batiment.LieuId = depot.Id;
                BusinessResult subResult;
                //Tester si le code du dépot est présent dans la liste des batiments validés (pour éviter d'écraser les batiments existants).
                var listeBatimentsExistants = SharedServiceProviderHelper<IBatimentService>.Instance.ChargerBatiments(out subResult);
                // The full building list is loaded only to check for code clashes, and a load
                // failure stops the step.
                result.Merge(subResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
                // Codes are compared ignoring case, so a depot coded "abc" clashes with an
                // existing building coded "ABC".
                if (listeBatimentsExistants.Where(unBatiment => unBatiment.Code.Equals(depot.Code, StringComparison.OrdinalIgnoreCase)).Count() > 0)
                {
                    // A clash adds a warning rather than an error and skips creation, so the
                    // existing building is left untouched.
                    result.AddWarning(BusinessErrorKindsGestionCom.Depot.CreationDepotImpossible, BusinessErrorResGestionCom.Depot.BatimentDejaExistant, depot.Code);
                    return result;
                }
                //paramètres supplémentaires non définis car masqués en GC :
                //CapaciteHL
                //FermierId
                //ProprietaireId
                SharedServiceProviderHelper<IBatimentService>.Instance.SauverBatiments(new List<Batiment> { batiment }, new List<Batiment>(), new List<Guid>(), out subResult);
                result.Merge(subResult);
            }
            return result;
        }


        #endregion

        #region Contrôles

        /// <summary>
        /// Runs the checks in a fixed order: added locations, the unusable state, the cuverie flag,
        /// then the company links. Each failure stops the chain before the later checks.
        /// </summary>
        private BusinessResult ControlerDepot(Depot unDepot, List<Emplacement> emplacementsAjoutes, TypeModificationDonnees typeModification, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estLieuCuverieModifie)
        {
            BusinessResult result = new BusinessResult();

            // contrôles liés aux emplacements
            BusinessResult subResult = ControlerAjoutEmplacement(unDepot, emplacementsAjoutes);
            result.Merge(subResult);
            // The sub-result is tested directly; since result was empty before the merge, this
            // gives the same answer as testing result.
            if (!subResult.IsSuccess)
            {
                return result;
            }

            // contôle sur le dépot rendu inutilisable
            BusinessResult inutilisableResult = ControlerRendreInutilisableDepot(unDepot, typeModification, estLogicielViticole);
            result.Merge(inutilisableResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // contrôle de l'utilisation du dépot choisi en lieu de cuverie
            if (!estLieuCuverieModifie)
            {
                // Whether this check runs depends on estLieuCuverieModifie, computed in
                // SauverDepot.
                BusinessResult decocheDepotResult = ControlerDecocheLieuCuverie(unDepot, typeModification);
                result.Merge(decocheDepotResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            // contrôle depot société
            BusinessResult controledepotSocieteResult = ControlerDepotSociete(unDepot, lancerControleDetachementDepot, possedeOptionTPVActive);
            // The company checks run last, and their result is returned without a further test.
            result.Merge(controledepotSocieteResult);

            return result;
        }

        /// <summary>
        /// Loads all depot-company rows once, then uses them both for the detachment check and for
        /// the excise-number uniqueness check across every depot.
        /// </summary>
        private BusinessResult ControlerDepotSociete(Depot unDepot, bool lancerControleDetachement, bool possedeOptionTPV)
        {
            BusinessResult result = new BusinessResult();

            // charger la liste en base
            List<DepotSociete> lstDepotSocietesEnBase = DepotDAL.ChargerListeDepotsSocietes(result);
            if (!result.IsSuccess)
            {
                return result;
            }

            // These are this depot's links as stored before the edit.
            List<DepotSociete> depotSocieteOrigine = lstDepotSocietesEnBase.Where(unDSEnBase => object.Equals(unDSEnBase.DepotId, unDepot.Id)).ToList();

            // Links are matched on the (DepotId, SocieteId) pair; a stored pair absent from the
            // entered list counts as removed.
            List<DepotSociete> depotSocieteSupprimes = depotSocieteOrigine.Where(unDSEnBase => !unDepot.DepotsSocietes.Any(unDSSaisie => unDSEnBase.DepotId.IsEqual(unDSSaisie.DepotId) && unDSEnBase.SocieteId.IsEqual(unDSSaisie.SocieteId))).ToList();

            //Décochage sociétés d'un dépôt
            BusinessResult detachementSocResult = ControlerDetachementDepotSociete(unDepot, depotSocieteOrigine, lancerControleDetachement, possedeOptionTPV);
            // The detachment check receives the stored links of this depot and compares them with
            // the entered ones by SocieteId.
            result.Merge(detachementSocResult);

            if (!result.IsSuccess)
            {
                return result;
            }

            // The uniqueness check needs the full stored list, to find clashes with any depot, and
            // the removed rows, to tolerate clashes that this edit resolves.
            result.Merge(ControlerUniciteAcciseDepotSociete(unDepot, lstDepotSocietesEnBase, depotSocieteSupprimes));

            return result;
        }

        /// <summary>
        /// Rejects an excise number (NrAcciseLieuExpe) that another (DepotId, SocieteId) pair
        /// already holds, unless this edit frees that number, and also rejects a number entered
        /// twice on this depot. It stops at the first error.
        /// </summary>
        private static BusinessResult ControlerUniciteAcciseDepotSociete(Depot unDepot, List<DepotSociete> lstDepotSocietesEnBase, List<DepotSociete> depotSocieteSupprimes)
        {
            BusinessResult result = new BusinessResult();

            // Rows with a blank or whitespace number are ignored, so several links may all leave
            // the number empty.
            List<DepotSociete> depotSocietesAvecNrAcciseSaisi = unDepot.DepotsSocietes.Where(unDS => !string.IsNullOrWhiteSpace(unDS.NrAcciseLieuExpe)).ToList();
            foreach (var unDepotSociete in depotSocietesAvecNrAcciseSaisi)
            {
                // A stored row counts as a duplicate when its number matches, ignoring case, and
                // its depot or company differs from the entered row.
                List<DepotSociete> doublonsAcciseBase = lstDepotSocietesEnBase.Where(unDSEnBase => string.Equals(unDSEnBase.NrAcciseLieuExpe, unDepotSociete.NrAcciseLieuExpe, StringComparison.OrdinalIgnoreCase) && (!object.Equals(unDSEnBase.DepotId, unDepotSociete.DepotId) || !object.Equals(unDSEnBase.SocieteId, unDepotSociete.SocieteId))).ToList();
                if (doublonsAcciseBase.Count > 0)
                {
                    // A duplicate is tolerated when a removed row carries the same number, because
                    // removing that row frees the number.
                    List<DepotSociete> doublonsSupprimes = depotSocieteSupprimes.Where(unDSSupprime => doublonsAcciseBase.Any(leDoublon => string.Equals(unDSSupprime.NrAcciseLieuExpe, leDoublon.NrAcciseLieuExpe, StringComparison.OrdinalIgnoreCase))).ToList();
                    // A duplicate is also tolerated when its pair is among the entered rows with a
                    // different number. For example, stored D/S1 "A" and D/S2 "B" are swapped to
                    // D/S1 "B" and D/S2 "A": the duplicate D/S2 "B" now holds "A", so no error is
                    // raised.
                    List<DepotSociete> doublonsModifies = unDepot.DepotsSocietes.Where(unDSModifie => doublonsAcciseBase.Any(leDoublon => !string.Equals(leDoublon.NrAcciseLieuExpe, unDSModifie.NrAcciseLieuExpe, StringComparison.OrdinalIgnoreCase) && (object.Equals(leDoublon.DepotId, unDSModifie.DepotId) && object.Equals(leDoublon.SocieteId, unDSModifie.SocieteId)))).ToList();
                    // Only when neither case applies is the error attached to DepotsSocietes and
                    // the check stopped.
                    if (doublonsSupprimes.Count == 0 && doublonsModifies.Count == 0)
                    {
                        result.AddError(() => unDepot.DepotsSocietes, BusinessErrorKindsGestionCom.Depot.NrAcciseIdentique, BusinessErrorResGestionCom.Depot.NrAcciseIdentique);
                        return result;
                    }
                }

                // This second check looks only within the entered rows: the same number on two
                // different pairs of this depot is an error, even if the database has no clash.
                if (depotSocietesAvecNrAcciseSaisi.Where(unDS => string.Equals(unDS.NrAcciseLieuExpe, unDepotSociete.NrAcciseLieuExpe, StringComparison.OrdinalIgnoreCase)
                                                        && (!object.Equals(unDS.DepotId, unDepotSociete.DepotId) || !object.Equals(unDS.SocieteId, unDepotSociete.SocieteId))
                                                        ).Count() > 0)
                {
                    //le numéro d'accise est identique à un autre saisi sur un autre enregistrement
                    result.AddError(() => unDepot.DepotsSocietes, BusinessErrorKindsGestionCom.Depot.NrAcciseIdentique, BusinessErrorResGestionCom.Depot.NrAcciseIdentique);
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Autorise seulement l'ajout d'emplacement lorsqu'il n'existe pas de dépôt TPV-Site associé et qu'il n'y a pas de mvt de stock avec emplacement à null.
        /// </summary>
        /// <param name="unDepot"></param>
        private static BusinessResult ControlerAjoutEmplacement(Depot unDepot, List<Emplacement> emplacementsAjoutes)
        {
            BusinessResult result = new BusinessResult();

            // With no added locations there is nothing to check, and no DAL call is made.
            if (emplacementsAjoutes.Count < 1)
            {
                return result;
            }

            // Contrôle si le lieu est un dépôt Défaut TPV-Site ou TPV-Site
            BusinessResult<bool> isDefautTPVResult = DepotDAL.EstDepotDefautTPVSite(unDepot.Id);
            result.Merge(isDefautTPVResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // A default TPV-Site depot that has any locations gets an error on Emplacements;
            // checking continues, so the stock-movement error may be added as well.
            if (unDepot.Emplacements.Any() && isDefautTPVResult.Value)
            {
                result.AddError(() => unDepot.Emplacements, BusinessErrorKindsGestionCom.Depot.CreationImpossibleEmplacement, BusinessErrorResGestionCom.Depot.CreationImpossibleEmplacementSiteCaisse);
            }

            // Contrôle si le lieu d'un mouvement de stock n'est pas renseigné
            BusinessResult<bool> existeMvtStockSansLieuSaisieResult = DepotDAL.ExisteMvtStockAvecEmplacement(unDepot.Id);
            result.Merge(existeMvtStockSansLieuSaisieResult);
            if (!result.IsSuccess)
            {
                return result;
            }
            if (!existeMvtStockSansLieuSaisieResult.Value)
            {
                result.AddError(() => unDepot.Emplacements, BusinessErrorKindsGestionCom.Depot.CreationImpossibleEmplacement, BusinessErrorResGestionCom.Depot.CreationImpossibleEmplacementMvtStock);
            }

            return result;
        }

        /// <summary>
        /// contrôle: si depot inutilisable, ne doit pas avoir de stock (produit) disponible, ou affecté à des clients, etc
        /// </summary>
        /// <param name="unDepot"></param>
        private static BusinessResult ControlerRendreInutilisableDepot(Depot unDepot, TypeModificationDonnees typeModification, bool estLogicielViticole)
        {
            // A depot that is not marked unusable passes at once; the stock, client and
            // fiscal-warehouse checks apply only to Inutilisable depots.
            if (!unDepot.Inutilisable)
            {
                return new BusinessResult();
            }

            BusinessResult result = new BusinessResult();

            // Contrôle si on a de la quantité disponible dans le stock du dépot
            double qtDisponible;
            string codeProduitSocieteQtMax;
            // ControleStockZero also returns the available quantity and a product code, which are
            // inserted into the message when it reports false.
            BusinessResult<bool> qteDispoSuffisanteResult = StockDAL.ControleStockZero(unDepot.Id, out qtDisponible, out codeProduitSocieteQtMax);
            result.Merge(qteDispoSuffisanteResult);
            if (!result.IsSuccess)
            {
                return result;
            }
            // A false Value means stock is still available, and the method returns at once with
            // that single error.
            if (!qteDispoSuffisanteResult.Value)
            {
                // Outside deletion, the error is attached to the Inutilisable property through the
                // expression. On deletion it is a general error with the deletion message, since
                // there is no field being edited.
                if (typeModification != TypeModificationDonnees.Suppression)
                {
                    result.AddError(() => unDepot.Inutilisable, BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.DepotInutilisableImpossibleCarQteDispo, qtDisponible, codeProduitSocieteQtMax);
                }
                else
                {
                    result.AddError(BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarQteDispo, qtDisponible, codeProduitSocieteQtMax);
                }
                return result;
            }

            // The DAL returns a non-empty string when clients are assigned to the depot; that
            // string is inserted into the message.
            BusinessResult<string> depotAffectionClientResult = DepotDAL.ControleDepotAffectionClient(unDepot.Id);
            result.Merge(depotAffectionClientResult);
            if (!result.IsSuccess)
            {
                return result;
            }
            // No return follows this error, but the result now fails. On a viticole depot the DAL
            // call below still runs, then the method returns at its IsSuccess check without adding
            // the fiscal-warehouse error.
            if (!string.IsNullOrWhiteSpace(depotAffectionClientResult.Value))
            {
                if (typeModification != TypeModificationDonnees.Suppression)
                {
                    result.AddError(() => unDepot.Inutilisable, BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.DepotInutilisableImpossibleCarClientAffecte, depotAffectionClientResult.Value);
                }
                else
                {
                    result.AddError(BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarClientAffecte, depotAffectionClientResult.Value);
                }
            }

            //contrôle logiciel viticole
            if (estLogicielViticole)
            {
                // On the viticole software, a depot that is the last one with a fiscal warehouse
                // cannot be made unusable or deleted.
                BusinessResult<bool> depotEstDernierEntr = DepotDAL.EstCeDernierDepotAvecEntrepotFiscal(unDepot.Id);
                result.Merge(depotEstDernierEntr);
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (depotEstDernierEntr.Value)
                {
                    if (typeModification != TypeModificationDonnees.Suppression)
                    {
                        result.AddError(() => unDepot.Inutilisable, BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.DepotInutilisableImpossibleCarDernierEntrepotFiscal);
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarDernierEntrepotFiscal);
                    }
                    
                    return result;
                }
            }

            return result;
        }

        private BusinessResult ControlerDetachementDepotSociete(Depot unDepot, List<DepotSociete> depotSocieteOrigine, bool lancerControle, bool possedeOptionTPVActive)
        {
            // When lancerControle is false the result stays empty, so detaching companies is never
            // blocked.
            BusinessResult result = new BusinessResult();

            // The entered links are the depot's current DepotsSocietes list, compared below with
            // the links stored before the edit.
            List<DepotSociete> depotSocieteChoisi = unDepot.DepotsSocietes;

            //Controle de détachement seulement si demandé (== un depot a plusieurs societes de décocher)
            if (lancerControle)
            {
                // The grouping yields a group only if some entered row has this stored SocieteId,
                // so the branch runs for each stored company the user unticked.
                foreach (DepotSociete unDepotSocieteExistant in depotSocieteOrigine)
                    //SocieteId DepotId ne doublonne pas
                    if (!(
                        from unDepotSociete in depotSocieteChoisi
                        group unDepotSociete by unDepotSociete.SocieteId into groupe
                        where groupe.Key.IsEqual(unDepotSocieteExistant.SocieteId)
                        select groupe.Count()).Any())
                    {
                        //Controle si la société en cours de traitement est la dernière société liée au dépôt avant modification
                        if (possedeOptionTPVActive && ExisterDepotDefautTPVSiteSocie(unDepotSocieteExistant.DepotId, unDepotSocieteExistant.SocieteId, out result))
                        {

                            //Charger les infos de l'entreprise facturante
                            EntrepriseFacturanteService entrepriseFacturanteService = new EntrepriseFacturanteService();
                            // The company is loaded only to put its name into the error message.
                            BusinessResult<EntrepriseFacturante> entrepriseFacturanteAvecInfos = entrepriseFacturanteService.ChargerEntrepriseFacturanteParId(unDepotSocieteExistant.SocieteId);
                            result.Merge(entrepriseFacturanteAvecInfos);
                            if (!result.IsSuccess)
                            {
                                return result;
                            }

                            // An empty entity is used when no company is returned, so
                            // DonnerRaisonSociale is never given null.
                            EntrepriseFacturante entrepriseFacturante = new EntrepriseFacturante();
                            if (entrepriseFacturanteAvecInfos.IsSuccess && entrepriseFacturanteAvecInfos.Value != null)
                            {
                                entrepriseFacturante = entrepriseFacturanteAvecInfos.Value;
                            }

                            // Récupération du nom de l'entreprise facturante
                            string entrepriseFacturanteNom = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);

                            // The error is attached to DepotsSocietes and names the company whose
                            // link to a TPV-Site depot blocks the detachment.
                            result.AddError(() => unDepot.DepotsSocietes, BusinessErrorKindsGestionCom.Depot.DepotPresentTPVSiteSocie, BusinessErrorResGestionCom.Depot.DepotPresentTPVSiteSocie, entrepriseFacturanteNom);
                            // The loop stops after the first blocking company, so only one is
                            // reported.
                            break;
                        }
                    }
            }
            return result;
        }

        private static BusinessResult ControlerDecocheLieuCuverie(Depot leDepot, TypeModificationDonnees typeModification)
        {
            BusinessResult result = new BusinessResult();

            // Still being a cuverie site needs no check; only a depot that is not, or no longer, a
            // cuverie site is checked.
            if (leDepot.EstLieuCuverie)
            {
                return result;
            }

            // The DAL reports whether a building linked to this depot is in use.
            BusinessResult<bool> utiliseBatimentResult = DepotDAL.BatimentUtilise(leDepot.Id);
            result.Merge(utiliseBatimentResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // A building in use blocks the change, and the method returns before the building-code
            // check.
            if (utiliseBatimentResult.Value)
            {
                // As with the other checks, an edit gets a field-bound error on EstLieuCuverie,
                // while a deletion gets a general error.
                if (typeModification != TypeModificationDonnees.Suppression)
                {
                    result.AddError(() => leDepot.EstLieuCuverie, BusinessErrorKindsGestionCom.Depot.LieuDeCuverieObligatoire, BusinessErrorResGestionCom.Depot.BatimentDejaUtilise);
                }
                else
                {
                    result.AddError(BusinessErrorKindsGestionCom.Depot.LieuDeCuverieObligatoire, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarBatimentAssocie);
                }
                return result;
            }

            //Contrôle l'unicité du code batiment
            BusinessResult subResult = ControleBatimentCuverie(leDepot, typeModification);
            result.Merge(subResult);

            return result;
        }

        private static BusinessResult ControleBatimentCuverie(Depot depot, TypeModificationDonnees typeModification)
        {
            BusinessResult result = new BusinessResult();

            Batiment batimentASauver = new Batiment();
            batimentASauver.Code = depot.Code;
            batimentASauver.Nom = depot.Nom;
            batimentASauver.LieuId = depot.Id;

            BusinessResult subResult;
            // Buildings are looked up by LieuId equal to the depot Id, which is the link that
            // SauverBatimentCuverie sets.
            List<Batiment> batiments = SharedServiceProviderHelper<IBatimentService>.Instance.ChargerBatimentsParLieuId(depot.Id, out subResult);
            result.Merge(subResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Creating a cuverie depot fails when a building is already linked to its Id.
            if (depot.EstLieuCuverie && typeModification == TypeModificationDonnees.Creation)
            {
                if (batiments.Count > 0)
                {
                    result.AddError(BusinessErrorKindsGestionCom.Depot.CreationDepotImpossible, BusinessErrorResGestionCom.Depot.BatimentDejaExistant, depot.Code);
                }
            }
            else if (!depot.EstLieuCuverie && batiments.Count > 0)
            {
                // A depot that is not a cuverie site but still has a linked building gets an error
                // on EstLieuCuverie, or a deletion error when it is being deleted.
                if (typeModification != TypeModificationDonnees.Suppression)
                {
                    result.AddError(() => depot.EstLieuCuverie, BusinessErrorKindsGestionCom.Depot.LieuDeCuverieObligatoire, BusinessErrorResGestionCom.Depot.LieuDeCuverieObligatoireBatimentAssocie);
                }
                else
                {
                    result.AddError(BusinessErrorKindsGestionCom.Depot.LieuDeCuverieObligatoire, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarBatimentAssocie);
                }
            }

            return result;
        }
        #endregion

        #region Charger la liste globale des dépôts
        /// <summary>
        /// Charge les dépots selon le filtre passé
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <returns>Retourne une liste de dépots</returns>
        public BusinessResult<IEnumerable<Depot>> ChargerListeDepotsAvecFiltre(GC.GestionCom.Tiers.TiersFiltre filtre)
        {
            // Value is set to an empty list up front, so an early return on failure still yields a
            // non-null enumerable.
            BusinessResult<IEnumerable<Depot>> gestionErreurs = new BusinessResult<IEnumerable<Depot>>();
            gestionErreurs.Value = new List<Depot>();
            // Notice
            // ----------
            // ChargerListeClientsAvecFiltre donne en plus pour chaque client (fonction ChargerClientsAutresRoles)
            // les informations roles, telephones et emails.
            // Ce n'est fait ni dans ChargerListeFournisseursAvecFiltre, ni dans ChargerListeDepotsAvecFiltre. 

            using (var session = new GCDataAccessSession(gestionErreurs, typeof(DepotService)))
            {

                // The DAL returns the depots matching the filter; the steps below attach their
                // other data in bulk rather than per depot.
                BusinessResult<IEnumerable<Depot>> depotsResult = DepotDAL.ChargerListeDepotsAvecFiltre(filtre);
                gestionErreurs.Merge(depotsResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                GestionRolesTiersService gestionRolesTiersService = new GestionRolesTiersService();
                // Roles are assigned to every depot in one pass; a failure here is caught by the
                // IsSuccess test after the phones load.
                gestionErreurs.Merge(
                    TiersRules.AssignerAutresRolesDesTiers(gestionRolesTiersService.ObtenirRoles, depotsResult.Value)
                    );

                // Phones are loaded in one call for all depot ids and keyed by tiers id for the
                // loop below.
                BusinessResult<Dictionary<Guid, List<Telephone>>> telResults = CoordonneesService.ChargerTelephonesParTiersIds(depotsResult.Value.Select(s => s.Id));
                gestionErreurs.Merge(telResults);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // charger les emails
                BusinessResult<Dictionary<Guid, List<Email>>> emailsResults = CoordonneesService.ChargerEmailsParTiersIds(depotsResult.Value.Select(d => d.Id));
                gestionErreurs.Merge(emailsResults);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // charger les emplacements
                BusinessResult subResult = new BusinessResult();
                // Locations are loaded once with a default filter and split per depot in the loop,
                // instead of one query per depot.
                List<Emplacement> emplacements = EmplacementDAL.ChargerLstEmplacement(new EmplacementFiltre(), subResult);
                gestionErreurs.Merge(subResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // charger societes associees
                BusinessResult<Dictionary<Guid, List<GestionCom.Stock.DepotSociete>>> depotsSocietesResults = DepotDAL.ChargerListeDepotsSocietes();
                gestionErreurs.Merge(depotsSocietesResults);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // attribuer les téléphones, les emails et les emplacements
                foreach (Depot unDepot in depotsResult.Value)
                {
                    List<Telephone> listeTels;
                    // A depot missing from the dictionary has no stored phones and keeps its
                    // current list; the same holds for emails and company links.
                    if (telResults.Value.TryGetValue(unDepot.Id, out listeTels))
                    {
                        unDepot.Telephones.AddRange(listeTels);
                    }

                    List<Email> listeEmails;
                    if (emailsResults.Value.TryGetValue(unDepot.Id, out listeEmails))
                    {
                        unDepot.Emails.AddRange(listeEmails);
                    }

                    // Each depot scans the whole location list, so the cost grows with depots
                    // times locations.
                    unDepot.Emplacements.AddRange(emplacements.Where(unEmplacement => unEmplacement.DepotId.Equals(unDepot.Id)));

                    List<DepotSociete> lstDepotSocietes;
                    // The depot-company dictionary is keyed by depot id, so each depot receives
                    // only its own links.
                    if (depotsSocietesResults.Value.TryGetValue(unDepot.Id, out lstDepotSocietes))
                    {
                        unDepot.DepotsSocietes.AddRange(lstDepotSocietes);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                    // The loaded depots replace the empty list only on success, after the session
                    // is completed.
                    gestionErreurs.Value = depotsResult.Value;
                }
            }

            return gestionErreurs;

        }

        /// <summary>
        /// Charge la liste complete des dépôts
        /// </summary>
        /// <returns>Retourne tous les dépôts</returns>
        public BusinessResult<IEnumerable<Depot>> ChargerListeDepotsSansFiltre()
        {
            // A new, empty TiersFiltre is passed where ChargerListeDepots passes null; duplication
            // uses this variant to compare against existing depots.
            return ChargerListeDepotsAvecFiltre(new TiersFiltre());
        }

        /// <summary>
        /// Charger les dépots en fonction des id passé en paramètres
        /// </summary>
        /// <param name="listeId"></param>
        /// <returns></returns>
        public BusinessResult<IEnumerable<Depot>> ChargerListeDepotParId(List<Guid> listeId)
        {
            // A null list is rejected at once; an empty list returns an empty result with success.
            Requires.NotNull(listeId, "listeId");

            BusinessResult<IEnumerable<Depot>> result = new BusinessResult<IEnumerable<Depot>>();

            List<Depot> listeDepots = new List<Depot>();

            // Each id is loaded by its own ChargerDepotParId call, and the loop stops at the first
            // failure. An id with no depot succeeds with a null Value, so a null entry is added to
            // the list.
            foreach (Guid unFournisseurId in listeId)
            {
                // Charger le dépot
                BusinessResult<Depot> resultDepot = ChargerDepotParId(unFournisseurId);
                result.Merge(resultDepot);
                if (!result.IsSuccess)
                {
                    return result;
                }

                listeDepots.Add(resultDepot.Value);
            }
            result.Value = listeDepots;
            return result;
        }

        #endregion

        /// <summary>
        /// Charge les dépots
        /// </summary>
        /// <param name="idDepot">Id du dépot</param>
        /// <returns>Retourne un dépots avec informations de l'état civil (pour personne physique et entreprise) et coordonnées</returns>
        public static BusinessResult<Depot> ChargerDepotParId(Guid idDepot)
        {
            // Builds one complete depot with roles, phones, emails, locations and company links
            // inside its own session, completed only on success.
            BusinessResult<Depot> gestionErreurs = new BusinessResult<Depot>();
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(DepotService)))
            {
                // charger le dépot
                BusinessResult<Depot> depotResult = DepotDAL.ChargerDepotParId(idDepot);
                gestionErreurs.Merge(depotResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }
                // An unknown id is not an error: the method returns success with a null Value,
                // which SupprimerDepot and ChargerParCode rely on.
                if (depotResult.Value == null)
                {
                    return gestionErreurs;
                }

                // charger les spécificités : roles, telephones et emails
                gestionErreurs.Merge(
                    TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, new List<Depot>{ depotResult.Value })
                    );

                // A CoordonneesService instance is used here, while the list loader uses its
                // static per-list methods.
                CoordonneesService coordonneesService = new CoordonneesService();

                BusinessResult subResult = new BusinessResult();
                // All locations matching a default filter are loaded, then filtered on this
                // depot's id below.
                List<Emplacement> lstEmplacements = GestionCom.Stock.DAL.EmplacementDAL.ChargerLstEmplacement(new EmplacementFiltre(), subResult);
                gestionErreurs.Merge(subResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // charger les relations avec les sociétés
                subResult = new BusinessResult();
                // Company links are already loaded per depot; the DepotId filter below keeps only
                // rows of this depot.
                List<DepotSociete> lstDepotsSocietes = GestionCom.Stock.DAL.DepotDAL.ChargerListeDepotsSocietesParDepot(idDepot, subResult);
                gestionErreurs.Merge(subResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // déclarations
                Depot unDepot = depotResult.Value;

                // charger les téléphones
                BusinessResult<List<Telephone>> telephoneResult = coordonneesService.ChargerTelephonesParTiersId(unDepot.Id);
                gestionErreurs.Merge(telephoneResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // maj telephones
                if (telephoneResult.Value != null)
                {
                    // A null phone list is skipped rather than added, so Telephones stays usable.
                    unDepot.Telephones.AddRange(telephoneResult.Value);
                }

                // charger les emails
                BusinessResult<List<Email>> emailResult = coordonneesService.ChargerEmailsParTiersId(unDepot.Id);
                gestionErreurs.Merge(emailResult);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                // maj emails
                if (emailResult.Value != null)
                {
                    unDepot.Emails.AddRange(emailResult.Value);
                }

                // Only locations whose DepotId equals this depot's Id are attached.
                unDepot.Emplacements.AddRange(lstEmplacements.Where(unEmplacement => unEmplacement.DepotId.Equals(unDepot.Id)));

                unDepot.DepotsSocietes.AddRange(lstDepotsSocietes.Where(unDepotSociete => unDepotSociete.DepotId.Equals(unDepot.Id)));

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                    // The depot is returned only on success; on any failure Value stays null.
                    gestionErreurs.Value = unDepot;
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Récupère le prochain code du dépôt
        /// </summary>
        /// <param name="unDepot"></param>
        /// <param name="controleCode"></param>
        /// <returns></returns>
        private static BusinessResult<string> ChargerCodeDepot(Depot unDepot, bool controleCode)
        {
            // Returns the entered code unchanged unless it is blank or controleCode is true, in
            // which case TiersService.GererCode decides the code.
            BusinessResult<string> gestionErreurs = new BusinessResult<string>();

            // The entered code is the default answer when no code handling is needed.
            gestionErreurs.Value = unDepot.Code;

            // on charge le prochain code tiers si pas de code saisi
            if (unDepot.Code.IsNullOrEmptyWithTrim() | controleCode)
            {
                // A temporary Entreprise carries only the depot's Nom and Prenom for GererCode;
                // the single bar evaluates both conditions.
                Lanlavik.CFGIP.General.Tiers.Entreprise entreprise = new Entreprise();
                entreprise.Description = new EntrepriseDescription();
                entreprise.Description.Nom = unDepot.Nom;
                entreprise.Description.Prenom = unDepot.Prenom;

                Lanlavik.GC.GestionCom.Tiers.TiersService tiersService = new Lanlavik.GC.GestionCom.Tiers.TiersService();
                // The whole result is replaced by GererCode's, so its Value and errors become this
                // method's.
                gestionErreurs = tiersService.GererCode(unDepot.Code, entreprise);
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Charger un dépôt par le code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BusinessResult<Depot> ChargerParCode(string code)
        {
            // An unknown code ends with success and a null Value, since the depot load is skipped
            // when the id is empty.
            BusinessResult<Depot> gestionErreurs = new BusinessResult<Depot>();

            // retrouver l'id
            BusinessResult<Guid> idDepotResult = DepotDAL.ChargerIdDepotDepuisCode(code);
            // The id lookup's errors are merged first; the depot is loaded only when that lookup
            // succeeded.
            gestionErreurs.Merge(idDepotResult);

            if (gestionErreurs.IsSuccess)
            {
                // charger le dépot
                if (!idDepotResult.Value.IsNullOrEmpty())
                {
                    // The full depot with phones, emails, locations and links is loaded by
                    // ChargerDepotParId, and its Value is copied even though it may be null.
                    BusinessResult<Depot> depotResult = ChargerDepotParId(idDepotResult.Value);
                    gestionErreurs.Merge(depotResult);
                    gestionErreurs.Value = depotResult.Value;
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Supprime le depot
        /// </summary>
        /// <param name="unDepotId"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="lancerControleDetachementDepot"></param>
        /// <param name="possedeOptionTPVActive"></param>
        /// <returns></returns>
        public BusinessResult SupprimerDepot(Guid unDepotId, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive)
        {
            // Deletes a depot only after the document, stock, client, fiscal-warehouse and
            // building checks pass. It then removes its stock, locations and row inside one
            // session.
            BusinessResult result = new BusinessResult();

            //Charger le dépot en base
            var depotOrigine = ChargerDepotParId(unDepotId);
            result.Merge(depotOrigine);
            // An unknown id returns success without deleting anything.
            if (!result.IsSuccess || depotOrigine.Value == null)
            {
                return result;
            }

            // Marking the loaded depot unusable makes ControlerRendreInutilisableDepot run its
            // stock, client and fiscal-warehouse checks.
            depotOrigine.Value.Inutilisable = true;
            result.Merge(ControlerDepotPourSuppression(depotOrigine.Value, estLogicielViticole));
            if (!result.IsSuccess)
            {
                return result;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DepotService)))
            {
                // supprimer de la table STOC tous les mouvements du dépôt qui vont être supprimé
                result.Merge(StockDAL.SupprimerStockSurDepot(unDepotId));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Passing null as the list to save and every loaded location as removed makes this
                // call remove all of the depot's locations.
                result.Merge(EmplacementService.SauverListeEmplacements(null, depotOrigine.Value.Emplacements));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The depot row is deleted last, after its stock and locations are removed.
                var subResult = DepotDAL.SupprimerDepotParId(unDepotId);
                result.Merge(subResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (result.IsSuccess)
                {
                    // Complete is reached only when all three deletions succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        private static BusinessResult ControlerDepotPourSuppression(Depot unDepot, bool estLogicielViticole)
        {
            // Runs the deletion checks in order: documents first, then the unusable-state checks,
            // then the cuverie building checks, stopping at the first failure.
            BusinessResult result = new BusinessResult();

            //on vérifie si le dépot est affecté à des documents
            var affectationDepot = DepotDAL.ExisteDocumentSurDepot(unDepot.Id);
            result.Merge(affectationDepot);
            if (!result.IsSuccess)
            {
                return result;
            }

            // A non-empty string means documents still reference the depot; it is inserted into
            // the message, and no further check runs.
            if (!string.IsNullOrEmpty(affectationDepot.Value))
            {
                result.AddError(BusinessErrorKindsGestionCom.Depot.DepotNonSupprimable, BusinessErrorResGestionCom.Depot.SuppressionImpossibleCarDocumentUtilise, affectationDepot.Value);
                return result;
            }

            // Inutilisable is set again so that the unusable checks run even when this method is
            // called on its own.
            unDepot.Inutilisable = true;
            BusinessResult inutilisableResult = ControlerRendreInutilisableDepot(unDepot, TypeModificationDonnees.Suppression, estLogicielViticole);
            result.Merge(inutilisableResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Clearing EstLieuCuverie keeps ControlerDecocheLieuCuverie from returning early, so
            // it checks whether a linked building is in use or still exists.
            unDepot.EstLieuCuverie = false;
            BusinessResult decocheDepotResult = ControlerDecocheLieuCuverie(unDepot, TypeModificationDonnees.Suppression);
            result.Merge(decocheDepotResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            return result;
        }
    }
}
