/*
 * Manages contenu records and the data attached to them: loading them with their time passages,
 * adding, modifying, copying a reference contenu's fields across a group, and deleting. Each
 * method creates its own BusinessResult and hands it to ContenuDAL1270 or to another service.
 * Later results are merged into it, and the method returns early as soon as IsSuccess is false.
 * Time passages are read and written through TempsPassageService1270, and stages are removed
 * through StadeContenuService1270. The group update and the delete run inside a transaction scope
 * that is completed only after every step has succeeded.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenuService1270 : ServiceBase, IContenuService1270
    {
        /// <summary>
        /// Loads the contenu as of dt, then appends its time passages, read at its last
        /// modification date or at its creation date when it was never modified. On a DAL failure
        /// or a missing contenu, the DAL value is returned as is. If loading the time passages
        /// fails, the contenu comes back without them and br carries the error.
        /// </summary>
        public Contenu1270 ChargerContenu(Guid contenuId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            Contenu1270 contenu = ContenuDAL1270.ChargerContenu(contenuId, dt, br);
            if (!br.IsSuccess || contenu == null)
                return contenu;

            TempsPassageService1270 tempsPassageService = new TempsPassageService1270();
            DateTime dtTempsPassage = contenu.DateModification.HasValue ? contenu.DateModification.Value : contenu.DtCreation;
            BusinessResult<List<TempsPassage1270>> brListeTempsPassage = tempsPassageService.ChargerListeTempsPassageParContenuId(contenuId, dtTempsPassage);
            br.Merge(brListeTempsPassage);
            if (!br.IsSuccess)
                return contenu;

            contenu.TempsPassages.AddRange(brListeTempsPassage.Value);
            return contenu;
        }

        public DateTime ChargerDateCreationContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL1270.ChargerDtCreationContenu(contenuId, br);
        }

        /// <summary>
        /// Loads every id through ChargerContenu at DateTime.MaxValue. Ids with no contenu are
        /// skipped, and the first failure ends the loop, returning the contenus loaded so far with
        /// the merged errors. Example: for ids A, B, C, where B has no contenu and C fails, the
        /// list holds only A.
        /// </summary>
        public BusinessResult<List<Contenu1270>> ChargerListeContenus(List<Guid> contenusId)
        {
            BusinessResult<List<Contenu1270>> brContenus = new BusinessResult<List<Contenu1270>>();
            brContenus.Value = new List<Contenu1270>();
            BusinessResult br = null;
            Contenu1270 contenuCharge = null;
            foreach (Guid sourceId in contenusId)
            {
                contenuCharge = ChargerContenu(sourceId, DateTime.MaxValue, out br);
                brContenus.Merge(br);
                if (!brContenus.IsSuccess)
                    return brContenus;
                if (contenuCharge != null)
                    brContenus.Value.Add(contenuCharge);
            }
            return brContenus;
        }

        public Contenu1270 ChargerContenuInitial(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL1270.ChargerContenuInitial(contenantId, br);
        }

        /// <summary>
        /// Writes in up to three steps, each only if the previous one succeeded: the contenu row,
        /// then its time passages stamped with DtCreation, then the ModeleBarriqueId link when that
        /// id is set.
        /// </summary>
        public void AjouterContenu(Contenu1270 contenu, out BusinessResult br)
        {
            br = new BusinessResult();
            ContenuDAL1270.AjouterContenu(contenu, br);
            if (!br.IsSuccess)
                return;

            TempsPassageService1270 tempsPassageService = new TempsPassageService1270();
            br.Merge(tempsPassageService.AjouterListeTempsPassageParContenu(contenu.Id, contenu.DtCreation, contenu.TempsPassages));
            if (!br.IsSuccess)
                return;

            if (contenu.ModeleBarriqueId != null)
                br.Merge(MettreAJourModeleBarriquePourContenu(contenu.Id, contenu.ModeleBarriqueId.Value));
        }

        /// <summary>
        /// Time passages are saved at DateModification, so the contenu must carry one. Reading
        /// Value on an empty nullable throws InvalidOperationException. The flag is passed
        /// unchanged to the DAL.
        /// </summary>
        public void ModifierContenu(Contenu1270 contenu, bool dateCreationDuContenuAMettreAjour, out BusinessResult br)
        {
            br = new BusinessResult();
            ContenuDAL1270.ModifierContenu(contenu, dateCreationDuContenuAMettreAjour, br);
            if (!br.IsSuccess)
                return;

            TempsPassageService1270 tempsPassageService = new TempsPassageService1270();
            br.Merge(tempsPassageService.ModifierAjouterListeTempsPassageParContenu(contenu.Id, contenu.DateModification.Value, contenu.TempsPassages));
        }

        internal BusinessResult MettreAJourModeleBarriquePourContenu(Guid contenuId, Guid modeleBarriqueId)
        {
            return ContenuDAL1270.MettreAJourModeleBarriquePourContenu(contenuId, modeleBarriqueId);
        }

        /// <summary>
        /// Copies MillesimeId, Prix, ProduitId, StadeId and the five ZoneLibre ids of
        /// contenuReference onto each listed contenu. Each contenu is loaded as of the reference's
        /// DateModification, or its DtCreation when it has none.
        /// </summary>
        public BusinessResult MettreAJourContenusDuGroupe(List<Guid> listeContenusId, Contenu1270 contenuReference)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult brUtils = new BusinessResult();
            Contenu1270 contenu = null;
            // All listed contenus are updated in one transaction. Any early return leaves the
            // scope uncompleted, so disposing it rolls back the updates already made for earlier
            // ids.
            using (TransactionScope scope = TransactionScopeHelper.GetNewTransactionScope())
            {
                foreach (Guid contenuId in listeContenusId)
                {
                    contenu = ContenuDAL1270.ChargerContenu(contenuId, contenuReference.DateModification.HasValue ? contenuReference.DateModification.Value : contenuReference.DtCreation, brUtils);
                    br.Merge(brUtils);
                    if (!br.IsSuccess || contenu == null)
                        return br;

                    // The quantity comes from IContenuRules1270. A skipped contenu is left
                    // untouched and the loop goes on with the next id.
                    if (IContenuRules1270.CalculerQuantiteCourante(contenu) == 0)
                    {
                        //Pas de mise à jour si le contenant est vide
                        continue;
                    }
                    contenu.MillesimeId = contenuReference.MillesimeId;
                    contenu.Prix = contenuReference.Prix;
                    contenu.ProduitId = contenuReference.ProduitId;
                    contenu.StadeId = contenuReference.StadeId;
                    contenu.ZoneLibre1Id = contenuReference.ZoneLibre1Id;
                    contenu.ZoneLibre2Id = contenuReference.ZoneLibre2Id;
                    contenu.ZoneLibre3Id = contenuReference.ZoneLibre3Id;
                    contenu.ZoneLibre4Id = contenuReference.ZoneLibre4Id;
                    contenu.ZoneLibre5Id = contenuReference.ZoneLibre5Id;
                    ContenuDAL1270.ModifierContenu(contenu, false, brUtils);
                    if (!br.IsSuccess)
                        return br;

                    TempsPassageService1270 tempsPassageService = new TempsPassageService1270();
                    // Time passages are written at the contenu's own DtCreation, not at the
                    // reference date used to load it.
                    br.Merge(tempsPassageService.ModifierAjouterListeTempsPassageParContenu(contenu.Id, contenu.DtCreation, contenu.TempsPassages));
                    br.Merge(brUtils);
                    if (!br.IsSuccess)
                        return br;
                }
                if (br.IsSuccess)
                    scope.Complete();
            }
            return br;
        }

        /// <summary>
        /// Deletes the contenu's stages, then its time passages, then the contenu itself, in one
        /// transaction. Any failure returns before Complete, so deletions already made are rolled
        /// back when the scope is disposed.
        /// </summary>
        public void SupprimerContenuParId(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            using (TransactionScope scope = TransactionScopeHelper.GetNewTransactionScope())
            {
                // The stage service deletes by a list of contenu ids, so the single id is wrapped
                // in a one-element list.
                List<Guid> listeIds = new List<Guid>();
                listeIds.Add(contenuId);
                StadeContenuService1270 stadeContenuService = new StadeContenuService1270();
                br.Merge(stadeContenuService.SupprimerStadesContenusParContenusIds(listeIds));
                if (!br.IsSuccess)
                    return;
                TempsPassageService1270 tempsPassageService = new TempsPassageService1270();
                br.Merge(tempsPassageService.SupprimerTempsPassage(contenuId));
                if (!br.IsSuccess)
                    return;
                ContenuDAL1270.SupprimerContenuParId(contenuId, br);
                if (!br.IsSuccess)
                    return;
                scope.Complete();
            }
        }

        /// <summary>
        /// Both deletions act on the contenu's descriptions relative to dt, one before it and one
        /// after it. They return the DAL result without further checks.
        /// </summary>
        public BusinessResult SupprimerContenusDescriptionsAnterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            return ContenuDAL1270.SupprimerContenusDescriptionsAnterieuresADateParContenuId(contenuId, dt);
        }

        public BusinessResult SupprimerContenusDescriptionsUlterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            return ContenuDAL1270.SupprimerContenusDescriptionsUlterieuresADateParContenuId(contenuId, dt);
        }

        public BusinessResult<bool> ExisterContenuPourProduitId(Guid produitId)
        {
            return ContenuDAL1270.ExisterContenuPourProduitId(produitId);
        }

        /// <summary>
        /// These internal helpers each give the DAL a fresh BusinessResult through br and return
        /// the DAL value unchanged. Callers check br before relying on that value.
        /// </summary>
        internal DateTime? DonnerDateCreationDescendancePourUnContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            DateTime? dtCreationDescendance = null;
            dtCreationDescendance = ContenuDAL1270.DonnerDateCreationDescendancePourUnContenu(contenuId, br);
            return dtCreationDescendance;
        }

        internal decimal DonnerQuantiteContenuMaximumPourUnContenant(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL1270.DonnerQuantiteContenuMaximumPourUnContenant(contenantId, br);
        }

        internal DateTime DonnerDatePremierRemplissagePourUnContenant(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL1270.DonnerDatePremierRemplissagePourUnContenant(contenantId, br);
        }

        internal bool IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL1270.IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(contenantId, br);
        }
    }
}
