/*
 * Reads and removes the stage history of contenus through StadeContenuDAL1270, where each entry is
 * a dated ENTREE or SORTIE movement for one stage. Public methods pass DAL results straight
 * through, except the multi-contenu load, which concatenates histories. The private helpers
 * compare a new StadeContenu1270 with the contenu's current one, given as brStadeContenu.Value.
 * They delete planned or same-day movements in the database and add SORTIE movements built by
 * CreerStadeContenuMvt to a caller's list without saving them.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class StadeContenuService1270 : ServiceBase, IStadeContenuService1270
    {
        public BusinessResult<StadeContenu1270> ChargerStadeContenuADateParContenuId(DateTime dt, Guid contenuId)
        {
            return StadeContenuDAL1270.ChargerStadeContenuADateParContenuId(dt, contenuId);
        }

        public BusinessResult<Dictionary<Guid, StadeContenu1270>> ChargerStadesContenusADate(DateTime dt)
        {
            return StadeContenuDAL1270.ChargerStadesContenusADate(dt);
        }

        /// <summary>
        /// Deletes the movement the DAL finds after the new stage's Dt, if any. It then queues a
        /// SORTIE for the current stage unless both stages fall on the same calendar day.
        /// brStadeContenu.Value and its StadeId must be non-null. Example: with a current stage
        /// dated 3 May and a new stage dated 7 May, one SORTIE for the current stage is added,
        /// dated 7 May.
        /// </summary>
        private void EnregistrerStadeVide(StadeContenu1270 stadeContenu, List<StadeContenuMvt1270> listeStadesContenuMvt, BusinessResult<StadeContenu1270> brStadeContenu, BusinessResult br)
        {
            //Stade vide : on supprime un stade planifié/à venir
            BusinessResult<StadeContenuMvt1270> brStadesContenuPlanifies = StadeContenuDAL1270.ChargerStadeContenuUlterieurParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
            br.Merge(brStadesContenuPlanifies);
            if (brStadesContenuPlanifies.Value != null)
            {
                BusinessResult brSuppression = StadeContenuDAL1270.SupprimerStadeContenuMvtParId(brStadesContenuPlanifies.Value.Id);
                br.Merge(brSuppression);
            }
            if (stadeContenu.Dt.Date != brStadeContenu.Value.Dt.Date)
            {
                //Il y avait un autre stade ce jour-là : on le sort
                listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu, brStadeContenu.Value.StadeId.Value, CuverieCst1270.TypeMouvementES.SORTIE));
            }
        }

        /// <summary>
        /// Acts only when the new and current stages share a calendar day, ignoring the time of
        /// day. It deletes an ENTREE found on or after that day, reloads, then deletes a SORTIE
        /// found there only if it is for the same stage. In that case it returns false, telling the
        /// caller to add no movement, and returns true otherwise. Example: 10:00 and 16:00 on the
        /// same day return false.
        /// </summary>
        private bool SupprimerEntreeEtOuSortiePourDatesIdentiques(StadeContenu1270 stadeContenu, BusinessResult<StadeContenu1270> brStadeContenu, BusinessResult br)
        {
            bool creerEntreeSortieEtAjouter = true;
            if (stadeContenu.Dt.Date == brStadeContenu.Value.Dt.Date)
            {
                BusinessResult<StadeContenuMvt1270> brStadeContenuExistant = StadeContenuDAL1270.ChargerStadeContenuActuelOuUlterieurParContenuId(stadeContenu.Dt.Date, stadeContenu.ContenuId);
                if (brStadeContenuExistant.Value != null && brStadeContenuExistant.Value.TypeMvtESId == CuverieCst1270.TypeMouvementES.ENTREE)
                {
                    //Suppression de l'entrée le même jour
                    br.Merge(StadeContenuDAL1270.SupprimerStadeContenuMvtParId(brStadeContenuExistant.Value.Id));

                    // Reloads so that a movement following the deleted entry is seen by the SORTIE
                    // check below.
                    brStadeContenuExistant = StadeContenuDAL1270.ChargerStadeContenuActuelOuUlterieurParContenuId(stadeContenu.Dt.Date, stadeContenu.ContenuId);
                }
                if (brStadeContenuExistant.Value != null && brStadeContenuExistant.Value.TypeMvtESId == CuverieCst1270.TypeMouvementES.SORTIE)
                {
                    if (brStadeContenuExistant.Value.StadeId == stadeContenu.StadeId)
                    {
                        //Suppression de la sortie le même jour (si stade identique)
                        br.Merge(StadeContenuDAL1270.SupprimerStadeContenuMvtParId(brStadeContenuExistant.Value.Id));
                    }
                }
                //L'ajout d'une entrée le même jour n'est pas à effectuer
                creerEntreeSortieEtAjouter = false;
            }
            return creerEntreeSortieEtAjouter;
        }

        public BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds)
        {
            return StadeContenuDAL1270.SupprimerStadesContenusParContenusIds(contenusIds);
        }

        /// <summary>
        /// Dt is truncated to the day and a new Guid is assigned. The movement is only built here,
        /// not saved.
        /// </summary>
        private StadeContenuMvt1270 CreerStadeContenuMvt(StadeContenu1270 stadeContenu, Guid stadeId, string entreeSortie)
        {
            StadeContenuMvt1270 stadeContenuMvt = new StadeContenuMvt1270();
            stadeContenuMvt.ContenuId = stadeContenu.ContenuId;
            stadeContenuMvt.Dt = stadeContenu.Dt.Date;
            stadeContenuMvt.Id = Guid.NewGuid();
            stadeContenuMvt.StadeId = stadeId;
            stadeContenuMvt.TypeMvtESId = entreeSortie;
            return stadeContenuMvt;
        }

        public BusinessResult<List<StadeContenuMvt1270>> ChargerHistoriqueListeStadeContenuMvt(Guid contenuId, DateTime? enDate)
        {
            return StadeContenuDAL1270.ChargerHistoriqueListeStadeContenu(contenuId, enDate);
        }

        /// <summary>
        /// Stops at the first failing or empty contenu and merges its errors into the result;
        /// the list holds only the movements loaded up to that point.
        /// </summary>
        public BusinessResult<List<StadeContenuMvt1270>> ChargerListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate)
        {
            BusinessResult<List<StadeContenuMvt1270>> result = new BusinessResult<List<StadeContenuMvt1270>>();
            result.Value = new List<StadeContenuMvt1270>();
            BusinessResult<List<StadeContenuMvt1270>> br;
            foreach (Guid contenuId in contenuIds)
            {
                // Successful results are only appended, not merged, so their messages do not reach
                // result.
                br = StadeContenuDAL1270.ChargerHistoriqueListeStadeContenu(contenuId, enDate);
                if (!br.IsSuccess || br.Value == null)
                {
                    result.Merge(br);
                    break;
                }

                result.Value.AddRange(br.Value);
            }
            return result;
        }

        public BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtADateParContenuId(DateTime dt, Guid contenuId)
        {
            return StadeContenuDAL1270.ChargerStadeContenuMvtADateParContenuId(dt, contenuId);
        }

        public BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtAnterieurADateParContenuId(DateTime dt, Guid contenuId)
        {
            return StadeContenuDAL1270.ChargerStadeContenuMvtAnterieurADateParContenuId(dt, contenuId);
        }
    }
}
