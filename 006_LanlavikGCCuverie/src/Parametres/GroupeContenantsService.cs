/*
 * Manages container groups: it saves a group and its dated composition, loads groups, compositions
 * and membership, deletes a group, and takes a container out of its group at a date. Every public
 * method reports errors through a BusinessResult, and most create a fresh one through an out
 * parameter. Writes run inside a GCDataAccessSession, and Complete is called only after every step
 * has succeeded. A composition is not stored as a list. It is stored as dated Entrant and Sortant
 * movements per container, and saving works out which existing movements to delete and which new
 * ones to insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Rules;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class GroupeContenantsService : ServiceBase, IGroupeContenantsService
    {
        /// <summary>
        /// Saves the group first and then the composition, both into the same br, and only if the
        /// group save succeeded and a composition was given. Each save opens and completes its own
        /// session, one after the other.
        /// </summary>
        public void SauverGroupeContenantEtComposition(GroupeContenants groupeContenants, CompositionGroupeContenantsEnDate composition, out BusinessResult br)
        {
            br = new BusinessResult();
            SauverGroupeContenants(groupeContenants, br);
            if (br.IsSuccess && composition != null)
            {
                SauverCompositionGroupeContenants(composition, br);
            }
        }

        public List<Guid> ChargerContenantsIdsAppartenantAUnGroupeEnDate(DateTime dt, TypeContenantEnum typeContenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ChargerContenantsIdsAppartenantAUnGroupeEnDate(dt, typeContenantId, br);                                           
        }        

        /// <summary>
        /// Loads the groups one by one and merges each result into br. It stops at the first
        /// failure and returns the groups loaded so far. Ids with no group are skipped. Duplicate
        /// ids give duplicate entries, and an empty input gives an empty list.
        /// </summary>
        public BusinessResult<List<GroupeContenants>> ChargerGroupesContenantsParIds(IEnumerable<Guid> groupesContenantsIds)
        {
            var br = new BusinessResult<List<GroupeContenants>>();
            br.Value = new List<GroupeContenants>();

            BusinessResult brCharg;
            foreach(var id in groupesContenantsIds)
            {
                var groupeCont = ChargerGroupeContenantsParId(id, out brCharg);
                br.Merge(brCharg);
                if(!br.IsSuccess)
                {
                    return br;
                }
                if(groupeCont != null)
                {
                    br.Value.Add(groupeCont);
                }
            }
            return br;
        }
        public GroupeContenants ChargerGroupeContenantsParId(Guid groupeContenantsId, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ChargerGroupeContenantsParId(groupeContenantsId, br);
        }

        public List<GroupeContenants> ChargerGroupesContenants(out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ChargerGroupesContenants(br);
        }

        public List<GroupeContenants> ChargerGroupesContenantsAvecFiltre(GroupeContenantsLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ChargerGroupesContenantsAvecFiltre(filtre, br);
        }

        public void SupprimerGroupeContenantsParId(Guid groupeContenantsId, out BusinessResult br)
        {
            br = new BusinessResult();
            // Movements of the group are deleted before the group itself, and the second delete
            // runs only if the first succeeded.
            using (var session = new GCDataAccessSession(br, typeof(GroupeContenantsService)))
            {
                GroupeContenantsDAL.SupprimerGroupeContenantsMvtsParGroupeContenantsId(groupeContenantsId, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                GroupeContenantsDAL.SupprimerGroupeContenantsParId(groupeContenantsId, br);
                if (!br.IsSuccess)
                {
                    // On failure, violations whose resource id contains the TableFaitReference key
                    // are moved to the end of the list. No violation is dropped.
                    List<BusinessViolation> violations = new List<BusinessViolation>();
                    //Les violations liées au TableFaitReference sont replacées en fin de liste
                    for (int i = br.Violations.Count - 1; i >= 0; i--)
                    {
                        if (br.Violations[i].IdResource.Contains("Common.Erreur.MessagesDonneeReference.TableFaitReference"))
                        {
                            violations.Add(br.Violations[i]);
                            br.Violations.RemoveAt(i);
                        }
                    }
                    foreach (BusinessViolation violation in violations)
                    {
                        br.Violations.Add(violation);
                    }
                }
                else
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Réalise les controles sur la sauvegarde d'un groupe de contenants
        /// </summary>
        /// <param name="groupeContenantsAControler">Le groupe de contenants peut être une nouveau groupe de contenants, il peut être un groupe de contenants à modifier</param>
        /// <param name="br"></param>
        private void Controler(GroupeContenants groupeContenantsAControler, BusinessResult br)
        {
            // Collects the duplicate-code violation separately, then merges it into br. After
            // that, brCharg is reused as the out result of the load below.
            BusinessResult brCharg = new BusinessResult();
            //On contrôle que le code est unique
            bool existeDeja = ContenantDAL.ExisterCodeContenant(groupeContenantsAControler, br);
            
            if(!br.IsSuccess)
            {
                return;
            }

            // A duplicate code adds an Error violation on the Code property, with the code as its
            // argument.
            if (existeDeja)
            {
                brCharg.EntitiesRef[groupeContenantsAControler].PropertiesRef["Code"]
                .Violations.Add(
                ErreursGeneriques.DonneeExisteDeja
                        , BusinessViolationLevel.Error
                        , BusinessErrorResCuverie.Contenants.CodeExisteDeja
                        , groupeContenantsAControler.Code
                        );
            }
            br.Merge(brCharg);


            //Ajout d'une violation si le contenant est utilisé et que l'on veut modifier le lieu, l'entreprise ou le type de contenant
            var groupeExist = ChargerGroupeContenantsParId(groupeContenantsAControler.Id, out brCharg);

            br.Merge(brCharg);

            if (br.IsSuccess)
            {
                if (groupeExist != null)
                {
                    // Enterprise and place ids are compared with IsEqual, and the container type
                    // with plain inequality. Any one difference triggers the usage check.
                    bool entrepriseModifie = !groupeContenantsAControler.EntrepriseId.IsEqual(groupeExist.EntrepriseId);
                    bool lieuModifie = !groupeContenantsAControler.LieuId.IsEqual(groupeExist.LieuId);
                    bool typeContenantModifie = groupeContenantsAControler.TypeContenantId != groupeExist.TypeContenantId;

                    if (entrepriseModifie || lieuModifie || typeContenantModifie)
                    {

                        // The usage queries, up to four of them, run only when a protected field
                        // actually changed.
                        BusinessResult brUtilise = new BusinessResult();

                        bool utiliseGroupeContenants = GroupeContenantsEstUtilise(groupeContenantsAControler.Id, brUtilise);

                        br.Merge(brUtilise);

                        if (br.IsSuccess && utiliseGroupeContenants)
                        {
                            brCharg = new BusinessResult();
                            // One error is added per changed field. Changing both the enterprise
                            // and the place of a group in use gives two violations.
                            if (entrepriseModifie)
                            {
                                brCharg.AddError(() => groupeContenantsAControler, ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.GroupesContenants.EntrepriseNonModifiableCarGroupeContenantsUtilise);
                            }
                            if (lieuModifie)
                            {
                                brCharg.AddError(() => groupeContenantsAControler, ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.GroupesContenants.LieuNonModifiableCarGroupeContenantsUtilise);
                            }
                            if (typeContenantModifie)
                            {
                                brCharg.AddError(() => groupeContenantsAControler, ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.GroupesContenants.TypeContenantNonModifiableCarGroupeContenantsUtilise);
                            }
                            br.Merge(brCharg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// br is not reset here, so it accumulates with whatever the caller already put in it. Any
        /// failure already present makes the checks below return before anything is written.
        /// </summary>
        public void SauverGroupeContenants(GroupeContenants groupeContenants, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(GroupeContenantsService)))
            {
                Controler(groupeContenants, br);

                if (!br.IsSuccess)
                {
                    return;
                }
                // Works as an upsert. It tries an update first, and when the update reports that
                // nothing was updated, it inserts the group.
                var updated = GroupeContenantsDAL.ModifierGroupeContenants(groupeContenants, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                if (!updated)
                {
                    GroupeContenantsDAL.AjouterGroupeContenants(groupeContenants, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                session.Complete();
            }
        }

        public CompositionGroupeContenantsEnDate ChargerCompositionGroupeContenantsEnDate(Guid groupeContenantsId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ChargerCompositionGroupeContenantsEnDate(groupeContenantsId, dt, br);
        }

        public bool ContenantAppartientAUnGroupe(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL.ContenantAppartientAUnGroupe(contenantId, br);
        }

        public bool ContenantAppartientAUnGroupeEnDate(Guid contenantId, DateTime dt, out GroupeContenants groupeContenants, out BusinessResult br)
        {
            br = new BusinessResult();
            // The group starts out as a new instance, and the DAL then assigns it through its own
            // out parameter.
            groupeContenants = new GroupeContenants();
            return GroupeContenantsDAL.ContenantAppartientAUnGroupeEnDate(contenantId, dt, out groupeContenants, br);
        }

        /// <summary>
        /// Takes a container out of its group at the date by writing one Sortant movement with a
        /// new Id. Nothing is written if the container is not in a group at that date.
        /// </summary>
        public void DegrouperContenantEnDate(Guid contenantId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            GroupeContenants groupeContient;
            BusinessResult brCharg;
            //S'il appartenait à un groupe alors on ajoute un mouvement de sortie
            if(ContenantAppartientAUnGroupeEnDate(contenantId, dt, out groupeContient, out brCharg))
            {
                var newMvt = new GroupeContenantsMvt() { Id = Guid.NewGuid(), ContenantId = contenantId, Dt = dt, GroupeContenantsId = groupeContient.Id, TypeMouvementES = TypeMouvementESEnum.Sortant };
                GroupeContenantsMvtRules.Initialiser(newMvt);
                GroupeContenantsDAL.AjouterGroupeContenantsMvts(new List<GroupeContenantsMvt>() { newMvt }, br);
            }
            else
            {
                // The membership check's result is merged only on this branch, which covers both a
                // failed check and a container outside any group.
                br.Merge(brCharg);
            }            
        }

        public List<DateTime> DonnerDatesCompositionsParGroupeContenantsId(Guid groupeContenantsId, out BusinessResult br)
        {
            br = new BusinessResult();
            // On failure an empty list is returned in place of the DAL result.
            var lstDatesCompositions = GroupeContenantsDAL.DonnerDatesCompositionsParGroupeContenantsId(groupeContenantsId, br);
            if (!br.IsSuccess)
            {
                return new List<DateTime>();
            }
            return lstDatesCompositions;
        }

        /// <summary>
        /// Sauvegarde la composition d'un groupe de contenants en date, ça date est la date de mise en service du groupe de contenants
        /// </summary>
        /// <param name="compositionASauver"></param>
        /// <param name="br"></param>
        private void SauverCompositionGroupeContenants(CompositionGroupeContenantsEnDate compositionASauver, BusinessResult br)
        {
            // Compares the composition already in effect at the date with the requested one,
            // together with the group's movements at that date. For example, previous {A,B} and
            // requested {B,C} with no movements give an Entrant for C and a Sortant for A, both
            // dated at the composition date.
            using (var session = new GCDataAccessSession(br, typeof(GroupeContenantsService)))
            {
                var lstAjoutMvts = new List<GroupeContenantsMvt>();
                var lstMvtsASupprimer = new List<GroupeContenantsMvt>();
                var contenantsIdsAAjouter = new List<Guid>();
                var contenantsIdsASupprimer = new List<Guid>();
                // Containers that have a Sortant movement for this group at the date.
                var contenantsIdsSupprElliminesAvant = new List<Guid>();
                // Containers that have an Entrant movement for this group at the date.
                var contenantsIdsAjoutElliminesAvant = new List<Guid>();

                var compoantPrec= GroupeContenantsDAL.ChargerCompositionGroupeContenantsEnDate(compositionASauver.GroupeContenantsId, compositionASauver.Date, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                var lesMvtsSur = GroupeContenantsDAL.ChargerMouvementsGroupeContenantsEnDate(compositionASauver.GroupeContenantsId, compositionASauver.Date, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                //Si le groupe n'avait pas de composition et que pas de mouvements, alors la composition
                //est totalement exprimé par les contenants à ajouter
                if (compoantPrec.Composition.Count == 0 && lesMvtsSur.Count == 0)
                {
                    contenantsIdsAAjouter.AddRange(compositionASauver.Composition);
                }
                else
                {
                    //Les mouvements déjà présents à la date sont répartis entre entrées et sorties
                    foreach (var mvt in lesMvtsSur)
                    {
                        if(mvt.TypeMouvementES == TypeMouvementESEnum.Entrant)
                        {
                            contenantsIdsAjoutElliminesAvant.Add(mvt.ContenantId);
                        }
                        else
                        {
                            contenantsIdsSupprElliminesAvant.Add(mvt.ContenantId);
                        }
                    }
                    
                    //Dans l'état initial il y avait ça à supprimer
                    contenantsIdsASupprimer.AddRange(compoantPrec.Composition.Except(compositionASauver.Composition));
                    //et dans l'état initial il y avait ça à ajouter
                    contenantsIdsAAjouter.AddRange(compositionASauver.Composition.Except(compoantPrec.Composition));
                }

                // A container that has a Sortant movement at this date and is now added again has
                // that movement deleted. The two cancel each other, and the Exists check below
                // keeps an Entrant from being created for it.
                lstMvtsASupprimer.AddRange(
                    lesMvtsSur
                    .Join(contenantsIdsSupprElliminesAvant, mvts=>mvts.ContenantId, contSuppr=>contSuppr, (mvts, contSuppr) => new { mvts, contSuppr })
                    .Join(contenantsIdsAAjouter, contSupprFin =>contSupprFin.contSuppr, contAAjout => contAAjout, (contSupprFin, contAAjout) => contSupprFin.mvts));

                //On charge ceux qui sont ajoutés en date
                foreach (Guid contenantId in contenantsIdsAAjouter)
                {
                    // An Entrant movement dated at the composition date is created only when no
                    // movement of this container is already set for deletion.
                    if (!lstMvtsASupprimer.Exists(m => m.ContenantId == contenantId))
                    {
                        var mvt = new GroupeContenantsMvt()
                        {
                            ContenantId = contenantId,
                            Dt = compositionASauver.Date,
                            GroupeContenantsId = compositionASauver.GroupeContenantsId,
                            TypeMouvementES = TypeMouvementESEnum.Entrant
                        };
                        GroupeContenantsMvtRules.Initialiser(mvt);
                        lstAjoutMvts.Add(mvt);
                    }
                    //On regarde si un mvt est apparu pour ce contenant 
                    var mvtSuppDispo = GroupeContenantsDAL.DonnerProchainMouvementGroupeContenantsDuContenant(contenantId, compositionASauver.Date, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                    //S'il existait un prochain mouvement, on vas effectuer des traitement
                    if (mvtSuppDispo != null)
                    {
                        if (mvtSuppDispo.GroupeContenantsId.IsEqual(compositionASauver.GroupeContenantsId))
                        {
                            lstMvtsASupprimer.Add(mvtSuppDispo);
                        }
                        else
                        {
                            // If the next movement belongs to another group, a Sortant movement
                            // for this group is added at that movement's date. Membership here
                            // then ends when the other group's movement takes effect.
                            var newMvt = new GroupeContenantsMvt()
                            {
                                ContenantId = contenantId,
                                Dt = mvtSuppDispo.Dt,
                                GroupeContenantsId = compositionASauver.GroupeContenantsId,
                                TypeMouvementES = TypeMouvementESEnum.Sortant
                            };
                            GroupeContenantsMvtRules.Initialiser(newMvt);
                            lstAjoutMvts.Add(newMvt);
                        }
                    }
                }

                // Removals are handled only when the requested composition drops at least one
                // container.
                if (contenantsIdsASupprimer.Count > 0)
                {     
                    // An Entrant movement at this date for a container that is now removed is
                    // deleted, so the two cancel out, and no Sortant is then created for it.
                    lstMvtsASupprimer.AddRange(
                        lesMvtsSur
                        .Join(contenantsIdsAjoutElliminesAvant, mvts=>mvts.ContenantId, contAjout=>contAjout, (mvts, contAjout) => new { mvts, contAjout })
                        .Join(contenantsIdsASupprimer, contAjoutFin=>contAjoutFin.contAjout, contASuppr => contASuppr, (contAjoutFin, contASuppr) => contAjoutFin.mvts));

                    foreach (Guid contenantId in contenantsIdsASupprimer)
                    {//On charge ceux qui sont supprimés en date
                        if (!lstMvtsASupprimer.Exists(m => m.ContenantId == contenantId))
                        {
                            var mvt = new GroupeContenantsMvt()
                            {
                                ContenantId = contenantId,
                                Dt = compositionASauver.Date,
                                GroupeContenantsId = compositionASauver.GroupeContenantsId,
                                TypeMouvementES = TypeMouvementESEnum.Sortant
                            };
                            GroupeContenantsMvtRules.Initialiser(mvt);
                            lstAjoutMvts.Add(mvt);
                        }

                        //On regarde si un mvt est apparu pour ce contenant 
                        var mvtSuppDispo = GroupeContenantsDAL.DonnerProchainMouvementGroupeContenantsDuContenant(contenantId, compositionASauver.Date, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                        //S'il existait un prochain mouvement, on vas effectuer des traitement
                        if (mvtSuppDispo != null)
                        {
                            lstMvtsASupprimer.Add(mvtSuppDispo);
                        }
                    }
                }

                // All deletions are sent before any insertion, and each batch is skipped when it
                // is empty. Complete is reached only after both batches succeed.
                var idsMvtA = lstMvtsASupprimer.Select(mvts => mvts.Id).ToList();

                if(idsMvtA.Count > 0)
                {
                    GroupeContenantsDAL.SupprimerGroupeContenantsMvts(idsMvtA, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                if (lstAjoutMvts.Count>0)
                {
                    GroupeContenantsDAL.AjouterGroupeContenantsMvts(lstAjoutMvts, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }
                session.Complete();
            }
        }

        /// <summary>
        /// Indique si le groupe de contenants est utilisé
        /// </summary>
        /// <param name="groupeContenantsId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        private bool GroupeContenantsEstUtilise(Guid groupeContenantsId, BusinessResult br)
        {
            // Checks four kinds of usage in a fixed order: operation details, movement details,
            // arc campaigns, then measure groups. It stops at the first one found or at the first
            // failure. Each check gets a fresh result that is merged into br, and on failure the
            // value of that check is returned.
            bool utilise = false;
            BusinessResult brUltilise = new BusinessResult();
            //Est utilisé dans un ope detail
            utilise = GroupeContenantsDAL.EstUtiliseParOpeDetail(groupeContenantsId, brUltilise);
            br.Merge(brUltilise);
            
            if (!br.IsSuccess)
            {
                return utilise;
            }

            if (utilise)
            {
                return utilise;
            }

            brUltilise = new BusinessResult();
            //Est utilisé dans un mouvement 
            utilise = GroupeContenantsDAL.EstUtiliseParMvtDetail(groupeContenantsId, brUltilise);
            br.Merge(brUltilise);

            if (!br.IsSuccess)
            {
                return utilise;
            }
            
            if (utilise)
            {
                return utilise;
            }

            brUltilise = new BusinessResult();
            //Est utilisee par un campagne d'arc
            utilise = GroupeContenantsDAL.EstUtiliseParArc(groupeContenantsId, brUltilise);
            br.Merge(brUltilise);

            if (!br.IsSuccess)
            {
                return utilise;
            }

            if (utilise)
            {
                return utilise;
            }
            
            brUltilise = new BusinessResult();
            //Est utilisé dans un groupe de mesures
            utilise = GroupeContenantsDAL.EstUtiliseParGroupeMesures(groupeContenantsId, brUltilise);
            br.Merge(brUltilise);

            return utilise;            
        }
    }
}
