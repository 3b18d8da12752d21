#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion des représentants fiscaux
    /// </summary>
    public class RepresentantFiscalService : ServiceBase, IRepresentantFiscalService
    {
        #region Méthodes

        #region ChargerListeRepresentantsFiscaux
        /// <summary>
        /// Charge tous les représentants fiscaux avec filtre
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <returns>Charge elément représentants fiscal</returns>
        public BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxAvecFiltre(TiersFiltre filtre)
        {
            // The result is created before the session so the session has something to report
            // into; the DAL call below replaces this instance, so only what is merged afterwards
            // reaches the returned value.
            BusinessResult<IEnumerable<RepresentantFiscal>> businessResult = new BusinessResult<IEnumerable<RepresentantFiscal>>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RepresentantFiscalService)))
            {
                // A null filter is passed through as is, which is how the unfiltered list is
                // loaded.
                businessResult = RepresentantFiscalDAL.ChargerListeRepresentantsFiscaux(filtre);
                if (!businessResult.IsSuccess) return businessResult;

                // The completion runs on the session's connection so that the company reads take
                // part in the same session as the list read.
                businessResult.Merge(CompleterRepresentantsFiscaux(businessResult.Value, session.Connection));
                // Complete is only called on success; leaving the using block without it lets the
                // session end without committing.
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Complete les représentants fiscaux
        /// </summary>
        /// <param name="representantsFiscaux">Liste des répresentants fiscaux</param>
        /// <param name="connexion">Connexion à la BDD</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CompleterRepresentantsFiscaux(IEnumerable<RepresentantFiscal> representantsFiscaux, ConnectBase connexion)
        {
            BusinessResult businessResult = new BusinessResult();

            // The loop stops at the first representative whose company, phones or e-mails fail to
            // load, so later items stay incomplete.
            foreach (RepresentantFiscal representantFiscal in representantsFiscaux)
            {
                ChargerEntrepriseTelephoneEmailParRepresentantFiscal(representantFiscal.Id, representantFiscal, connexion, businessResult);
                if (!businessResult.IsSuccess) return businessResult;
            }
            // Other roles are assigned only after every item is completed, in one pass over the
            // whole sequence.
            businessResult.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, representantsFiscaux));
            return businessResult;
        }

        #region Chargement e-mails, téléphones et entreprise
        /// <summary>
        /// Charge les coordonnées, l'entreprise etle contact pour le répresentant fiscal
        /// et seulement si ces données sont renseignées pour l'entreprise.
        /// </summary>
        /// <param name="tiersId">Id du représentant fiscal</param>
        /// <param name="representantFiscal">Le répresentant fiscal</param>
        /// <param name="connexion">La connexion</param>
        /// <param name="br">Doit contenir le résultat de l'opération</param>
        private static void ChargerEntrepriseTelephoneEmailParRepresentantFiscal(Guid tiersId, RepresentantFiscal representantFiscal, ConnectBase connexion, BusinessResult br)
        {
            CFGIP.General.Tiers.EntrepriseService entrepriseService = new CFGIP.General.Tiers.EntrepriseService();
            BusinessResult businessResult = new BusinessResult();
            // The company is read into a local result first and then merged, so its errors reach
            // the caller's result before the early return.
            representantFiscal.Entreprise = entrepriseService.LireEntreprise(tiersId, connexion, businessResult);
            br.Merge(businessResult);
            if (!br.IsSuccess) return;
            CoordonneesService coordonneesService = new CoordonneesService();

            // Phones and e-mails are loaded by the tiers id without the connection that is passed
            // in, unlike the company read above.
            BusinessResult<List<Common.Telephone>> brTelephone = coordonneesService.ChargerTelephonesParTiersId(tiersId);
            br.Merge(brTelephone);
            if (!br.IsSuccess) return;
            // AddRange appends to the existing collections, so calling this twice on the same
            // object would duplicate phones and e-mails.
            representantFiscal.Telephones.AddRange(brTelephone.Value);

            BusinessResult<List<Common.Email>> brEmail = coordonneesService.ChargerEmailsParTiersId(tiersId);
            br.Merge(brEmail);
            if (!br.IsSuccess) return;
            representantFiscal.Emails.AddRange(brEmail.Value);
        }
        #endregion

        /// <summary>
        /// Charge tous les représentants fiscaux
        /// </summary>
        /// <returns>Charge elément représentants fiscal</returns>
        public BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscaux()
        {
            return ChargerListeRepresentantsFiscauxAvecFiltre(null);
        }

        /// <summary>
        /// Charge la liste des répresentants fiscaux par Id
        /// </summary>
        /// <param name="listeId">La liste d'Id de répresentants fiscaux</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxParId(List<Guid> listeId)
        {
            Requires.NotNull(listeId, "listeId");

            BusinessResult<IEnumerable<RepresentantFiscal>> businessResult = new BusinessResult<IEnumerable<RepresentantFiscal>>();


            List<RepresentantFiscal> listeRepresentanFiscal = new List<RepresentantFiscal>();
            // Each id opens its own session through ChargerRepresentantFiscalParId; the first
            // failure returns at once with the items loaded so far discarded.
            foreach (Guid get in listeId)
            {
                BusinessResult<RepresentantFiscal> brRepresentantFiscal = ChargerRepresentantFiscalParId(get);
                businessResult.Merge(brRepresentantFiscal);
                if (!businessResult.IsSuccess) return businessResult;

                listeRepresentanFiscal.Add(brRepresentantFiscal.Value);
            }
            businessResult.Value = listeRepresentanFiscal;

            return businessResult;
        }

        /// <summary>
        /// Charge un représentant fiscal par Id
        /// </summary>
        /// <param name="tiersId">Le tiers Id</param>
        /// <returns>Le représentant fiscal</returns>
        public BusinessResult<RepresentantFiscal> ChargerRepresentantFiscalParId(Guid tiersId)
        {
            BusinessResult<RepresentantFiscal> businessResult = new BusinessResult<RepresentantFiscal>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RepresentantFiscalService)))
            {
                businessResult = RepresentantFiscalDAL.ChargerRepresentantFiscalParId(tiersId);
                if (!businessResult.IsSuccess) return businessResult;

                // A single item is wrapped in an array so the shared completion path can be
                // reused.
                businessResult.Merge(CompleterRepresentantsFiscaux(new[] { businessResult.Value }, session.Connection));
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Existe représentant fiscal
        /// </summary>
        /// <param name="tiersId">Id du représentant fiscal</param>
        /// <returns>Existe représentant fiscal ou non</returns>
        public BusinessResult<bool> ExisterRepresentantFiscal(Guid tiersId)
        {
            // This result only feeds the session constructor and receives the DAL value; the
            // caller gets the separate boolean result.
            BusinessResult<RepresentantFiscal> businessResult = new BusinessResult<RepresentantFiscal>();
            BusinessResult<bool> result = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RepresentantFiscalService)))
            {
                businessResult = RepresentantFiscalDAL.ChargerRepresentantFiscalParId(tiersId);
                result.Merge(businessResult);
                // On failure the bool value is left at its default of false.
                if (!result.IsSuccess) return result;

                session.Complete();
            }
            // Existence is decided by a non-null value from the DAL, not by an error, so a missing
            // id gives success with false.
            if (businessResult.Value != null)
            {
                result.Value = true;
            }
            else
            {
                result.Value = false;
            }

            return result;
        }

        #endregion

        #region SauvegarderListeRepresentantsFiscaux
        /// <summary>
        /// Sauvegarder la liste des représentants fiscaux
        /// pour la duplication
        /// </summary>
        internal BusinessResult SauverListeRepresentantsFiscauxPourDuplication(List<RepresentantFiscal> listeRepresentantsFiscauxADupliquer)
        {
            BusinessResult result = new BusinessResult();

            // On recharge la liste complete des tiers de ce type
            // pour la comparaison
            BusinessResult<IEnumerable<RepresentantFiscal>> representantsFiscauxConnus = ChargerListeRepresentantsFiscaux();
            result.Merge(representantsFiscauxConnus);
            if (!result.IsSuccess)
                return result;

            List<RepresentantFiscal> listeRepresentantsFiscauxConnus = representantsFiscauxConnus.Value.ToList();

            // on enlève de la liste à sauvegarder
            // les représentats fiscaux existants avec le même code
            // (on considère que les représentants fiscaux à supprimer virent le représentant de la base de donnée
            // si celui ci est utilisé dans les documents, il ne sera pas supprimé) 
            // on modifie le code des représentants fiscaux
            // déjà sauvegardés (dans cette même opération) s'il y a un changement
            // de type du document parent (ex: client qui passe en représentant fiscal)
            // car dans ce cas il faut recréer le représentant fiscal en l'ayant sauvegardé d'abord
            // comme tiers classique
            // exemple : 
            // représentants fiscaux connus (de la base) : RRR
            // représentants fiscaux à actualiser : RFF                    RRR
            // représentants fiscaux à conserver après traitement : RFF R
            foreach (RepresentantFiscal representantFiscal in DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeRepresentantsFiscauxADupliquer, listeRepresentantsFiscauxConnus))
            {
                BusinessResult<string> brCodeTiers = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(representantFiscal.Code);
                result.Merge(brCodeTiers);
                // A code that cannot be checked only skips this representative; the loop goes on
                // with the others.
                if (!brCodeTiers.IsSuccess)
                {
                    result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, representantFiscal.Code);
                    continue;
                }

                // An empty recoded value means the current code is kept.
                if (!brCodeTiers.Value.IsNullOrEmpty())
                    representantFiscal.Code = brCodeTiers.Value;

                // True skips code management, because the duplicated code has already been checked
                // or recoded above.
                BusinessResult brSauver = SauverRepresentantFiscal(representantFiscal, true);
                // The extra error is added to brSauver before the merge so it is reported along
                // with the save's own errors.
                if (!brSauver.IsSuccess)
                    brSauver.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, representantFiscal.Code);

                result.Merge(brSauver);
                if (!brSauver.IsSuccess)
                    continue;

                // on sauve les rôles du tiers
                result.Merge(DuplicationParametragesService.EnregistrerRolesTiers(representantFiscal, representantFiscal.Entreprise.Description.TypeEntreprise));
            }

            return result;
        }
        /// <summary>
        /// Sauvegarde le représentant fiscal
        /// </summary>
        /// <param name="representantFiscal">Représentant fiscal</param>
        /// <returns>Résultat de l'opération contenant le tiersID</returns>
        public BusinessResult<string> SauverRepresentantFiscal(RepresentantFiscal representantFiscal, bool ignorerGestionCode)
        {
            Requires.NotNull(representantFiscal, "representantFiscal");
            BusinessResult<string> result = new BusinessResult<string>();
            CFGIP.General.Tiers.EntrepriseService entrepriseService = new CFGIP.General.Tiers.EntrepriseService();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalService)))
            {
                // This check runs in its own session; its result chooses between insert and update
                // further down.
                BusinessResult<bool> brRepresentantFiscalExiste = ExisterRepresentantFiscal(representantFiscal.Id);
                result.Merge(brRepresentantFiscalExiste);
                if (!result.IsSuccess)
                    return result;

                // A new code is generated only for a new representative and only when code
                // management is not bypassed; Value stays null otherwise.
                if (!brRepresentantFiscalExiste.Value && !ignorerGestionCode)
                {
                    TiersService tiersService = new TiersService();
                    BusinessResult<string> getCodeResult = tiersService.GererCode(representantFiscal.Code, representantFiscal.Entreprise);
                    result.Merge(getCodeResult);
                    if (!result.IsSuccess)
                        return result;
                    result.Value = representantFiscal.Code = getCodeResult.Value;
                }

                // The company is saved first, because phones and e-mails are attached to its
                // Coordonnees.Id and Id.
                BusinessResult brEntreprise = entrepriseService.EnregistreEntreprise(representantFiscal.Entreprise);
                result.Merge(brEntreprise);
                if (!result.IsSuccess) return result;
                CoordonneesService coordonneesService = new CoordonneesService();
                BusinessResult brTelephone = coordonneesService.SauverTelephones(representantFiscal.Telephones, representantFiscal.Entreprise.Coordonnees.Id, representantFiscal.Entreprise.Id);
                result.Merge(brTelephone);
                if (!result.IsSuccess) return result;
                BusinessResult brEmail = coordonneesService.SauverEmails(representantFiscal.Emails, representantFiscal.Entreprise.Coordonnees.Id, representantFiscal.Entreprise.Id);
                result.Merge(brEmail);
                if (!result.IsSuccess) return result;


                // The representative row is written last, after its company and contact data have
                // been saved.
                if (brRepresentantFiscalExiste.Value)
                {
                    result.Merge(RepresentantFiscalDAL.ModifierRepresentantFiscal(representantFiscal));
                }
                else
                {
                    result.Merge(RepresentantFiscalDAL.AjouterRepresentantFiscal(representantFiscal));
                }
                if (!result.IsSuccess)
                    return result;

                session.Complete();
            }
            return result;
        }
        #endregion

        #region Supprimer
        /// <summary>
        /// Supprimer un représentant fiscal
        /// </summary>
        /// <param name="id"> Id du représentant fiscal</param>
        /// <param name="possedeAutreRole">Indique que le tiers possède au moins un rôle différent de représentant fiscal</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult SupprimerRepresentantFiscal(Guid id, bool possedeAutreRole)
        {
            // The result is created before the session for the same reason as above, then replaced
            // by the DAL result.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalService)))
            {
                // The representative row is always deleted; the shared company data is only
                // removed when no other role still uses the tiers.
                result = RepresentantFiscalDAL.SupprimerRepresentantFiscal(id);
                if (!result.IsSuccess)
                    return result;

                if (!possedeAutreRole)
                {
                    CoordonneesService coordonneesService = new CoordonneesService();
                    // Phones and e-mails are removed before the company, which is deleted last on
                    // the session's connection.
                    BusinessResult brTelephone = coordonneesService.SupprimerTelephonesParTiersId(id);
                    result.Merge(brTelephone);
                    if (!result.IsSuccess) return result;
                    BusinessResult brEmail = coordonneesService.SupprimerEmailsParTiersId(id);
                    result.Merge(brEmail);
                    if (!result.IsSuccess) return result;

                    CFGIP.General.Tiers.EntrepriseService entrepriseService = new CFGIP.General.Tiers.EntrepriseService();
                    BusinessResult brEntreprise = entrepriseService.SupprimeEntreprise(id, session.Connection, CFGIP.Common.Application.GC);
                    result.Merge(brEntreprise);
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }
        #endregion
        #endregion

    }
}
