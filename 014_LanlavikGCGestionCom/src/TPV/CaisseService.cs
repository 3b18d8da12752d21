namespace Lanlavik.GC.GestionCom.TPV
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Divers;
    using Lanlavik.GC.Common.Protection;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.TPV.DAL;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Classe permettant de gérer les méthodes relatives à la Caisse
    /// </summary>
    public class CaisseService : ServiceBase, ICaisseService
    {
        /// <summary>
        /// Permet de renvoyer la caisse liée au site
        /// </summary>
        /// <param name="siteId">Identifiant du site </param>
        /// <param name="gestionErreurs">La Liste de BusinessViolations</param>
        /// <returns object TPVCaisse>La caisse</returns>
        public TPVCaisse ChargerParSiteId(Guid siteId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return CaisseDAL.ChargerParSiteId(siteId, gestionErreurs);
        }

        /// <summary>
        /// Verifie si l'objet Caisse est ouverte à partir de la journeeCaisse
        /// </summary>
        /// <param name="id">Identifiant de la caisse</param>
        /// <param name="gestionErreurs">La Liste de BusinessViolations</param>
        /// <returns object TPVCaisse>La caisse</returns>
        public bool EstOuverte(Guid id, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return CaisseDAL.EstOuverte(id, gestionErreurs);
        }

        /// <summary>
        /// Verifie si il existe une caisse en fonction du site
        /// </summary>
        /// <param name="siteId">Identifiant du site </param>
        /// <param name="br">Le business result</param>
        /// <returns>Indicatant l'existance de la caisse </returns>
        public bool ExisterParSiteId(Guid siteId, out BusinessResult br)
        {
            br = new BusinessResult();
            return CaisseDAL.ExisterParSiteId(siteId, br);
        }

        /// <summary>
        /// Permet de sauver la caisse, les résultats sont retournés dans les paramètres out
        /// </summary>
        /// <param name="caisse">Caisse à sauver</param>
        /// <param name="siteId">Identifiant du site à sauver</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        public void Sauver(TPVCaisse caisse, Guid siteId, out BusinessResult gestionErreurs)
        {
            Requires.NotNull(caisse, "caisse");
            gestionErreurs = new BusinessResult();

            // On ouvre une session de sauvegarde
            using (var ses = new GCDataAccessSession(gestionErreurs, typeof(CaisseService)))
            {
                // Si elle existe, elle est mise à jour, sinon elle est ajoutée
                BusinessResult brExisteCaisse;
                // The existence check runs inside the open session, so a register added here and
                // the register day saved below are committed together or not at all.
                var existeCaisse = this.ExisterParSiteId(caisse.SiteId, out brExisteCaisse);
                gestionErreurs.Merge(brExisteCaisse);
                if (gestionErreurs.IsSuccess && !existeCaisse)
                {
                    // An empty Id is replaced by a new Guid before insertion. A caller's Id is
                    // otherwise kept.
                    if (GuidHelper.IsNullOrEmpty(caisse.Id))
                    {
                        caisse.Id = Guid.NewGuid();
                    }

                    Ajouter(caisse, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // sauver detail  Journee Caisse
                    BusinessResult brSauvegarderJourneeCaisse;
                    // Only the first register day in the list is saved. First() throws when
                    // ListeJourneeCaisse is empty.
                    this.SauverJourneeCaisse(caisse.ListeJourneeCaisse.First(), siteId, out brSauvegarderJourneeCaisse);
                    gestionErreurs.Merge(brSauvegarderJourneeCaisse);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // valide sauvegarde globale
                    ses.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime une caisse à partir de son identifiant
        /// </summary>
        /// <param name="id">identifiant de la caisse</param>
        /// <param name="gestionErreurs">Erreurs lors du process</param>
        public void SupprimerParId(Guid id, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            CaisseDAL.SupprimerParId(id, gestionErreurs);
        }

        /// <summary>
        /// Permet d'ajouter une caisse
        /// </summary>
        /// <param name="caisse">Caisse à ajouter</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        private static void Ajouter(TPVCaisse caisse, BusinessResult gestionErreurs)
        {
            CaisseDAL.Ajouter(caisse, gestionErreurs);
        }

        public void RenvoyerMtTheoriqueEtMtConstateCaisse(Guid siteId, Guid societeId, DateTime date, out decimal mtTheorique, decimal mtConstate, out BusinessResult br)
        {
            br = new BusinessResult();
            CaisseDAL.RenvoyerMtTheoriqueEtMtConstateCaisse(siteId, societeId, date, out mtTheorique, mtConstate, br);
        }

        /// <summary>
        /// Charger la dernière journée caisse d'une caisse d'un site Id donné
        /// </summary>
        /// <param name="siteId">Identifiant du site</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        /// <returns>null si aucun enregistrement dans la table</returns>
        public TPVJourneeCaisse ChargerDerniereJourneeCaisseParSiteId(Guid siteId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return CaisseDAL.ChargerDerniereJourneeCaisseParSiteId(siteId, gestionErreurs);
        }

        /// <summary>
        /// Permet de charger les grand totaux de la derniére journée de chaque caisse
        /// </summary>
        /// <returns>Retourne la liste de la derniére journée de caisse de chaque caisse</returns>
        public BusinessResult<List<TPVJourneeCaisse>> ChargerListeDerniereJourneeCaisse()
        {
            var br = new BusinessResult<List<TPVJourneeCaisse>>();
            br.Value = new List<TPVJourneeCaisse>();
            using (var gcSession = new GCDataAccessSession(br, typeof(CaisseService)))
            {
                var listeCaisse = CaisseDAL.ChargerListeCaisse();
                br.Merge(listeCaisse);
                // The session is kept open so that all registers are read within it. The loop
                // stops at the first error, and the days read so far stay in Value.
                foreach (var caisse in listeCaisse.Value)
                {
                    var br2 = new BusinessResult();
                    var dernJournee = CaisseDAL.ChargerDerniereJourneeCaisse(caisse.Id, br2);
                    br.Merge(br2);
                    if (!br.IsSuccess)
                    {
                        break;
                    }

                    // Registers that have never had a day are skipped.
                    if (dernJournee != null)
                    {
                        // SiteId is copied from the register because the loaded day is filled in
                        // from it here.
                        dernJournee.SiteId = caisse.SiteId;
                        br.Value.Add(dernJournee);
                    }
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Sauver pour Création/Modification de la journee caisse
        /// </summary>
        /// <param name="journeeCaisse">Journee Caisse à sauver</param>
        /// <param name="siteId">Identifiant du site</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        public void SauverJourneeCaisse(TPVJourneeCaisse journeeCaisse, Guid siteId, out BusinessResult gestionErreurs)
        {
            Requires.NotNull(journeeCaisse, "journeeCaisse");
            gestionErreurs = new BusinessResult();

            // On ouvre une session de sauvegarde
            using (var ses = new GCDataAccessSession(gestionErreurs, typeof(CaisseService)))
            {
                var listeMvtEspece = new List<TPVMvtEspece>();
                bool estOuverte;
                BusinessResult brEstOuverte;
                // The stored open state is compared with the incoming day's state. Closing is only
                // allowed when both say open; otherwise the error reports that the register is
                // closed.
                estOuverte = this.EstOuverte(journeeCaisse.CaisseId, out brEstOuverte);
                gestionErreurs.Merge(brEstOuverte);
                if (gestionErreurs.IsSuccess)
                {
                    // Si la caisse est ouverte on ferme sinon on ouvre
                    if (journeeCaisse.EstOuverte)
                    {
                        if (estOuverte == journeeCaisse.EstOuverte)
                        {
                            CloturerJourneeCaisse(journeeCaisse, gestionErreurs);
                        }
                        else
                        {
                            gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseFerme, BusinessViolationLevel.Error, BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseFerme);
                        }
                    }
                    else
                    {
                        // Si elle n'existe pas, elle est créée, sinon c'est une mise à jour 
                        if (GuidHelper.IsNullOrEmpty(journeeCaisse.Id))
                        {
                            journeeCaisse.Id = Guid.NewGuid();
                        }

                        // OuvrirJourneeCaisse checks the open state again and refuses if the
                        // register is already open.
                        OuvrirJourneeCaisse(journeeCaisse, gestionErreurs);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {

                    // The cash movements of every company on the day are gathered so they can be
                    // saved in one call.
                    foreach (var uneSociete in journeeCaisse.ListeJourneeCaisseSociete)
                    {
                        if (uneSociete.ListeMvtEspece.Count > 0)
                        {
                            foreach (var mvt in uneSociete.ListeMvtEspece)
                            {
                                listeMvtEspece.Add(mvt);
                            }
                        }
                    }
                }

                // Cash movements are saved even when opening or closing failed, but then the
                // session is not completed, so nothing is committed.
                if (listeMvtEspece.Count > 0)
                {
                    var mouvementEspece = new MvtEspeceService();
                    BusinessResult brSauvegarderMvtEspece;
                    mouvementEspece.SauverListe(listeMvtEspece, siteId, out brSauvegarderMvtEspece);
                    gestionErreurs.Merge(brSauvegarderMvtEspece);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // valide sauvegarde globale
                    ses.Complete();
                }
            }
        }

        /// <summary>
        /// Permet d'ouvrir une journée de caisse
        /// </summary>
        /// <param name="journeeCaisse">Journee caisse à ouvrir</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        private static void OuvrirJourneeCaisse(TPVJourneeCaisse journeeCaisse, BusinessResult gestionErreurs)
        {
            var brEstCaisseOuverte = new BusinessResult();
            bool estCaisseOuverte = CaisseDAL.EstOuverte(journeeCaisse.CaisseId, brEstCaisseOuverte);
            // When the register is already open, the check's own errors are not merged; only the
            // "already open" violation is reported.
            if (estCaisseOuverte)
            {
                gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseOuverte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseOuverte);
            }
            else
            {
                gestionErreurs.Merge(brEstCaisseOuverte);
                if (gestionErreurs.IsSuccess)
                {
                    CaisseDAL.AjouterJourneeCaisse(journeeCaisse, gestionErreurs);
                }
            }
        }

        /// <summary>
        /// Permet de fermer une journée de caisse
        /// </summary>
        /// <param name="journeeCaisse">Journee caisse à fermer</param>
        /// <param name="gestionErreurs">Retour des erreurs</param>
        private static void CloturerJourneeCaisse(TPVJourneeCaisse journeeCaisse, BusinessResult gestionErreurs)
        {
            // This nested session runs inside the caller's session. The day update and the purge
            // of waiting documents succeed or fail together.
            using (var ses = new GCDataAccessSession(gestionErreurs, typeof(CaisseService)))
            {
                CaisseDAL.ModifierJourneeCaisse(journeeCaisse, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    var documentService = new DocumentService();
                    BusinessResult brPurgeDocument;
                    // Waiting documents of the register are purged only after the day has been
                    // updated successfully.
                    documentService.PurgerDocumentAttente(journeeCaisse.CaisseId, out brPurgeDocument);
                    gestionErreurs.Merge(brPurgeDocument);
                }

                if (gestionErreurs.IsSuccess)
                {
                    ses.Complete();
                }
            }
        }

        /// <summary>
        /// Charge les sites qui ont des caisses
        /// </summary>
        /// <param name="br">Le business result</param>
        /// <returns>La liste des sites</returns>
        public List<Site> ChargerListeSiteCaisse(out BusinessResult br)
        {
            br = new BusinessResult();
            return CaisseDAL.ChargerListeSiteCaisse(br);
        }

        /// <summary>
        /// Renvoie la dernière date de clôture ou d'ouverture de caisse
        /// </summary>
        /// <param name="estOuverte">Caisse ouverte ou pas</param>
        /// <param name="siteId">SiteId</param>
        /// <param name="br">objet BusinessResult</param>
        /// <returns>Date de la clôture ou de l'ouverture de caisse</returns>
        public DateTime ChargerDerniereDateCaisseOuverte(bool estOuverte, Guid? siteId, out BusinessResult br)
        {
            br = new BusinessResult();
            return CaisseDAL.ChargerDerniereDateCaisse(estOuverte, siteId, br);
        }

        /// <summary>
        /// Renvoie la dernière date de clôture de caisse
        /// </summary>
        /// <param name="siteId">SiteId</param>
        /// <param name="br">objet BusinessResult</param>
        /// <returns>Date de la clôture ou de l'ouverture de caisse</returns>
        public DateTime ChargerDerniereDateCaisse(Guid? siteId, out BusinessResult br)
        {
            // false selects the last closing date rather than the last opening date.
            return ChargerDerniereDateCaisseOuverte(false, siteId, out br);
        }

        /// <summary>
        /// Renvoie true si la caisse est ouverte
        /// </summary>
        /// <param name="siteId">SiteId</param>
        /// <param name="dateCaisseOuverte">La date de clôture de la caisse</param>
        /// <param name="br">BusinessResult</param>
        /// <returns>Retourne true si caisse ouverte</returns>
        public bool EstOuverteCaisseParSiteId(Guid siteId, DateTime? dateCaisseOuverte, out BusinessResult br)
        {
            br = new BusinessResult();
            return CaisseDAL.EstOuverteCaisseParSiteId(siteId, dateCaisseOuverte, br);
        }

        /// <summary>
        /// Charge le premier mois non cloturé pour une caisse associée à un site spécifique
        /// </summary>
        /// <param name="siteId">Identifiant du site </param>
        /// <returns>Date et temps; o su aucune date sinon le mois le plus ancien non cloturé </returns>
        public BusinessResult<DateTime?> ChargerPremierMoisNonClotureParSiteId(Guid siteId)
        {
            // The first month not yet closed is the end of the month after the last closing. For
            // example, a last closing in March gives the end of April.
            var br = CaisseDAL.ChargerMoisDerniereClotureParSiteId(siteId);
            if (!br.IsSuccess)
            {
                return br;
            }

            if (br.Value.HasValue)
            {
                // DonnerDateFinMois moves the date to the last day of its month.
                br.Value = DateTimeHelper.DonnerDateFinMois(br.Value.Value.AddMonths(1));
                return br;
            }

            // With no closing yet, a closing in progress gives its own month's end.
            br = CaisseDAL.ChargerMoisClotureEncoursParSiteId(siteId);
            if (!br.IsSuccess)
            {
                return br;
            }

            if (br.Value.HasValue)
            {
                br.Value = DateTimeHelper.DonnerDateFinMois(br.Value.Value);
                return br;
            }

            // With neither, the month of the site's first register day is used. Value stays null
            // when the site has no register day.
            var brJourneeCaisse = CaisseDAL.ChargerPremiereJourneeCaisseParSiteId(siteId);
            br.Merge(brJourneeCaisse);
            if (brJourneeCaisse.IsSuccess && brJourneeCaisse.Value != null)
            {
                br.Value = DateTimeHelper.DonnerDateFinMois(brJourneeCaisse.Value.Dt);
            }

            return br;
        }

        /// <summary>
        /// Charge le dernier mois cloturé pour une caisse associée à un site spécifique
        /// </summary>
        /// <param name="siteId">Identifiant du site </param>
        /// <returns>Date et temps; o su aucune date sinon le mois le plus ancien non cloturé </returns>
        public BusinessResult<DateTime?> ChargerMoisDerniereClotureParSiteId(Guid siteId)
        {
            return CaisseDAL.ChargerMoisDerniereClotureParSiteId(siteId);
        }

        /// <summary>
        /// Renvoi le dernier mois de cloture pour des sites.
        /// </summary>
        /// <param name="listeSiteId">Une listes d'identifiants de site.</param>
        /// <returns>Une erreur si l'un des sites n'existe pas ou s'il n'a pas de caisse rattachée.</returns>
        public BusinessResult<DateTime?> ChargerMoisDerniereCloturePourListeSiteId(List<Guid> listeSiteId)
        {
            // false asks for the last closing month across the sites, and true asks for the first.
            return CaisseDAL.ChargerMoisPremiereOuDerniereCloturePourListeSiteId(listeSiteId, false);
        }

        /// <summary>
        /// Renvoi le premier mois de cloture pour des sites.
        /// </summary>
        /// <param name="listeSiteId">Une listes d'identifiants de site.</param>
        /// <returns>Une erreur si l'un des sites n'existe pas ou s'il n'a pas de caisse rattachée.</returns>
        public BusinessResult<DateTime?> ChargerMoisPremiereCloturePourListeSiteId(List<Guid> listeSiteId)
        {
            return CaisseDAL.ChargerMoisPremiereOuDerniereCloturePourListeSiteId(listeSiteId, true);
        }

        /// <summary>
        /// Permet de charger la derniere cloture Mensuelle d'une caisse
        /// </summary>
        /// <param name="tpvCaisseId">Id de l'objet caisse.</param>
        /// <returns>Une erreur si une erreur a été retournée par la base.</returns>
        private static BusinessResult<TPVClotureMensuelle> ChargerDerniereTPVClotureMensuelleParCaisseId(Guid tpvCaisseId)
        {
            return CaisseDAL.ChargerDerniereTPVClotureMensuelleParCaisseId(tpvCaisseId);
        }

        /// <summary>
        /// Fonction permettant de cloturer les règlements et pieces des jours fournis
        /// </summary>
        /// <param name="listeGrandTotaux">Liste des grand totaux de chaque sociétés</param> 
        /// <param name="collaborateurId">Identifiant du collaborateur fourni à l'historique</param>
        /// <param name="siteId">Identifiant du site de la caisse</param>
        /// <param name="estClotureSurSiteCentral">Cloture sur site central</param>
        /// <param name="contexteJournal">Le contexte nécessaire pour journalisation</param>
        /// <returns>Une erreur si un des jours n'a pas pu étre clotûrer, un Avertissement si aucun document n'étti présent sur la période</returns> 
        /// <remarks>RG_GC_TPVCLOTUREVENTEMOIS</remarks>
        public BusinessResult CloturerListeMoisParSiteId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid collaborateurId, Guid siteId, bool estClotureSurSiteCentral, ContexteJournal contexteJournal)
        {
            var br = new BusinessResult();

            // Charger la caisse
            BusinessResult brCaisse;
            var caisse = this.ChargerParSiteId(siteId, out brCaisse);
            br.Merge(brCaisse);
            // With no register for the site, the result is returned without closing anything and
            // without any added error, so it may still report success.
            if (!brCaisse.IsSuccess || caisse == null)
            {
                return br;
            }

            br.Merge(CloturerListeMoisParCaisseId(listeGrandTotaux, collaborateurId, caisse.Id, estClotureSurSiteCentral, contexteJournal));
            return br;
        }

        /// <summary>
        /// Fonction permettant d'alimenter les grands totaux de la table TPVJourneeCaisseSociete
        /// </summary>
        /// <param name="listeGrandTotaux">Liste des grand totaux de chaque sociétés</param> 
        /// <param name="siteId">Identifiant du site de la caisse</param>
        /// <param name="estClotureSurSiteCentral">Est une cloture de caisse dans le cas d'un site central</param>
        /// <returns>Une erreur si un des jours n'a pas pu étre clotûrer, un Avertissement si aucun document n'étti présent sur la période</returns> 
        /// <remarks>RG_GC_TPVCLOTUREVENTEMOIS</remarks>
        public BusinessResult AlimenterGrandsTotauxClotureParSiteId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid siteId, bool estClotureSurSiteCentral)
        {
            var br = new BusinessResult();

            // Charger la caisse
            BusinessResult brCaisse;
            var caisse = this.ChargerParSiteId(siteId, out brCaisse);
            br.Merge(brCaisse);
            // Nothing is fed when the site has no register, and the result carries no error for
            // it.
            if (br.IsSuccess && caisse != null)
            {
                br.Merge(AlimenterGrandsTotauxClotureParCaisseId(listeGrandTotaux, caisse.Id, estClotureSurSiteCentral));
            }

            return br;
        }

        /// <summary>
        /// Fonction permettant de cloturer les mois associés à la caisse
        /// </summary>
        /// <param name="listeGrandTotaux">Liste des grand totaux de chaque sociétés pour chaque mois de la période</param> 
        /// <param name="collaborateurId">Identifiant du collaborateur fourni à l'historique</param>
        /// <param name="caisseId">Identifiant du site de la caisse</param>
        /// <param name="estClotureSurSiteCentral">Cloture sur site central</param>
        /// <param name="contexteJournal">Le contexte nécessaire pour journalisation</param>
        /// <returns>BusinessResult<returns>Une erreur si aucun mois n'a été clotûré</returns></returns>
        private static BusinessResult CloturerListeMoisParCaisseId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid collaborateurId, Guid caisseId, bool estClotureSurSiteCentral, ContexteJournal contexteJournal)
        {
            var resultat = new BusinessResult();

            // répartir par mois
            // Pour chaque mois, si la CAisse n'a pas de cloture à l'instant T on récupère la CA de la première journée de Caisse
            // sinon on calcul la casse change si existe le grand total periodique calculé, et on remplace la casse change dans les grands totaux
            // on sauvegarde le grand total et la liste des grand totaux.
            var listeGrandTotauxParMois = listeGrandTotaux
                .GroupBy(item => item.Date)
                .ToList()
                .OrderBy(item => item.Key);

            // Charger la dernière cloture TPV de la caisse
            var brDerniereTpvCloture = ChargerDerniereTPVClotureMensuelleParCaisseId(caisseId);
            resultat.Merge(brDerniereTpvCloture);
            if (!brDerniereTpvCloture.IsSuccess)
            {
                return resultat;
            }

            // Contient la dernière TPVClotureMensuelle (soit celle chargée, soit la première simulée)
            TPVClotureMensuelle derniereTPVClotureMensuelle;
            if (brDerniereTpvCloture.Value != null)
            {
                derniereTPVClotureMensuelle = brDerniereTpvCloture.Value;
            }
            else
            {
                // Si aucune TPVClotureMensuelle existe, on utilise la première simulée
                derniereTPVClotureMensuelle = ClotureMensuelleTPVRules.SimulerPremiereCloture(listeGrandTotauxParMois.First().ToList(), caisseId);
            }

            // Liste des TPVClotureMensuelle qui sont calculées et préparées
            var listeClotureMensuellePreparee = new List<TPVClotureMensuelle>();

            // Simulation de la clotûre sur chaque mois
            foreach (var grandTotauxDuMois in listeGrandTotauxParMois)
            {
                // Each month's closing is built from the previous one, whether saved or simulated,
                // so the months must run in ascending order. The first failing month stops
                // everything, and no month is saved.
                var brNouvelleCloture = ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniereTPVClotureMensuelle, grandTotauxDuMois.ToList(), collaborateurId, caisseId, estClotureSurSiteCentral);
                resultat.Merge(brNouvelleCloture);
                if (resultat.IsSuccess)
                {
                    derniereTPVClotureMensuelle = brNouvelleCloture.Value;
                    listeClotureMensuellePreparee.Add(derniereTPVClotureMensuelle);
                }
                else
                {
                    return resultat;
                }
            }

            var listeRapportJournal = new List<Lanlavik.Progiciel.Data.Treatment.TreatmentReport>();
            foreach (var clotureMensuelle in listeClotureMensuellePreparee)
            {
                // Vérification de l'existence de cloture sur le mois et l'année
                var brClotureExiste = CaisseDAL.ModifierClotureTPVClotureMensuelle(clotureMensuelle);
                resultat.Merge(brClotureExiste);
                // The closing is added only when ModifierClotureTPVClotureMensuelle reports that
                // no closing exists yet for that month. An existing closing is left to that call
                // and is not inserted a second time.
                if (resultat.IsSuccess && !brClotureExiste.Value)
                {
                    var exerciceService = new ExerciceService();
                    foreach (var clotureMensuelleSociete in clotureMensuelle.TPVClotureMensuelleSociete)
                    {
                        BusinessResult brExercice;
                        // The fiscal year is looked up per company from the closing month. On the
                        // first failure the company loop stops and the closing is not added.
                        var exercice = exerciceService.DonnerExerciceSuivantDate(clotureMensuelle.MoisAnnee, clotureMensuelleSociete.SocieteId, out brExercice);
                        resultat.Merge(brExercice);
                        if (!resultat.IsSuccess)
                        {
                            break;
                        }

                        // On met à jour le grandtotalperiodique s'il n'y a pas d'exercice ou qu'on est sur le mois de début d'exercice
                        if (exercice == null || clotureMensuelle.MoisAnnee.Month == exercice.DtDebut.Month)
                        {
                            // Only the first grand total found for the company is used, with 0
                            // when none matches. Only this closing's month group is searched,
                            // and the decimal value is narrowed to double.
                            clotureMensuelleSociete.GrandTotalPeriodique = (double)listeGrandTotauxParMois
                                .ElementAt(listeClotureMensuellePreparee.IndexOf(clotureMensuelle))
                                .Where(grandTotaux => GuidHelper.IsEqual(grandTotaux.SocieteId, clotureMensuelleSociete.SocieteId))
                                .Select(grandTotaux => grandTotaux.GrandTotal)
                                .FirstOrDefault();
                        }
                    }

                    if (resultat.IsSuccess)
                    {
                        resultat.Merge(CaisseDAL.AjouterClotureTPVClotureMensuelle(clotureMensuelle));
                    }
                }

                // Gérer le journal
                if (!resultat.IsSuccess)
                {
                    // On the first failing month the loop stops, and no journal entry is created
                    // for that month.
                    break;
                }

                // One journal entry is written per month processed, with the month formatted "y"
                // (year and month) in the current culture. Entries are only collected if their
                // month went through without error.
                listeRapportJournal.Add(JournalRules.CreerEvenementJournal(contexteJournal, ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.JournalCloture", clotureMensuelle.MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture)), CommonCst.GCTreatmentTypeEnum.ConfirmationOperation, true));
            }

            // The journal is written once, for all months, after the loop. When a month fails, the
            // entries for the months before it are still written.
            if (!listeRapportJournal.IsEmpty())
            {
                resultat.Merge(new JournalService().AjouterListeTreatmentReport(listeRapportJournal, contexteJournal, true));
            }

            return resultat;
        }

        /// <summary>
        /// Fonction permettant de cloturer les mois associés à la caisse
        /// </summary>
        /// <param name="listeGrandTotaux">Liste des grand totaux de chaque sociétés pour chaque mois de la période</param> 
        /// <param name="caisseId">Identifiant du site de la caisse</param>
        /// <param name="estClotureSurSiteCentral">Cloture sur site central</param>
        /// <returns>BusinessResult<returns>Une erreur si aucun mois n'a été clotûré</returns></returns>
        public static BusinessResult AlimenterGrandsTotauxClotureParCaisseId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid caisseId, bool estClotureSurSiteCentral)
        {
            var resultat = new BusinessResult();

            var brDerniereTpvCloture = ChargerDerniereTPVClotureMensuelleParCaisseId(caisseId);
            resultat.Merge(brDerniereTpvCloture);
            if (resultat.IsSuccess)
            {
                TPVClotureMensuelle derniereTPVClotureMensuelle;
                if (brDerniereTpvCloture.Value != null)
                {
                    derniereTPVClotureMensuelle = brDerniereTpvCloture.Value;
                }
                else
                {
                    // Si aucune TPVClotureMensuelle existe, on utilise la première simulée
                    derniereTPVClotureMensuelle = ClotureMensuelleTPVRules.SimulerPremiereCloture(listeGrandTotaux, caisseId);
                }

                // No collaborator here: only the grand totals are being fed, not a full closing.
                var brNouvelleCloture = ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniereTPVClotureMensuelle, listeGrandTotaux, collaborateurId: null, caisseId: caisseId, estClotureSurSiteCentral: estClotureSurSiteCentral);
                resultat.Merge(brNouvelleCloture);
                if (resultat.IsSuccess && brNouvelleCloture.Value != null)
                {
                    var brClotureExiste = CaisseDAL.ModifierGrandsTotauxTPVClotureMensuelle(brNouvelleCloture.Value);
                    resultat.Merge(brClotureExiste);
                    // Totals are inserted only when no closing row was found to update. Otherwise
                    // the update done by ModifierGrandsTotauxTPVClotureMensuelle is all that
                    // happens.
                    if (resultat.IsSuccess && !brClotureExiste.Value)
                    {
                        var exerciceService = new ExerciceService();
                        foreach (var clotureMensuelleSociete in brNouvelleCloture.Value.TPVClotureMensuelleSociete)
                        {
                            BusinessResult brExercice;
                            var exercice = exerciceService.DonnerExerciceSuivantDate(brNouvelleCloture.Value.MoisAnnee, clotureMensuelleSociete.SocieteId, out brExercice);
                            resultat.Merge(brExercice);
                            if (!resultat.IsSuccess)
                            {
                                break;
                            }

                            // On met à jour le grandtotalperiodique s'il n'y a pas d'exercice ou qu'on est sur le mois de début d'exercice
                            if (exercice == null || brNouvelleCloture.Value.MoisAnnee.Month == exercice.DtDebut.Month)
                            {
                                // Same rule as the monthly closing. The first total for the
                                // company is used, with 0 when none matches.
                                clotureMensuelleSociete.GrandTotalPeriodique = (double)listeGrandTotaux
                                    .Where(grandTotaux => GuidHelper.IsEqual(grandTotaux.SocieteId, clotureMensuelleSociete.SocieteId))
                                    .Select(grandTotaux => grandTotaux.GrandTotal)
                                    .FirstOrDefault();
                            }
                        }

                        if (resultat.IsSuccess)
                        {
                            resultat.Merge(CaisseDAL.AjouterGrandsTotauxTPVClotureMensuelle(brNouvelleCloture.Value));
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Ordonner la liste pour les écrans caisse <see cref="see XGesCaisseView" />.
        /// </summary>
        /// <param name="filtre">La zone de filtre. Si non null :</param>
        /// <param name="estSurUnSiteCentral">Sur un site central ou pas</param> 
        /// <param name="siteCourantId">Id du site.</param>
        /// <param name="utilisateurId">Id de l'utilisateur.</param>
        /// <param name="utilisateursEnCours">Liste de logins en cour</param>
        /// <returns>Une liste contient forcément les caisses ouvertes ou fermées suivant le paramétrage de <see cref="SiteCaisseOuvertureClotureFiltre.EstCaisseOuverte">filtre.EstCaisseOuverte</see>
        /// ou l'utilisateurId est le même sur le site principal
        /// </returns>
        public BusinessResult<bool> ExisteCaisseDisponible(SiteCaisseOuvertureClotureFiltre filtre, bool estSurUnSiteCentral, Guid siteCourantId, Guid utilisateurId, out List<string> utilisateursEnCours)
        {
            Requires.NotNull(filtre, "filtre");
            utilisateursEnCours = new List<string>();
            var br = new BusinessResult<bool>();
            var listeSite = new List<Site>();
            var brTs = new TiersService().ChargerListeSite();
            br.Merge(brTs);
            if (!br.IsSuccess)
            {
                return br;
            }

            // On a central site every site is checked; otherwise only the current site is.
            if (estSurUnSiteCentral)
            {
                listeSite.AddRange(brTs.Value);
            }
            else
            {
                // First() throws when the current site is not among the loaded sites.
                listeSite.Add(brTs.Value.First(site => GuidHelper.IsEqual(site.Id, siteCourantId)));
            }

            var brSessions = new BusinessResult<List<ModuleApplicatifSession>>();
            if (filtre.EstFiltreSurCaisseNonUtilisee)
            {
                // Les caisses qui sont non libres et qui sont en cours d'utilisation aprés vérif que les divers utilisateurs rencensés ne sot pas utilisateur de la soif
                brSessions = new ModuleApplicatifSessionService().ChargerListeSessionOuverteParModule(Lanlavik.GC.Common.CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente);
                br.Merge(brSessions);
                if (br.IsSuccess && brSessions.Value.Count > 0)
                {
                    var uService = new UtilisateursService();
                    foreach (var session in brSessions.Value)
                    {
                        // Logins of the users who hold open sessions are returned to the caller. A
                        // failed user read adds an error but the loop goes on.
                        var bUser = uService.LireUtilisateur(session.UtilisateurId, ContenuUtilisateur.Identification);
                        br.Merge(bUser);
                        if (br.IsSuccess)
                        {
                            utilisateursEnCours.Add(bUser.Value.Identification.Login);
                        }
                    }
                }
            }

            var brExisteCaisse = ExisteCaisseDisponibleSelonSites(listeSite, filtre, estSurUnSiteCentral, utilisateurId, brSessions);
            // Value is copied before Merge so that the availability answer comes from the per-site
            // search.
            br.Value = brExisteCaisse.Value;
            br.Merge(brExisteCaisse);
            return br;
        }

        /// <summary>
        /// Appel par ExisteCaisseDisponible.
        /// </summary>
        /// <param name="listeSite">La liste des sites.</param>
        /// <param name="filtre">La zone de filtre.</param>
        /// <param name="estSurUnSiteCentral">Sur un site central ou pas</param> 
        /// <param name="utilisateurId">Id de l'utilisateur.</param>
        /// <param name="brSessions">Les sessions en restant aprés comparaison avec les utilisateurs ramenées</param>
        /// <returns>Une liste contient forcément les caisses ouvertes ou fermées suivant le paramétrage de <see cref="SiteCaisseOuvertureClotureFiltre.EstCaisseOuverte">filtre.EstCaisseOuverte</see>
        /// et (listeUtilisateursCaissesNonLibres n'est pas instanciée ou ne contient pas le userId)
        /// </returns>
        private static BusinessResult<bool> ExisteCaisseDisponibleSelonSites(List<Site> listeSite, SiteCaisseOuvertureClotureFiltre filtre, bool estSurUnSiteCentral, Guid utilisateurId, BusinessResult<List<ModuleApplicatifSession>> brSessions)
        {
            var br = new BusinessResult<bool>();
            foreach (var site in listeSite)
            {
                // On sort en cas d'erreur.
                if (!br.IsSuccess)
                {
                    break;
                }

                // On en a un ou on ne tient pas compte
                if (filtre.EstCaisseSurSD.HasValue)
                {
                    // Sites whose distant flag does not match the filter are skipped only on a
                    // central site. On a non-central site the single current site is always
                    // checked.
                    if ((filtre.EstCaisseSurSD.Value && !site.EstSiteDistant) || (!filtre.EstCaisseSurSD.Value && site.EstSiteDistant))
                    {
                        if (estSurUnSiteCentral)
                        {
                            continue;
                        }
                    }
                }

                var br2 = ExisteCaisseSelonSite(filtre, site, brSessions, utilisateurId);
                br.Merge(br2);
                br.Value = br2.Value;
                // The search stops at the first available register. Value then reflects the last
                // site checked.
                if (br.Value)
                {
                    break;
                }
            }

            return br;
        }

        /// <summary>
        /// Appel par ExisteCaisseSelonSites.
        /// </summary>
        /// <param name="filtre">La zone de filtre.</param>
        /// <param name="site">Un site.</param>
        /// <param name="brSessions">Les sessions en restant aprés comparaison avec les utilisateurs ramenées</param>
        /// <param name="utilisateurId">Id de l'utilisateur.</param>
        /// <returns>Une liste contient forcément les caisses ouvertes ou fermées suivant le paramétrage de <see cref="SiteCaisseOuvertureClotureFiltre.EstCaisseOuverte">filtre.EstCaisseOuverte</see>
        /// et (utilisateursEnCours n'est pas instanciée ou ne contient pas le userId)
        /// </returns>
        private static BusinessResult<bool> ExisteCaisseSelonSite(SiteCaisseOuvertureClotureFiltre filtre, Site site, BusinessResult<List<ModuleApplicatifSession>> brSessions, Guid utilisateurId)
        {
            var br = new BusinessResult<bool>();
            br.Value = false;
            var brParamGenCaisse = new ParamGenCaisseService().ChargerParamGenCaisseParSite(site.Id);
            br.Merge(brParamGenCaisse);
            if (br.IsSuccess)
            {
                // A site without register settings, or whose register is marked unusable, never
                // counts as available.
                if (brParamGenCaisse.Value != null && !brParamGenCaisse.Value.Inutilisable)
                {
                    // When filtering on unused registers, a site is excluded if another user holds
                    // a session on it. The current user's own session does not exclude it.
                    if (!filtre.EstFiltreSurCaisseNonUtilisee || !brSessions.Value.Exists(session => GuidHelper.IsEqual(session.SiteId, site.Id) && !GuidHelper.IsEqual(session.UtilisateurId, utilisateurId)))
                    {
                        var svc = new CaisseService();
                        BusinessResult gestionErreurs;
                        var journeeCaisse = svc.ChargerDerniereJourneeCaisseParSiteId(site.Id, out gestionErreurs);
                        br.Merge(gestionErreurs);
                        if (br.IsSuccess)
                        {
                            // on ne conserve le site actif que si il peut être traité suivant la valeur de filtre.EstCaisseOuverte
                            if (ExisteCaisseDispoOuvertureCloture(filtre.EstCaisseOuverte, journeeCaisse))
                            {
                                br.Value = true;
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Appel par ExisteCaisseSelonSites.
        /// </summary>
        /// <param name="estCaisseOuverte">La zone de filtre.EstCaisseOuverte.</param>
        /// <param name="journeeCaisse">La derniére journée de caisse en cours du site.</param>
        /// <returns>Une liste contient forcément les caisses ouvertes ou fermées suivant le paramétrage de <see cref="SiteCaisseOuvertureClotureFiltre.EstCaisseOuverte">filtre.EstCaisseOuverte</see></returns>
        private static bool ExisteCaisseDispoOuvertureCloture(bool? estCaisseOuverte, TPVJourneeCaisse journeeCaisse)
        {
            var br = false;
            // A null filter accepts any register. False accepts a site with no day or a closed
            // last day. True requires an open last day.
            if (!estCaisseOuverte.HasValue)
            {
                br = true;
            }
            else
            {
                if (!estCaisseOuverte.Value)
                {
                    if (journeeCaisse == null || !journeeCaisse.EstOuverte)
                    {
                        br = true;
                    }
                }
                else
                {
                    if (estCaisseOuverte.Value && journeeCaisse != null && journeeCaisse.EstOuverte)
                    {
                        br = true;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Mettre à jour le champ GrandTotalPeriodique si la saisie des exercices a été modifiée
        /// </summary>
        /// <param name="listeExercice">Liste des exercices comptables.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult MAJGrandTotalPeriodiquePourClotureMensuel(IEnumerable<ExoComptaSocie> listeExercice)
        {
            Requires.NotNull(listeExercice, "listeExercice");
            var br = new BusinessResult();
            using (var session = new GCDataAccessSession(br, typeof(CaisseService)))
            {
                // For each fiscal year, every first monthly closing of the same company is
                // updated. The first error stops both loops, and the session is left uncompleted,
                // so nothing is committed.
                var brListeDateClotureMensuel = CaisseDAL.ChargerListeDatePremierClotureMensuelParSocieteEtCaisse();
                br.Merge(brListeDateClotureMensuel);
                if (br.IsSuccess)
                {
                    foreach (var exo in listeExercice)
                    {
                        foreach (var item in brListeDateClotureMensuel.Value)
                        {
                            if (GuidHelper.IsEqual(item.EntrepriseFacturanteId, exo.SocieteId))
                            {
                                br.Merge(CaisseDAL.MAJGrandTotalPeriodique(exo, item.CaisseId, item.DateCloture));
                                if (!br.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Permet de vérifier l'existence d'au moins une caisse ouverte
        /// </summary>
        /// <param name="dtDebut">Date de début d'exercice</param>
        /// <param name="dtFin">Date de fin d'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante</param>
        /// <returns>Un bolean à vrai si une caisse est ouverte, à faux sinon</returns>
        public BusinessResult<bool> ExisteCaisseOuverte(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId)
        {
            return CaisseDAL.ExisteCaisseOuverte(dtDebut, dtFin, entrepriseFacturanteId);
        }
    }
}
