using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.CFGIP.General.Tiers;
using GC.ComptaMat.Entities;
using Lanlavik.GC.Common;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using Lanlavik.GC.Common.Services;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Contracts.Tiers;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
using IP.Services;
using IP.Services.Tiers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class VendeurService : ServiceBase, IVendeurService
    {
        #region Listes
        /// <summary>
        /// Retourne la liste complète des vendeurs.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche, peut être null pour ne pas filtrer</param>
        /// <returns>Les vendeurs trouvés.</returns>
        public BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeursAvecFiltre(TiersFiltre filtre)
        {
            BusinessResult<IEnumerable<Vendeur>> br = new BusinessResult<IEnumerable<Vendeur>>();

            // The session is only completed when every step succeeded; an early return disposes it
            // without Complete.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(VendeurService)))
            {
                // Charger la liste des vendeurs
                br = VendeurDAL.ChargerListeVendeurs(filtre);
                if (!br.IsSuccess)
                    return br;

                // Compléter avec les personnes physiques, telephones et emails
                br.Merge(CompleterVendeurs(br.Value));
                if (!br.IsSuccess)
                    return br;


                if (br.IsSuccess)
                    session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Commplète les vendeurs de la liste passée paramètre avec les personnes physiques, telephones et emails.
        /// </summary>
        /// <param name="vendeurs">Liste des vendeurs à completer.</param>
        /// <returns>Structure de donnée indiquant le résultat de l'opération.</returns>
        private static BusinessResult CompleterVendeurs(IEnumerable<Vendeur> vendeurs)
        {
            BusinessResult br = new BusinessResult();
            // Stops at the first seller whose details fail to load, so the other roles are only
            // assigned when every seller has been fully loaded.
            foreach (Vendeur vendeur in vendeurs)
            {
                ChargerPersonnePhysiqueTelephoneEmailParVendeur(vendeur.Id, vendeur, br);
                if (!br.IsSuccess) 
                    return br;
            }
            
            // Compléter avec les autres rôles
            br.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, vendeurs));
            
            return br;
        }

        /// <summary>
        /// Charge l'ensemble des données relatives à la personne physique (personne physique, telephone, email) associée au vendeur.
        /// </summary>
        /// <param name="tiersId">Identifiant technique du vendeur.</param>
        /// <param name="vendeur">Instance de la classe <see cref="Vendeur"/> dans laquelle sera rangé les données chargées.</param>
        /// <param name="br">Structure de donnée de type <see cref="BusinessResult"/> indiquant le résultat de l'opération.</param>
        private static void ChargerPersonnePhysiqueTelephoneEmailParVendeur(Guid tiersId, Vendeur vendeur, BusinessResult br)
        {
            // The personne physique is read with the seller's own tiersId, so a seller and its
            // personne physique share the same identifier.
            BusinessResult<PersonnePhysique> resPP = new PersonnePhysiqueService().LirePersonnePhysique(tiersId);
            br.Merge(resPP);
            if (!br.IsSuccess) 
                return;
            vendeur.PersonnePhysique = resPP.Value;

            CoordonneesService egService = new CoordonneesService();

            BusinessResult<List<Telephone>> resTel = egService.ChargerTelephonesParTiersId(tiersId);
            br.Merge(resTel);
            if (!br.IsSuccess) 
                return;
            // AddRange appends to the existing lists, so completing the same instance twice
            // duplicates its phones and e-mails.
            vendeur.Telephones.AddRange(resTel.Value);

            BusinessResult<List<Email>> resEmail = egService.ChargerEmailsParTiersId(tiersId);
            br.Merge(resEmail);
            if (!br.IsSuccess) 
                return;
            vendeur.Emails.AddRange(resEmail.Value);
        }

        /// <summary>
        /// Retourne la liste complète des vendeurs.
        /// </summary>
        /// <returns>Les vendeurs trouvés.</returns>
        public BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurs()
        {
            // A null filter returns every seller.
            return ChargerListeVendeursAvecFiltre(null);
        }
        #endregion

        #region Chargement
        /// <summary>
        /// Retourne les données d'un vendeur à partir de son id.
        /// </summary>
        /// <param name="tiersId">Id du vendeur à charger</param>
        /// <returns>Instance de la classe <see cref="Vendeur"/>, null si pas trouvé.</returns>
        public BusinessResult<Vendeur> ChargerVendeur(Guid tiersId)
        {
            BusinessResult<Vendeur> br = new BusinessResult<Vendeur>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(VendeurService)))
            {
                // Charger le vendeur à partir du tiersId
                br = VendeurDAL.ChargerVendeur(tiersId);
                if (!br.IsSuccess)
                    return br;

                // Compléter avec les personnes physiques, telephones et emails
                if (br.Value != null)
                    br.Merge(CompleterVendeurs(new[] { br.Value }));
                if (!br.IsSuccess)
                    return br;

                if (br.IsSuccess)
                    session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Retourne la liste des vendeurs à partir d'une liste d'identifiants techniques.
        /// </summary>
        /// <param name="listeId">Liste des identifiants a rechercher.</param>
        /// <returns>Les vendeurs trouvés.</returns>
        public BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurParId(List<Guid> listeId)
        {
            // An empty list gives a successful result with an empty list.
            listeId.NotNull("listeId");

            BusinessResult<IEnumerable<Vendeur>> br = new BusinessResult<IEnumerable<Vendeur>>();
            List<Vendeur> liste = new List<Vendeur>();

            foreach (Guid id in listeId)
            {
                // Each id is loaded in its own session through ChargerVendeur. An unknown id adds
                // a null entry, so the result keeps the same count and order as listeId.
                BusinessResult<Vendeur> res = ChargerVendeur(id);
                br.Merge(res);
                if (!br.IsSuccess)
                    return br;
                // The first failing load ends the method and returns no list.
                liste.Add(res.Value);
            }

            br.Value = liste;
            return br;
        }
        #endregion

        #region Teste d'existence
        /// <summary>
        /// Vérifie si une ligne pour le vendeur existe en base.
        /// </summary>
        /// <param name="tiersId">Identifiant technique du vendeur à tester.</param>
        /// <returns>True si le vendeur est bien présent en base, false sinon.</returns>
        public BusinessResult<bool> ExisterVendeur(Guid tiersId)
        {
            BusinessResult<Vendeur> res = new BusinessResult<Vendeur>();
            BusinessResult<bool> br = new BusinessResult<bool>();
            // Only the seller row is read, without its personne physique, phones or e-mails,
            // because only its presence matters here.
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(VendeurService)))
            {
                res = VendeurDAL.ChargerVendeur(tiersId);
                br.Merge(res);
                if (!br.IsSuccess) 
                    return br;
                session.Complete();
            }

            // True only when the DAL returned a row for this id.
            if (res.Value != null)
                br.Value = true;
            else
                br.Value = false;

            return br;
        }
        #endregion

        #region Sauvegarde des données

        /// <summary>
        /// Sauvegarde en base la liste de vendeurs passée en paramètre pour duplication du paramétrage.
        /// </summary>
        /// <param name="listeVendeurADupliquer">Vendeurs à sauvegarder</param>
        /// <returns>Structure de donnée indiquant le résultat de l'opération.</returns>
        internal BusinessResult SauverListeVendeurPourDuplicationParametrage(List<Vendeur> listeVendeurADupliquer)
        {
            BusinessResult br = new BusinessResult();

            // Charger la liste des vendeurs déjà présents pour vérifier si les codes des tiers n'existent pas 
            // et pour gérer le cas où les codes sont libres (mais pas le Guid)
            BusinessResult<IEnumerable<Vendeur>> resListeVendeursDejaPresents = ChargerListeVendeurs();
            br.Merge(resListeVendeursDejaPresents);
            if (!br.IsSuccess)
                return br;

            // Supprimer de la liste à ajouter les tiers dont le Guid est déjà utilisé et ceux dont le Guid n'est pas utilisé 
            // mais dont le code existe déjà en base (car GC empêche les doublons)
            foreach (Vendeur vendeurASauvegarder in
                    DuplicationParametragesRules.SupprimerOuRecodierTiersListe<Vendeur>(listeVendeurADupliquer, resListeVendeursDejaPresents.Value.ToList()))
            {
                // Le code du vendeur deja présent en base 
                BusinessResult<string> res = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(vendeurASauvegarder.Code);
                br.Merge(res);
                // Checks res and not br, so a failure on one seller adds an error naming its code
                // and skips it, while the remaining sellers are still processed. The returned br
                // still carries the error.
                if (!res.IsSuccess)
                {
                    br.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        vendeurASauvegarder.Code);
                    continue;
                }

                // Si un code différent est retourné, on l'assigne au vendeur à dupliquer
                if (!String.IsNullOrEmpty(res.Value))
                    vendeurASauvegarder.Code = res.Value;

                // Sauver chaque vendeur
                BusinessResult brte = SauverVendeur(vendeurASauvegarder, false);
                // The duplication error is added to brte before merging, so the caller sees which
                // code failed to save.
                if (!brte.IsSuccess)
                    brte.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        vendeurASauvegarder.Code);
                br.Merge(brte);
                if (!brte.IsSuccess)
                    continue;

                // Sauver ses rôles : s'il ne possede pas d'autre role, il faut inserer le type de denomination.
                br.Merge(DuplicationParametragesService.EnregistrerRolesTiers(vendeurASauvegarder, TypeDenomination.NONE));
            }
            return br;
        }

        /// <summary>
        /// Sauvegarde un vendeur.
        /// </summary>
        /// <param name="vendeur">Instance de la classe <see cref="Vendeur"/> à sauvegarder. Si l'id du tiers est absent en base, il est créer sinon c'est une modification.</param>
        /// <param name="ignorerGestionCode">Si true, le code ne sera pas géré donc géré par la couche appelante.</param>
        /// <returns>Code généré en cas de création, null en cas de modification.</returns>
        public BusinessResult<string> SauverVendeur(Vendeur vendeur, bool ignorerGestionCode)
        {
            vendeur.NotNull("vendeur");

            BusinessResult<string> br = new BusinessResult<string>();

            // Dans une seul transaction, on fait le tout
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(VendeurService)))
            {
                // determiner s'il s'agit d'une création ou d'une modification
                BusinessResult<bool> isExisting = ExisterVendeur(vendeur.Id);
                br.Merge(isExisting);
                if (!br.IsSuccess) 
                    return br;

                // pas besoin de tester si le champ code est vide lorsqu'il s'agit d'un vendeur saisi en caisse
                if (!isExisting.Value && !ignorerGestionCode)
                {
                    TiersService rl = new TiersService();
                    br = rl.GererCode(vendeur.Code, vendeur.PersonnePhysique);
                    if (!br.IsSuccess) 
                        return br;
                    // The returned code replaces the one typed in, and it is also the Value of the
                    // result the method returns.
                    vendeur.Code = br.Value;
                }

                // A seller on a pending till receipt cannot be made unusable or hidden. The check
                // only runs when one of these two changes is asked for.
                if (vendeur.Inutilisable || !vendeur.Visibilite)
                {
                    BusinessResult<bool> res = VendeurDAL.EstSurTicketEnAttente(vendeur);
                    if (res.Value)
                    {
                        // Both errors can be added when the seller is made unusable and hidden at
                        // the same time.
                        if (vendeur.Inutilisable)
                            res.AddError(BusinessErrorKindsGestionCom.Vendeur.VendeurSurTicketEnAttenteNonInutilisable,
                                         BusinessErrorResGestionCom.Vendeur.VendeurSurTicketEnAttenteNonInutilisable,
                                         vendeur.Code);
                        if (!vendeur.Visibilite)
                            res.AddError(BusinessErrorKindsGestionCom.Vendeur.VendeurSurTicketEnAttenteNonVisible,
                                         BusinessErrorResGestionCom.Vendeur.VendeurSurTicketEnAttenteNonVisible,
                                         vendeur.Code);
                    }
                    br.Merge(res);
                    if (!br.IsSuccess)
                        return br;
                }

                // The personne physique is saved before phones and e-mails, because their saving
                // uses its Coordonnees.Id and Id. PersonnePhysique and its Coordonnees must
                // therefore not be null.
                PersonnePhysiqueService ppService = new PersonnePhysiqueService();
                BusinessResult resPP = ppService.EnregistrerPersonnePhysique(vendeur.PersonnePhysique);
                br.Merge(resPP);
                if (!br.IsSuccess) 
                    return br;

                CoordonneesService egService = new CoordonneesService();
                BusinessResult resTelephone = egService.SauverTelephones(vendeur.Telephones, vendeur.PersonnePhysique.Coordonnees.Id, vendeur.PersonnePhysique.Id);
                br.Merge(resTelephone);
                if (!br.IsSuccess) return br;

                BusinessResult resEmail = egService.SauverEmails(vendeur.Emails, vendeur.PersonnePhysique.Coordonnees.Id, vendeur.PersonnePhysique.Id);
                br.Merge(resEmail);
                if (!br.IsSuccess) 
                    return br;

                // Effectuer une modification si le vendeur existe déjà en base
                if (isExisting.Value)
                {
                    br.Merge(VendeurDAL.ModifierVendeur(vendeur));
                }
                // Créer un nouveau Vendeur
                else
                {
                    br.Merge(VendeurDAL.AjouterVendeur(vendeur));
                }
                // Any failure returns before Complete, so the whole save is left uncommitted.
                if (!br.IsSuccess) 
                    return br;

                // --------------------------------------------------------------------------------
                // IMPORTANT : les rôles sont gérés dans les services qui utilisent ce service
                // --------------------------------------------------------------------------------

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Met à jour l'utilisabilité d'un vendeur.
        /// </summary>
        /// <param name="idVendeur">Identifiant technique du vendeur que l'on souhaite modifier.</param>
        /// <param name="inutilisable">Nouvelle valeur de l'utilisabilité.</param>
        /// <returns>Structure de donnée indiquant le résultat de l'opération.</returns>
        internal BusinessResult ModifierUtilisabiliteVendeur(Guid idVendeur, bool inutilisable)
        {
            // Only the flag is updated. Unlike SauverVendeur, there is no pending receipt check
            // here.
            return VendeurDAL.ModifierUtilisabiliteVendeur(idVendeur, inutilisable);
        }
        #endregion

        #region Suppression du vendeur

        /// <summary>
        /// Supprime un vendeur.
        /// </summary>
        /// <param name="id">Identifiant technique du vendeur.</param>
        /// <param name="possedeAutreRole">Indique si le vendeur possède d'autres rôles.</param>
        /// <returns>Structure de donnée indiquant le résultat de l'opération.</returns>
        public BusinessResult SupprimerVendeurParId(Guid id, bool possedeAutreRole)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(VendeurService)))
            {
                // Suppression du commentaire
                br = VendeurDAL.SupprimerCommentaireVendeur(id);
                if (!br.IsSuccess)
                    return br;

                // Suppression du vendeur
                br = VendeurDAL.SupprimerVendeur(id);
                if (!br.IsSuccess)
                    return br;

                // Si le vendeur ne possede pas d'autre rôle, il faut supprimer les données de la personne physique/telephone/email associées.
                if (!possedeAutreRole)
                {
                    CoordonneesService egService = new CoordonneesService();
                    // Supprimer les telephones associés au vendeur
                    BusinessResult resTel = egService.SupprimerTelephonesParTiersId(id);
                    br.Merge(resTel);
                    if (!br.IsSuccess) 
                        return br;

                    // Supprimer les emails associés au vendeur
                    BusinessResult resEmail = egService.SupprimerEmailsParTiersId(id);
                    br.Merge(resEmail);
                    if (!br.IsSuccess) 
                        return br;

                    // Et en dernier la personne physique.
                    PersonnePhysiqueService pService = new PersonnePhysiqueService();
                    BusinessResult resPP = pService.SupprimerPersonnePhysique(id, session.Connection);
                    br.Merge(resPP);
                }
                // Complete is reached only when every delete succeeded. Otherwise the session is
                // disposed without committing.
                if (br.IsSuccess)
                    session.Complete();
            }

            return br;
        }
        #endregion
    }
}
