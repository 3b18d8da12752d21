using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;

using Lanlavik.GC.ComptaMatiere.Entities;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Logging.Context;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Cuverie.Logging;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public class TraçabiliteService : ServiceBase, ITraçabiliteService
    {
        #region ChargerAscendance...

        public BusinessResult<Traça> ChargerAscendanceComplete(Guid contenuId)
        {
            // A null depth means no limit, so the whole ancestry is loaded.
            return ChargerAscendancePartielle(contenuId, null);
        }

        /// <summary>
        /// Charge une partie de la traçabilite d'un contenu en remontant en ascendance
        /// </summary>
        /// <param name="contenuId">l'id du contenu d'origine</param>
        /// <param name="profondeur">la profondeur jusqu'à laquelle on charge la traçabilité</param>
        /// <returns>la liste des guid des contenus remontés, les mouvements créateurs et les entretiens</returns>
        public BusinessResult<Traça> ChargerAscendancePartielle(Guid contenuId, int? profondeur)
        {
            // Passing false loads the tree without the movements, unlike
            // ChargerAscendancePartielleAvecMouvements.
            BusinessResult<Traça> br = TraçabiliteDAL.ChargerAscendance(contenuId, profondeur, false);

            if (br.IsSuccess == false)
            {
                return br;
            }

            // Charger les produits additionnels liés aux contenus chargés
            BusinessResult<List<ContenuPdtAdditionnel>> pdtAdditionnels;
            pdtAdditionnels = TraçabiliteDAL.ChargerContenusPdtsAdditionnelsParContenus(br.Value.Contenus);
            br.Merge(pdtAdditionnels);
            if (br.IsSuccess == false)
            {
                return br;
            }
            // The products are added only once the merge shows success, so Value is never filled
            // from a failed load.
            br.Value.PdtsAdditionnels.AddRange(pdtAdditionnels.Value);

            // Charger la liste de tous les temps de passage relatifs à ces contenus


            TempsPassageService tempsPassageService = new TempsPassageService();
            // The transit-time result is merged but not checked. Its errors reach the caller
            // through br, with the contents already loaded.
            br.Merge(tempsPassageService.ChargerListeTempsPassagePourListeContenu(br.Value.Contenus));
            return br;

        }

        /// <summary>
        /// Charge la traçabilité d'un contenu en remontant en ascendance. En vue de l'édition des mouvements :chargement des mouvements
        /// </summary>  
        /// <param name="paramChargementTraca">Param de chargement de la traçabilité d'un contenu</param>     
        /// <returns>la traçabilité du contenu passé en paramètre</returns>
        public BusinessResult<Traça> ChargerAscendancePartielleAvecMouvements(ParamChargementTraca paramChargementTraca)
        {
            // The last argument is true only in the "with movements" variants, which need the
            // creating movements for editing.
            BusinessResult<Traça> br = TraçabiliteDAL.ChargerAscendance(paramChargementTraca.ContenuRacineId, paramChargementTraca.ProfondeurMax, true);

            if (br.IsSuccess == false)
            {
                return br;
            }

            if (paramChargementTraca.ChargerEntretiens == true)
            {
                // The root is searched for by id in the loaded list. If it is not there, the
                // cleaning operations are not loaded and the method goes on with the additional
                // products.
                Contenu contenuRacine = br.Value.Contenus.Where(contenu => GuidHelper.IsEqual(paramChargementTraca.ContenuRacineId, contenu.Id)).FirstOrDefault();
                if (contenuRacine != null)
                {
                    //sur l'arbre on récupère les entretiens que l'on met dans la liste de contenus sinon l'entretien sera considéré improductif
                    Arbre contenuArbre;
                    // The tree is built from the contents and arcs already loaded, so it only
                    // reaches as deep as the depth limit allowed.
                    contenuArbre = TraçabiliteRules.ConstruireArbre(contenuRacine, br.Value.Contenus, br.Value.Arcs);
                    VisiteurEntretiensContenusVides visiteurEntretien   = new VisiteurEntretiensContenusVides(new EntretienService());
                    TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurEntretien, contenuArbre, SensParcours.VersPere);

                    //ajout des contenus pères vides qui ont des entretiens
                    foreach (Guid contenuId in visiteurEntretien.ListeContenusPeresVidesAvecEntretienParContenuId.Keys)
                    {
                        //possible si la traçabilité a été chargée partiellment avec la profondeur max
                        if (br.Value.Contenus.Any(contenu => GuidHelper.IsEqual(contenu.Id, visiteurEntretien.ListeContenusPeresVidesAvecEntretienParContenuId[contenuId].Id)) == false)
                        {
                            br.Value.Contenus.Add(visiteurEntretien.ListeContenusPeresVidesAvecEntretienParContenuId[contenuId]);
                            // The arc links the child to the empty parent, so the parent shows up
                            // as an ancestor in the tree returned to the caller.
                            br.Value.Arcs.Add(new Arc { FilsId = contenuId, PereId = visiteurEntretien.ListeContenusPeresVidesAvecEntretienParContenuId[contenuId].Id });
                            // The empty parent is also recorded against its child's id, so the
                            // cleaning operations can be found from the child.
                            br.Value.ListeContenuPereAvecEntretienParContenuId.Add(contenuId, visiteurEntretien.ListeContenusPeresVidesAvecEntretienParContenuId[contenuId]);
                        }
                    }
                }
            }
            
            // Charger les produits additionnels liés aux contenus chargés
            BusinessResult<List<ContenuPdtAdditionnel>> pdtAdditionnels;
            // This runs after the empty parents were added, so their additional products and
            // transit times are loaded too.
            pdtAdditionnels = TraçabiliteDAL.ChargerContenusPdtsAdditionnelsParContenus(br.Value.Contenus);
            br.Merge(pdtAdditionnels);
            if (br.IsSuccess == false)
            {
                return br;
            }
            br.Value.PdtsAdditionnels.AddRange(pdtAdditionnels.Value);

            // Charger la liste de tous les temps de passage relatifs à ces contenus
            TempsPassageService tempsPassageService = new TempsPassageService();
            // The transit-time result is merged and returned without a check, so the caller must
            // test IsSuccess.
            br.Merge(tempsPassageService.ChargerListeTempsPassagePourListeContenu(br.Value.Contenus));
            return br;
        }

        #endregion ChargerAscendance...

        #region ChargerDescendance...

        public BusinessResult<Traça> ChargerDescendanceComplete(Guid contenuId)
        {
            // A null depth means no limit, so the whole descendance is loaded.
            return ChargerDescendancePartielle(contenuId, null);
        }

        /// <summary>
        /// Charge une partie de la traçabilite d'un contenu en descendant en ascendance
        /// </summary>
        /// <param name="contenuId">l'id du contenu d'origine</param>
        /// <param name="profondeur">la profondeur jusqu'à laquelle on charge la traçabilité</param>
        /// <returns>la liste des guid des contenus remontés, les mouvements créateurs et les entretiens</returns>
        public BusinessResult<Traça> ChargerDescendancePartielle(Guid contenuId, int? profondeur)
        {
            // Passing false loads the tree without the movements, unlike
            // ChargerDescendancePartielleAvecMouvements.
            BusinessResult<Traça> br = TraçabiliteDAL.ChargerDescendance(contenuId, profondeur, false);

            if (br.IsSuccess == false)
            {
                return br;
            }

            // Charger les produits additionnels liés aux contenus chargés
            BusinessResult<List<ContenuPdtAdditionnel>> pdtAdditionnels;
            pdtAdditionnels = TraçabiliteDAL.ChargerContenusPdtsAdditionnelsParContenus(br.Value.Contenus);
            br.Merge(pdtAdditionnels);
            if (br.IsSuccess == false)
            {
                return br;
            }
            br.Value.PdtsAdditionnels.AddRange(pdtAdditionnels.Value);

            // Charger la liste de tous les temps de passage relatifs à ces contenus


            TempsPassageService tempsPassageService = new TempsPassageService();
            br.Merge(tempsPassageService.ChargerListeTempsPassagePourListeContenu(br.Value.Contenus));
            return br;
        }

        /// <summary>
        /// Charge la traçabilité d'un contenu en descendant en ascendance. En vue de l'édition des mouvements :chargement des mouvements
        /// </summary>  
        /// <param name="paramChargementTraca">Param de chargement de la traçabilité d'un contenu</param>     
        /// <returns>la traçabilité du contenu passé en paramètre</returns>
        public BusinessResult<Traça> ChargerDescendancePartielleAvecMouvements(ParamChargementTraca paramChargementTraca)
        {
            BusinessResult<Traça> br = TraçabiliteDAL.ChargerDescendance(paramChargementTraca.ContenuRacineId, paramChargementTraca.ProfondeurMax, true);

            if (br.IsSuccess == false)
            {
                return br;
            }

            // Charger les produits additionnels liés aux contenus chargés
            BusinessResult<List<ContenuPdtAdditionnel>> pdtAdditionnels;
            pdtAdditionnels = TraçabiliteDAL.ChargerContenusPdtsAdditionnelsParContenus(br.Value.Contenus);
            br.Merge(pdtAdditionnels);
            if (br.IsSuccess == false)
            {
                return br;
            }
            br.Value.PdtsAdditionnels.AddRange(pdtAdditionnels.Value);

            // Charger la liste de tous les temps de passage relatifs à ces contenus
            TempsPassageService tempsPassageService = new TempsPassageService();
            br.Merge(tempsPassageService.ChargerListeTempsPassagePourListeContenu(br.Value.Contenus));
            return br;
        }
        #endregion ChargerDescendance...

        #region AjouterTraçabilite
        /// <summary>
        /// Ajoute des contenus et des arcs : insére le(s) contenu(s), 
        /// met à jour les pourcentage du père avec le nouveau total calculé
        /// ajoute l'arc correspondant
        /// utilisé pour tracer un process(voir log 15577)
        /// </summary>
        /// <param name="listeContenus">liste des contenus</param>
        /// <param name="listeArcs">liste des arcs</param>
        public void AjouterTraçabilite(List<Contenu> listeContenus, List<Arc> listeArcs, out BusinessResult br)
        {
            br = new BusinessResult();
            // Every insert runs in one session. Complete is called only when every content and
            // every arc has been added.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(TraçabiliteService)))
            {
                ContenuService contenuService = new ContenuService();
                BusinessResult brAjout;

                //insérer les contenus
                foreach (Contenu contenu in listeContenus)
                {
                    contenuService.AjouterContenu(contenu, out brAjout);
                    br.Merge(brAjout);

                    if (br.IsSuccess == false)
                    {
                        // The first failure stops the inserts. Complete is then never called for
                        // the session.
                        break;
                    }
                }

                // Arcs are attempted only when every content was inserted.
                if (br.IsSuccess == true)
                {
                    ArcService arcService = new ArcService();

                    //insérer les arcs
                    foreach (Arc arc in listeArcs)
                    {
                        arcService.AjouterArc(arc, out brAjout);
                        br.Merge(brAjout);

                        if (br.IsSuccess == false)
                        {
                            break;
                        }
                    }
                }

                if (br.IsSuccess == true)
                {
                    // This is reached only on full success. Any earlier failure leaves the session
                    // disposed without Complete.
                    session.Complete();
                }
            }
        }
        #endregion AjouterTraçabilite

        #region ChargerTraçabilite...

        /// <summary>
        /// Charger la traçabilité d'un acte de mouvement
        /// </summary>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        public BusinessResult<Traça> ChargerTraçabiliteParMouvementId(Guid mvtId)
        {
            // The traceability here is centred on one movement, not on a content.
            BusinessResult<Traça> br = TraçabiliteDAL.ChargerTraçabiliteParMouvementId(mvtId);

            if (br.IsSuccess == false)
            {
                return br;
            }

            // Charger les produits additionnels liés aux contenus chargés
            BusinessResult<List<ContenuPdtAdditionnel>> pdtAdditionnels;
            pdtAdditionnels = TraçabiliteDAL.ChargerContenusPdtsAdditionnelsParContenus(br.Value.Contenus);
            br.Merge(pdtAdditionnels);
            if (br.IsSuccess == false)
            {
                return br;
            }
            br.Value.PdtsAdditionnels.AddRange(pdtAdditionnels.Value);

            // Charger la liste de tous les temps de passage relatifs à ces contenus


            TempsPassageService tempsPassageService = new TempsPassageService();
            br.Merge(tempsPassageService.ChargerListeTempsPassagePourListeContenu(br.Value.Contenus));
            return br;
        }
        #endregion ChargerTraçabilité...

        #region DonnerDateVidageContenu
        /// <summary>
        /// Donne la date de vidage d'un contenu
        /// </summary>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        public DateTime? DonnerDateVidageContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            // The DAL fills br with any error. A null return can mean either no emptying date or a
            // failure, so br must be checked.
            return TraçabiliteDAL.DonnerDateVidageContenu(contenuId, br);
        }
        #endregion DonnerDateVidageContenu

        #region IndiquerSiUnContenuAUneDescendance
        /// <summary>
        /// Indique si un contenu a une descendance
        /// </summary>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        public bool IndiquerSiUnContenuAUneDescendance(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();

            // The DAL result is merged into br so that callers see only the plain BusinessResult.
            BusinessResult<bool> brDescendance = TraçabiliteDAL.IndiquerSiUnContenuAUneDescendance(contenuId);
            br.Merge(brDescendance);

            // The value is returned even when the load failed. Callers must check br before
            // trusting it.
            return brDescendance.Value;
        }
        #endregion IndiquerSiUnContenuAUneDescendance

        #region ChargerContenusAscendants...

        /// <summary>
        /// Donne la liste des contenus ascendants ayant des produits homogènes par rapport au contenu d'origine
        /// </summary>
        /// <param name="contenuOrigineId">Id du contenu pour lequel on souhaite obtenir les contenus ascendants significatifs ayant des produits homogènes</param>
        /// <param name="pourcentageSignificatif">Pourcentage en decà duquel on ne considère pas le contenu comme significatif</param>
        /// <param name="unSeulContenuParGroupeContenants">Si à true, il ne faut renvoyer qu'un seul représentant pour ceux qui partagent la même descendance (donc le même contenant)</param>
        /// <param name="br">Résultat de liste mise à jour</param>
        /// <returns>Liste des contenus ascendants ayant des produits homogènes</returns>
        public List<Contenu> DonnerContenusAscendantsHomogene(Guid contenuOrigineId, decimal pourcentageSignificatif, bool unSeulContenuParGroupeContenants, out BusinessResult br)
        {
            List<Contenu> lstComplet;

            // Only the homogeneous list is kept. The significant list is computed by the same walk
            // and then dropped.
            DonnerContenusAscendantsSignificatifsEtContenusAscendantsHomogene(contenuOrigineId, pourcentageSignificatif, unSeulContenuParGroupeContenants, out lstComplet, out br);

            return lstComplet;
        }

        /// <summary>
        /// Donne la liste des contenus ascendants dont le pourcentage est significatif par rapport au contenu d'origine
        /// </summary>
        /// <param name="contenuOrigineId">Id du contenu pour lequel on souhaite obtenir les contenus ascendants signficatifs</param>
        /// <param name="pourcentageSignificatif">Pourcentage en decà duquel on ne considère pas le contenu comme significatif</param>  
        /// <param name="unSeulContenuParGroupeContenants">Si à true, il ne faut renvoyer qu'un seul représentant pour ceux qui partagent la même descendance (donc le même contenant)</param>
        /// <param name="br">Résultat de liste mise à jour</param>
        /// <returns>Liste des contenus ascendants dont le pourcentage est significatif</returns>
        public List<Contenu> DonnerContenusAscendantsSignificatifs(Guid contenuOrigineId, decimal pourcentageSignificatif, bool unSeulContenuParGroupeContenants, out BusinessResult br)
        {
            List<Contenu> lstHomogenes;

            // The homogeneous list is computed and then dropped; only the significant list is
            // returned.
            return DonnerContenusAscendantsSignificatifsEtContenusAscendantsHomogene(contenuOrigineId, pourcentageSignificatif, unSeulContenuParGroupeContenants, out lstHomogenes, out br);
        }

        /// <summary>
        /// Donne la liste des contenus ascendants dont le pourcentage est significatif par rapport au contenu d'origine et le produit homogène du contenu parent pour chacun de ces contenus ascendants significatifs
        /// </summary>
        /// <param name="contenuOrigineId">Id du contenu pour lequel on souhaite obtenir les contenus ascendants signficatifs</param>
        /// <param name="pourcentageSignificatif">Pourcentage en decà duquel on ne considère pas le contenu comme significatif</param>  
        /// <param name="unSeulContenuParGroupeContenants">Si à true, il ne faut renvoyer qu'un seul représentant pour ceux qui partagent la même descendance (donc le même contenant)</param>
        /// <param name="contenusHomogenes">La liste des contenus ascendants ayant des produits homogènes par rapport au contenu d'origine</param>
        /// <param name="br">Résultat de liste mise à jour</param>
        /// <returns>Liste des contenus ascendants dont le pourcentage est significatif</returns>
        private List<Contenu> DonnerContenusAscendantsSignificatifsEtContenusAscendantsHomogene(Guid contenuOrigineId, decimal pourcentageSignificatif, bool unSeulContenuParGroupeContenants, out List<Contenu> contenusHomogenes, out BusinessResult br)
        {
            br = new BusinessResult();

            contenusHomogenes = new List<Contenu>();
            VisiteurContenusAscendantsSignificatifs visiteurContenusAscendantsSignificatifs = new VisiteurContenusAscendantsSignificatifs(pourcentageSignificatif, unSeulContenuParGroupeContenants);

            List<Contenu> lstResult = new List<Contenu>();

            // The full ancestry is loaded with no depth limit, so the percentages are computed on
            // the whole tree up to the first contents.
            BusinessResult<Traça> traca = ChargerAscendanceComplete(contenuOrigineId);
            br.Merge(traca);
            // On failure, or when nothing was loaded, both the significant list and the
            // homogeneous list come back empty, never null.
            if(br.IsSuccess && traca.Value.Contenus.Count > 0)
            {
                // First assumes the origin content is among the loaded contents. It is used as the
                // root of the tree, and the ancestors are hung above it through the arcs.
                Arbre arbreAscendant = TraçabiliteRules.ConstruireArbre(traca.Value.Contenus.First(cl => GuidHelper.IsEqual(cl.Id, contenuOrigineId)), traca.Value.Contenus, traca.Value.Arcs);

                TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurContenusAscendantsSignificatifs, arbreAscendant, SensParcours.VersPere);

                // Both lists come from the same visitor over the same walk, so the two results
                // always describe the same ancestry.
                lstResult = visiteurContenusAscendantsSignificatifs.ContenusSignificatifs;

                contenusHomogenes = visiteurContenusAscendantsSignificatifs.ContenusHomogenes;
            }

            return lstResult;
        }
        #endregion ChargerContenusAscendants...

        #region DonnerDateVidagePlusAncienne
        /// <summary>
        /// Donne la date de vidage du contenu vidé le plus anciennement dans la liste de contenus passés en paramètre
        /// </summary>
        /// <param name="listeContenuId">les id des contenus dont on souhaite connaître la date de vidage le plus ancienne</param>
        /// <returns>la date de vidage la plus ancienne</returns>
        public BusinessResult<DateTime> DonnerDateVidagePlusAncienne(List<Guid> listeContenuId)
        {
            BusinessResult<DateTime> br = new BusinessResult<DateTime>();

            // DateTime.MaxValue stays the result when the list is empty or when no content has an
            // emptying date. The caller must treat MaxValue as "no date found", not as a real
            // date.
            DateTime dateVidageOld = DateTime.MaxValue;

            BusinessResult brDateVidage = new BusinessResult();

            foreach (Guid id in listeContenuId)
            {
                // The same brDateVidage is passed on every pass and merged into br each time. Any error
                // it holds stops the loop at the next check.
                DateTime? dateVidage = TraçabiliteDAL.DonnerDateVidageContenu(id, brDateVidage);
                br.Merge(brDateVidage);
                if (br.IsSuccess == false)
                {
                    return br;
                }
                if (dateVidage.HasValue)
                {
                    // Keeps the smaller of the two dates. For example, with 2015-03-01 and then
                    // 2015-01-10, the result ends as 2015-01-10. Contents with no emptying date
                    // are left out of the comparison.
                    dateVidageOld = ((dateVidage < dateVidageOld) ? dateVidage.Value : dateVidageOld);
                }
            }

            br.Value = dateVidageOld;

            return br;
        }
        #endregion DonnerDateVidagePlusAncienne

        #region DonnerDateCréationPlusRecente

        /// <summary>
        /// Donne la date de création la plus récente dans la liste de contenus passés en paramètre
        /// </summary>
        /// <param name="listeContenuId">liste des id des contenus dont on souhaite connaître la date de création la plus récente</param>
        /// <returns></returns>
        public BusinessResult<DateTime> DonnerDateCreationPlusRecente(List<Guid> listeContenuId)
        {
            // DateTime.MinValue is returned when the list is empty. On a load failure the loop
            // stops, and Value keeps the most recent date found among the contents read before the
            // failure.
            DateTime dateCreationRecente = DateTime.MinValue;

            BusinessResult<DateTime> br = new BusinessResult<DateTime>();

            ContenuService contenuService = new ContenuService();

            BusinessResult brDateCreation;
            foreach (Guid id in listeContenuId)
            {
                DateTime dateCreation = contenuService.ChargerDateCreationContenu(id, out brDateCreation);

                br.Merge(brDateCreation);
                if (br.IsSuccess == false)
                {
                    break;
                }

                // Keeps the later of the two dates. For example, with 2014-09-20 and then
                // 2014-10-02, the result ends as 2014-10-02.
                dateCreationRecente = (dateCreation > dateCreationRecente) ? dateCreation : dateCreationRecente;
            }

            br.Value = dateCreationRecente;

            return br;
        }
        #endregion DonnerDateCréationPlusRecente


        /// <summary>
        /// Donne la liste des contenus de type remplissage de la période passée en paramètre
        /// </summary>
        /// <param name="dtDebut">Date de début</param>
        /// <param name="dtFin">Date de fin</param>
        /// <param name="br">Résultat avec code erreur</param>
        /// <returns>Liste des contenus de type remplissage pour la période passée en paramètre</returns>
        internal List<Contenu> DonnerListeRemplissages(DateTime? dtDebut, DateTime? dtFin, out BusinessResult br)
        {
            br = new BusinessResult();
            // The called method creates br again, so the value set just above is replaced.
            return DonnerListeContenusParTypeContenuId(dtDebut, dtFin, TypeContenuEnum.Remplissage, out br);
        }

        /// <summary>
        /// Donne la liste des contenus dont le type est spécifié en parametre pour la période passée en paramètre
        /// </summary>
        /// <param name="dtDebut">Date de début</param>
        /// <param name="dtFin">Date de fin</param>
        /// <param name="typeContenu">Type de contenu pour lequel on veut un remplissage</param>
        /// <param name="br">Résultat avec code erreur</param>
        /// <returns>Liste des contenus d'un type spécifié pour la période passée en paramètre</returns>
        internal List<Contenu> DonnerListeContenusParTypeContenuId(DateTime? dtDebut, DateTime? dtFin, TypeContenuEnum typeContenu, out BusinessResult br)
        {
            br = new BusinessResult();
            // The DAL reports errors through br. Either date may be null, as the signature allows.
            return TraçabiliteDAL.DonnerListeContenusParTypeContenuId(dtDebut, dtFin, typeContenu, br);
        }

        #region DonnerApportVendangeContenuIdPourMvtId

        /// <summary>
        /// Donner l'ID du contenu apport vendange correspondant au mvt ApportVendange passé en paramètre.
        /// </summary>
        /// <param name="mvtId">ID du mvt</param>
        /// <returns>ID du contenu apport vendange correspondant au mvt ApportVendange passé en paramètre</returns>
        public BusinessResult<Guid> DonnerApportVendangeContenuIdPourMvtId(Guid mvtId)
        {
            // The result is passed through unchanged, with no check added at this level.
            return TraçabiliteDAL.DonnerApportVendangeContenuIdPourMvtId(mvtId);
        }

        #endregion DonnerApportVendangeContenuIdPourMvtId
    }
}
