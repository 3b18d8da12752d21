/*
 * Manages tanks (Cuve) and keeps their dependent data in step: the initial content record, tank
 * groups and the shared container checks. Saving validates first, then inside a
 * GCDataAccessSession either updates the tank and aligns its initial content's creation date with
 * the first-use date, or inserts it and creates an initial content in the configured unit. A
 * reform date then triggers ungrouping at that date. Deletion removes the initial content before
 * the tank, and duplication runs the save path once per new code inside an outer session. Each
 * step merges its BusinessResult into br, and a session is completed only while br is still
 * successful.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class CuveService : ServiceBase, ICuveService
    {
        public List<Cuve> ChargerCuves(out BusinessResult br)
        {
            br = new BusinessResult();
            return CuveDAL.ChargerCuves(br);
        }

        public List<Cuve> ChargerCuvesAvecFiltre(CuveLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return CuveDAL.ChargerCuvesAvecFiltre(filtre, br);
        }

        public Cuve ChargerCuveParId(Guid cuveId, out BusinessResult br)
        {
            br = new BusinessResult();
            return CuveDAL.ChargerCuveParId(cuveId, br);
        }

        /// <summary>
        /// Validation runs before any session is opened, so a failed check returns before anything
        /// is written.
        /// </summary>
        public void SauverCuve(Cuve cuve, out BusinessResult br)
        {
            br = new BusinessResult();
            Controler(cuve, br);

            if (!br.IsSuccess)
                return;

            #region Transaction

            using (GCDataAccessSession dac = new GCDataAccessSession(br, typeof(CuveService)))
            {
                // ModifierCuve returning false while br is still successful is handled as a tank
                // not stored yet, and the else branch inserts it.
                if (CuveDAL.ModifierCuve(cuve, br))
                {
                    // OK
                    if (br.IsSuccess)
                    {
                        // Le contenu initial doit avoir la même date de première utilisation du contenant
                        // (utile pour le tri pour connaitre la première opération sur un cotenant).
                        ContenuService contenuService = new ContenuService();
                        BusinessResult brContenuInitial;
                        Contenu contenuInitial = contenuService.ChargerContenuInitial(cuve.Id, out brContenuInitial);
                        br.Merge(brContenuInitial);
                        
                        if (br.IsSuccess && contenuInitial != null)
                        {
                            // For example, if DtPremUti moves to a new date, DtCreation and
                            // DateModification of the initial content are both set to it and the
                            // content is saved again. An equal date writes nothing.
                            if (contenuInitial.DtCreation != cuve.DtPremUti)
                            {
                                contenuInitial.DtCreation = cuve.DtPremUti.Value;
                                contenuInitial.DateModification = cuve.DtPremUti.Value;

                                BusinessResult brModification;
                                contenuService.ModifierContenu(contenuInitial, true, out brModification);
                                br.Merge(brModification);
                            }
                        }
                    }
                }
                else
                {
                    // KO
                    if (br.IsSuccess)
                    {
                        CuveDAL.AjouterCuve(cuve, br);

                        // Returning here exits the using block without calling Complete.
                        if (!br.IsSuccess)
                            return;
                        
                        ParamUniteContenuService paramUniteContenuService = new ParamUniteContenuService();
                        BusinessResult brParamUnite;

                        ParamUniteContenu paramUnite = paramUniteContenuService.ChargerParamUniteContenu(out brParamUnite);
                        br.Merge(brParamUnite);

                        // If no unit parameters are found, the tank is inserted without an initial
                        // content and the save can still succeed.
                        if (br.IsSuccess && paramUnite != null)
                        {
                            ContenuService contenuService = new ContenuService();
                            BusinessResult brCont;
                            contenuService.AjouterContenu(ContenuRules.DonnerContenuInitial(cuve.Id, cuve.DtPremUti.Value, paramUnite.UniteId), out brCont);
                            br.Merge(brCont);
                        }
                    }
                }

                // S'il y a une date de réforme, on regarde si le contenant est dans un groupe réformé et on le dégroupe
                if (br.IsSuccess)
                {
                    // This runs after both the update and insert paths, so a tank saved with a
                    // reform date is taken out of any group it belongs to on that date.
                    if (cuve.DtReforme.HasValue)
                    {
                        GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
                        BusinessResult brAppartenanceGroupe;

                        bool contenantEnGroupe = groupeContenantsService.ContenantAppartientAUnGroupeEnDate(cuve.Id, cuve.DtReforme.Value, out GroupeContenants groupeRetour, out brAppartenanceGroupe);
                        br.Merge(brAppartenanceGroupe);

                        if (br.IsSuccess && contenantEnGroupe)
                        {
                            BusinessResult brDegroupement;

                            groupeContenantsService.DegrouperContenantEnDate(cuve.Id, cuve.DtReforme.Value, out brDegroupement);
                            br.Merge(brDegroupement);
                        }
                    }
                }

                if (br.IsSuccess)
                    dac.Complete();
            }

            #endregion
        }

        /// <summary>
        /// Loads the initial contents outside the transaction. If none exist, only the tank is
        /// deleted.
        /// </summary>
        public void SupprimerCuveParId(Guid cuveId, out BusinessResult br)
        {
            br = new BusinessResult();

            ContenuService contenuService = new ContenuService();
            BusinessResult brContenuInitial;
            Contenu contenuInitial = contenuService.ChargerContenuInitial(cuveId, out brContenuInitial);
            br.Merge(brContenuInitial);

            if (br.IsSuccess)
            {
                #region Transaction

                // Both deletions share this session, which is completed only when both have
                // succeeded.
                using (GCDataAccessSession dac = new GCDataAccessSession(br, typeof(CuveService)))
                {
                    // Suppression du contenu inital de la cuve avant suppression de la cuve (sinon intégrité réf declenchée + nécessité de changer le controle de suppression du contenu initial)
                    if (contenuInitial != null)
                    {
                        BusinessResult cont;
                        contenuService.SupprimerContenuParId(contenuInitial.Id, out cont);
                        br.Merge(cont);
                    }

                    // Suppression
                    if (br.IsSuccess)
                        CuveDAL.SupprimerCuve(cuveId, br);

                    if (br.IsSuccess)
                        dac.Complete();
                }

                #endregion
            }
        }

        /// <summary>
        /// The same Cuve instance is mutated on each pass, so the caller's object ends with the
        /// last code and a fresh Id. Each SauverCuve opens its own session inside this one. The
        /// first failure stops the loop and leaves this session uncompleted. An empty code list
        /// completes the session with nothing saved.
        /// </summary>
        public void DupliquerCuve(Cuve cuve, List<string> codesContenantsACreer, out BusinessResult br)
        {
            br = new BusinessResult();

            #region Transaction

            using (GCDataAccessSession dac = new GCDataAccessSession(br, typeof(CuveService)))
            {
                for (int i = 0; i < codesContenantsACreer.Count; i++)
                {
                    cuve.Code = codesContenantsACreer[i];
                    // Clearing DtReforme means copies never go through the ungrouping step,
                    // whatever the source tank's reform date is.
                    cuve.Id = Guid.NewGuid();
                    cuve.DtReforme = null;
                    BusinessResult brSauvegarde;
                    SauverCuve(cuve, out brSauvegarde);
                    br.Merge(brSauvegarde);

                    if (!br.IsSuccess)
                        break;
                }
                if (br.IsSuccess)
                    dac.Complete();
            }

            #endregion
        }

        /// <summary>
        /// Messages from successful checks collect in brTotal and reach br only at the end. This
        /// happens after the container check and, for a tank already stored, after the modification
        /// check against its stored state.
        /// </summary>
        private void Controler(Cuve cuveAControler, BusinessResult br)
        {
            BusinessResult brTotal = new BusinessResult();

            // Contrôle de la cohérence contenant (car la cuve a des propriétés du contenant et la cuve en hérite)
            ContenantService contService = new ContenantService();
            BusinessResult brControle;
            // The return value of Controler and brControle are merged separately: the return goes
            // straight into br and decides whether to stop, while brControle is kept for the end.
            br.Merge(contService.Controler(cuveAControler, out brControle));
            if (!br.IsSuccess)
                return;

            brTotal.Merge(brControle);

            Cuve cuveExistante = ChargerCuveParId(cuveAControler.Id, out brControle);
            br.Merge(brControle);

            if (!br.IsSuccess)
                return;

            // A null result is handled as a new tank, so only the general container check applies.
            if (cuveExistante != null)
            {
                br.Merge(contService.ControlerModifications(cuveAControler, cuveExistante, out brControle));
                if (!br.IsSuccess)
                    return;

                brTotal.Merge(brControle);
            }

            br.Merge(brTotal);
        }
    }
}
