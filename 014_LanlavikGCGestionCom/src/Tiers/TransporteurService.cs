using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Expression;
using Lanlavik.GC.Common;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;
using Lanlavik.GC.GestionCom.Utilitaires;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion des transporteurs.
    /// </summary>
    public class TransporteurService : ITransporteurService
    {
        #region ITransporteurService Members

        /// <summary>
        /// Charge la liste des transporteurs.
        /// </summary>        
        /// <param name="infosACharger">Précise si les informations classiques d'un tiers doivent être chargées</param>
        /// <param name="filtre">Filtre pour obtenir la liste des transporteurss</param>
        /// <returns>La liste des transporteurss</returns>
        public BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum infosACharger, TransporteurLookupFilter filtre)
        {
            // The result starts as an empty list, so a caller gets an empty sequence rather than
            // null when the data access layer returns no rows.
            BusinessResult<IEnumerable<Transporteur>> br = new BusinessResult<IEnumerable<Transporteur>>();
            br.Value = new List<Transporteur>();

            // Démarrer une session pour effectuer une opération de chargement.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(TransporteurService)))
            {
                // on charge uniquement les tiers de base
                BusinessResult<IEnumerable<Transporteur>> brDAL = DAL.TransporteurDAL.ChargerListeTransporteursAvecFiltre(infosACharger, filtre);
                // Messages from the data access layer are merged into br, so a DAL failure ends
                // the load before roles or companies are read.
                br.Merge(brDAL);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // On charge les rôles qui ne sont pas communs à tous les tiers (pas transporteur) pour tous les transporteurs
                br.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, brDAL.Value));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Charger l'entreprise de tous les transporteurs
                if (infosACharger.HasFlag(InfosAChargerTransporteurEnum.IdentitésPrincipales))
                {
                    EntrepriseService entrepriseService = new EntrepriseService();
                    // There is one company read and two contact reads per transporteur, all on the
                    // same session. The first failure returns at once, and the session is not
                    // completed.
                    foreach (Transporteur transporteur in brDAL.Value)
                    {
                        BusinessResult brEntreprise = new BusinessResult();
                        // LireEntreprise is called with the transporteur Id, which relies on the
                        // company being keyed by the same identifier as the tiers.
                        transporteur.Entreprise = entrepriseService.LireEntreprise(transporteur.Id, session.Connection, brEntreprise);
                        br.Merge(brEntreprise);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        ChargerTelephoneEmailParTransporteur(transporteur.Id, transporteur, br);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                // The session is completed only when every step succeeded. Otherwise disposing the
                // session leaves the work uncompleted.
                if (br.IsSuccess)
                {
                    session.Complete();
                    // br is replaced by brDAL, whose Value holds the same enriched instances, so
                    // the returned list carries the loaded companies and contacts.
                    br = brDAL;
                }
            }

            return br;
        }

        /// <summary>
        /// Charge la liste des transporteurs avec l'ensemble de leurs données.
        /// </summary>
        /// <returns>La liste des transporteurs chargés</returns>
        public BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteursSansFiltre()
        {
            // An empty filter with IdentitésPrincipales loads every transporteur with its company,
            // phones and emails.
            return this.ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum.IdentitésPrincipales, new TransporteurLookupFilter());
        }

        /// <summary>
        /// Charger des tiers depuis la base de donnée 
        /// </summary>
        /// <param name="listeId">liste d'identifiants toutes de même nature (transpo, fournisseur...)</param>
        /// <returns>liste transporteurs</returns>
        public BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteurParId(List<Guid> listeId)
        {
            // A null list is rejected. An empty list gives a successful result holding an empty
            // list.
            Requires.NotNull(listeId, "listeId");
            BusinessResult<IEnumerable<Transporteur>> finalBr = new BusinessResult<IEnumerable<Transporteur>>();

            List<Transporteur> listeTransporteurs = new List<Transporteur>();
            // Each Id is loaded separately through its own session, so the cost grows with the
            // list length. The first failure stops the loop and returns the partial result with no
            // Value set.
            foreach (Guid transporteurId in listeId)
            {
                BusinessResult<Transporteur> curBr = this.ChargerTransporteurParId(InfosAChargerTransporteurEnum.IdentitésPrincipales, transporteurId);
                finalBr.Merge(curBr);
                if (!finalBr.IsSuccess)
                {
                    return finalBr;
                }

                // An Id that matches no transporteur adds a null entry, so the output keeps one
                // entry per input Id, duplicates included.
                listeTransporteurs.Add(curBr.Value);
            }

            finalBr.Value = listeTransporteurs;

            return finalBr;
        }

        /// <summary>
        /// Charger le transporteur par identifiant
        /// </summary>
        /// <param name="infosACharger">informations à charger</param>
        /// <param name="transporteurId">Id du transporteur</param>
        /// <returns>Transporteur</returns>
        public BusinessResult<Transporteur> ChargerTransporteurParId(InfosAChargerTransporteurEnum infosACharger, Guid transporteurId)
        {
            EntrepriseService entrepriseService = new EntrepriseService();

            BusinessResult<Transporteur> br = new BusinessResult<Transporteur>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(TransporteurService)))
            {
                // Without IdentitésPrincipales, nothing is loaded and the result stays successful
                // with a null Value.
                if (infosACharger.HasFlag(InfosAChargerTransporteurEnum.IdentitésPrincipales))
                {
                    // Charger le transporteur à partir de son id
                    br = DAL.TransporteurDAL.ChargerTransporteurParId(infosACharger, transporteurId);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // A null Value means the Id does not exist. That case is still a success,
                    // which SauverTransporteur relies on to detect an insert.
                    if (br.Value != null)
                    {
                        // On charge les rôles qui ne sont pas communs à tous les tiers (pas transporteur) 
                        br.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, new Transporteur[] { br.Value }));
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // Charger l'entreprise
                        BusinessResult brEntreprise = new BusinessResult();
                        br.Value.Entreprise = entrepriseService.LireEntreprise(transporteurId, session.Connection, brEntreprise);
                        br.Merge(brEntreprise);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // Charger le teléphone et l'email
                        BusinessResult brT = new BusinessResult();
                        // Phone and email errors are collected in a separate result so they can be
                        // merged after both reads have been attempted.
                        ChargerTelephoneEmailParTransporteur(br.Value.Id, br.Value, brT);
                        br.Merge(brT);
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Telephones and Emails are appended to, not replaced, so calling this twice on the same
        /// instance duplicates the entries. Each list is filled only if br was still successful
        /// after its read.
        /// </summary>
        private static void ChargerTelephoneEmailParTransporteur(Guid tiersId, Transporteur transporteur, BusinessResult br)
        {
            CoordonneesService cs = new CoordonneesService();

            BusinessResult<List<Common.Telephone>> brTel = cs.ChargerTelephonesParTiersId(tiersId);
            br.Merge(brTel);
            if (br.IsSuccess)
            {
                transporteur.Telephones.AddRange(brTel.Value);
            }

            BusinessResult<List<Common.Email>> brEmail = cs.ChargerEmailsParTiersId(tiersId);
            br.Merge(brEmail);
            if (br.IsSuccess)
            {
                transporteur.Emails.AddRange(brEmail.Value);
            }
        }

        /// <summary>
        /// Sauvegarder une liste de transporteurs en vue de sa duplication
        /// </summary>
        /// <param name="listeTransporteursADupliquer">Liste de transporteurs à dupliquer</param>
        /// <returns>Opération réussie ou pas</returns>
        internal BusinessResult SauverListeTransporteursPourDuplication(List<Transporteur> listeTransporteursADupliquer)
        {
            BusinessResult finalBr = new BusinessResult();

            // All existing transporteurs are loaded so the rules can decide which duplicated ones
            // to drop or recode against them.
            BusinessResult<IEnumerable<Transporteur>> brTransporteurs = this.ChargerListeTransporteursSansFiltre();
            finalBr.Merge(brTransporteurs);
            if (!finalBr.IsSuccess)
            {
                return finalBr;
            }

            List<Transporteur> listeTransporteursExistants = brTransporteurs.Value.ToList();
            foreach (Transporteur transporteur in DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeTransporteursADupliquer, listeTransporteursExistants))
            {
                BusinessResult<string> curBr = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(transporteur.Code);
                finalBr.Merge(curBr);
                // A code check failure is logged against the code and the loop moves on to the
                // next transporteur, so one failure does not stop the batch.
                if (!curBr.IsSuccess)
                {
                    finalBr.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, transporteur.Code);
                    continue;
                }

                // An empty recoded value means the code is kept as is.
                if (!curBr.Value.IsNullOrEmpty())
                {
                    transporteur.Code = curBr.Value;
                }

                // ignorerGestionCode is false, so a transporteur that does not exist yet gets its
                // code through GererCode during the save.
                BusinessResult sauvegardeBr = this.SauverTransporteur(transporteur, false);
                if (!sauvegardeBr.IsSuccess)
                {
                    sauvegardeBr.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde, BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde, transporteur.Code);
                }

                finalBr.Merge(sauvegardeBr);
                if (!sauvegardeBr.IsSuccess)
                {
                    continue;
                }

                // Roles are recorded only for a transporteur that was saved.
                finalBr.Merge(DuplicationParametragesService.EnregistrerRolesTiers<Transporteur>(transporteur, transporteur.Entreprise.Description.TypeEntreprise));
            }

            return finalBr;
        }

        /// <summary>
        /// Sauvegarder le transporteur
        /// </summary>
        /// <param name="transporteur">Transporteur</param>
        /// <param name="ignorerGestionCode">Le code est automatique ou pas</param>
        /// <returns>Code attribué au transporteur lors d'un ajout</returns>
        public BusinessResult<string> SauverTransporteur(Transporteur transporteur, bool ignorerGestionCode)
        {
            Requires.NotNull(transporteur, "transporteur");

            // Initaliser les services utilises
            CoordonneesService cs = new CoordonneesService();
            EntrepriseService es = new EntrepriseService();

            BusinessResult<string> br = new BusinessResult<string>();

            // Determiner s'il s'agit d'un ajout ou d'une modification
            BusinessResult<Transporteur> clBr = this.ChargerTransporteurParId(InfosAChargerTransporteurEnum.IdentitésPrincipales, transporteur.Id);
            br.Merge(clBr);
            if (!br.IsSuccess)
            {
                return br;
            }

            // Gerer le code si ajout
            if (clBr.Value == null && !ignorerGestionCode)
            {
                Lanlavik.GC.GestionCom.Tiers.TiersService ts = new Lanlavik.GC.GestionCom.Tiers.TiersService();
                BusinessResult<string> gererCodeBr = ts.GererCode(transporteur.Code, transporteur.Entreprise);
                br.Merge(gererCodeBr);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value = transporteur.Code = gererCodeBr.Value;
            }

            // Demarrer une session pour effectuer une sauvegarde
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DAL.TransporteurDAL)))
            {
                // The company is saved before phones, emails and the transporteur itself, and all
                // of them run on the same session, so a later failure returns without completing
                // it.
                if (transporteur.Entreprise != null)
                {
                    // Sauvegarder l'entreprise du transporteur
                    BusinessResult esBr = es.EnregistreEntreprise(transporteur.Entreprise, session.Connection);
                    br.Merge(esBr);
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                if (transporteur.Entreprise != null && !transporteur.Telephones.IsNullOrEmpty())
                {
                    // Sauvegarder le téléphone du transporteur
                    BusinessResult csBr = cs.SauverTelephones(transporteur.Telephones, transporteur.Entreprise.Coordonnees.Id, transporteur.Id);
                    br.Merge(csBr);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (transporteur.Entreprise != null && !transporteur.Emails.IsNullOrEmpty())
                {
                    // Sauvegarder l'email du transporteur
                    BusinessResult csBr = cs.SauverEmails(transporteur.Emails, transporteur.Entreprise.Coordonnees.Id, transporteur.Id);
                    br.Merge(csBr);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                // Sauvegarder le transporteur
                BusinessResult transporteurBr = DAL.TransporteurDAL.SauverTransporteur(transporteur);
                br.Merge(transporteurBr);

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer un transporteur par id
        /// </summary>
        /// <param name="transporteurId">Id du transporteur</param>
        /// <param name="possedeAutreRole">True si le transporteur à d'autres rôles à part transporteur</param>
        /// <returns>Résultat de la suppression</returns>
        public BusinessResult SupprimerTransporteurParId(Guid transporteurId, bool possedeAutreRole)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(TransporteurService)))
            {
                // ATTTENTION : L'ORDRE DE SUPPRESSION EST IMPORTANT
                // supprimer les Taxes Gazole liées au transporteur
                br.Merge(TaxeGazoleService.SupprimerToutesTaxesGazole(transporteurId));
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Merge(DAL.TransporteurDAL.SupprimerTransporteurParId(transporteurId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // suppression des données "standard" du tiers (sauf si suppression du tiers car autre rôle présent)
                if (!possedeAutreRole)
                {
                    CoordonneesService coordonneesTiersService = new CoordonneesService();

                    // suppression téléphones
                    BusinessResult coordonneesBr = coordonneesTiersService.SupprimerTelephonesParTiersId(transporteurId);
                    br.Merge(coordonneesBr);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // suppression emails
                    coordonneesBr = coordonneesTiersService.SupprimerEmailsParTiersId(transporteurId);
                    br.Merge(coordonneesBr);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    EntrepriseService entrepriseService = new EntrepriseService();
                    // The company is deleted last, after the phones and emails that belong to the
                    // same tiers.
                    coordonneesBr = entrepriseService.SupprimeEntreprise(transporteurId, session.Connection, CFGIP.Common.Application.OUTILSGC);
                    br.Merge(coordonneesBr);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Obtenir les informations d'un transporteur par son code.
        /// </summary>
        /// <param name="infosACharger">Les informations à charger du transporteur.</param>
        /// <param name="transporteurCode">Code du transporteur à charger.</param>
        /// <returns>Les informations de la Transporteur encapsulées dans un objet métier.</returns>
        public BusinessResult<Transporteur> ChargerTransporteurParCode(InfosAChargerTransporteurEnum infosACharger, string transporteurCode)
        {
            BusinessResult<Transporteur> br = new BusinessResult<Transporteur>();

            // Charger l'identifiant du transporteur
            BusinessResult<Guid> transporteurIdBr = DAL.TransporteurDAL.DonnerTransporteurIdDepuisCode(transporteurCode);
            br.Merge(transporteurIdBr);
            // An empty Id means no transporteur has this code. In that case the result is
            // successful with a null Value.
            if (br.IsSuccess && !transporteurIdBr.Value.IsNullOrEmpty())
            {
                // Charger l'ensemble des informations du transporteur
                BusinessResult<Transporteur> transporteurByIdBr = this.ChargerTransporteurParId(infosACharger, transporteurIdBr.Value);
                br.Merge(transporteurByIdBr);
                br.Value = transporteurByIdBr.Value;
            }

            return br;
        }

        #endregion
    }
}
