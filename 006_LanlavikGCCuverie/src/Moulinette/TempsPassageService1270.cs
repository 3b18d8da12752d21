/*
 * Reads and writes contenu time passages through TempsPassageDAL1270, one value per TypeContenant
 * for a contenu at a date. It also serves as the data provider for TempsPassageRules1270. List
 * methods loop over single-row calls and stop at the first failed result, keeping rows already
 * written. MettreAjourTempsPassageVersBdd1270 hands this instance to the rules routine inside a
 * MonoDomainConnectionStringRuleContext. The remaining methods delegate to ContenuService1270,
 * InventaireService1270 and InterventionService1270, so the rules can load and save contenus
 * through this one object.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.CFGIP.Common;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class TempsPassageService1270 : ServiceBase, ITempsPassageService1270, ITempsPassageRulesDataProvider1270
    {
        #region ITempsPassageService1270

        /// <summary>
        /// The enum is stored as its data value from EnumHelper.GetDataValue, the same string form
        /// ModifierAjouterTempsPassage takes.
        /// </summary>
        public BusinessResult AjouterTempsPassage(Guid contenuId, DateTime dt, TypeContenantEnum1270 typeContenant, int tempsPassage)
        {
            return TempsPassageDAL1270.AjouterTempsPassage(
                contenuId,
                dt,
                EnumHelper.GetDataValue(typeContenant),
                tempsPassage);
        }

        public BusinessResult AjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage1270> listeTempsPassage)
        {
            Requires.NotNull(listeTempsPassage, "listeTempsPassage");
            BusinessResult br = new BusinessResult();
            foreach (TempsPassage1270 tempsPassage in listeTempsPassage)
            {
                br.Merge(AjouterTempsPassage(contenuId, dt, tempsPassage.TypeContenant, tempsPassage.NbreJours));
                if (!br.IsSuccess)
                    return br;
            }
            return br;
        }

        public BusinessResult<List<TempsPassage1270>> ChargerListeTempsPassageParContenuId(Guid contenuId, DateTime dt)
        {
            return TempsPassageDAL1270.ChargerTempsPassageParContenuId(contenuId, dt);
        }

        /// <summary>
        /// Fills each contenu's TempsPassages as read at its DateModification, or at DtCreation
        /// when unmodified, the same date rule ChargerContenu uses. The first failure stops the
        /// loop and leaves later contenus unfilled.
        /// </summary>
        public BusinessResult ChargerListeTempsPassagePourListeContenu(List<Contenu1270> listeContenu)
        {
            Requires.NotNull(listeContenu, "listeContenu");
            BusinessResult br = new BusinessResult();
            foreach (Contenu1270 contenu in listeContenu)
            {
                DateTime dtTempsPassage = contenu.DateModification.HasValue ? contenu.DateModification.Value : contenu.DtCreation;
                BusinessResult<List<TempsPassage1270>> brListeTempsPassage = ChargerListeTempsPassageParContenuId(contenu.Id, dtTempsPassage);
                br.Merge(brListeTempsPassage);
                if (!br.IsSuccess)
                    return br;
                contenu.TempsPassages.AddRange(brListeTempsPassage.Value);
            }
            return br;
        }

        /// <summary>
        /// Converts each TypeContenant to its data value before the per-row call. The list must not
        /// be null, and rows already sent stay written when a later one fails.
        /// </summary>
        public BusinessResult ModifierAjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage1270> listeTempsPassage)
        {
            Requires.NotNull(listeTempsPassage, "listeTempsPassage");
            BusinessResult br = new BusinessResult();
            foreach (TempsPassage1270 tempsPassage in listeTempsPassage)
            {
                br.Merge(ModifierAjouterTempsPassage(contenuId, dt, EnumHelper.GetDataValue(tempsPassage.TypeContenant), tempsPassage.NbreJours));
                if (!br.IsSuccess)
                    return br;
            }
            return br;
        }

        public BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime dt, string typeContenant, int tempsPassage)
        {
            return TempsPassageDAL1270.ModifierAjouterTempsPassage(
                contenuId,
                dt,
                typeContenant,
                tempsPassage);
        }

        public BusinessResult SupprimerTempsPassage(Guid contenuId)
        {
            return TempsPassageDAL1270.SupprimerTempsPassageParContenuId(contenuId);
        }

        public BusinessResult MettreAjourTempsPassageVersBdd1270()
        {
            // The context object lives only for the rules call and is disposed when that call
            // returns or throws.
            using (new MonoDomainConnectionStringRuleContext())
            {
                return TempsPassageRules1270.MettreAjourTempsPassageVersBdd1270(this);
            }
        }

        /// <summary>
        /// Saves through ContenuService1270 with the creation-date update flag set to true and
        /// returns that call's result.
        /// </summary>
        public BusinessResult ModifierContenu(Contenu1270 contenuAEnregistrer)
        {
            ContenuService1270 contenuService = new ContenuService1270();
            BusinessResult br;
            contenuService.ModifierContenu(contenuAEnregistrer, true, out br);
            return br;
        }

        /// <summary>
        /// Returns null instead of a result when contenuId is empty. Otherwise it loads the view
        /// without a group id, so InventaireService1270 takes its single-contenu path. The view is
        /// wrapped together with the errors reported in brContenu.
        /// </summary>
        public BusinessResult<ContenuListe1270> DonnerContenuListe(Guid contenuId, DateTime dt)
        {
            if (!contenuId.IsNullOrEmpty())
            {
                InventaireService1270 inventaireService1270 = new InventaireService1270();
                ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger = ContenuListeInfosAChargerEnum1270.TousLesChamps;
                ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger = ContenantListeInfosAChargerEnum1270.ChampsDeBase;
                BusinessResult brContenu;
                BusinessResult<ContenuListe1270> brContenuListe = new BusinessResult<ContenuListe1270>() { Value = inventaireService1270.ChargerContenuListe(contenuId, null, null, dt, contenuListeInfosACharger, contenantListeInfosACharger, out brContenu) };
                brContenuListe.Merge(brContenu);
                return brContenuListe;
            }
            return null;
        }

        /// <summary>
        /// Collects one view per id in input order. The first failed load ends the loop and returns
        /// the views gathered so far with the merged errors.
        /// </summary>
        public BusinessResult<List<ContenuListe1270>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt)
        {
            Requires.NotNull(contenuIds, "contenuIds");
            BusinessResult<List<ContenuListe1270>> brListeContenuListeSource = new BusinessResult<List<ContenuListe1270>>() { Value = new List<ContenuListe1270>() };
            foreach (Guid contenuId in contenuIds)
            {
                BusinessResult<ContenuListe1270> brContenuListeSource = DonnerContenuListe(contenuId, dt);
                brListeContenuListeSource.Merge(brContenuListeSource);
                if (!brContenuListeSource.IsSuccess)
                    return brListeContenuListeSource;
                brListeContenuListeSource.Value.Add(brContenuListeSource.Value);
            }
            return brListeContenuListeSource;
        }

        public BusinessResult<List<Intervention1270>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 interventionInfosACharger)
        {
            InterventionService1270 interventionService1270 = new InterventionService1270();
            return interventionService1270.ChargerInterventionsOrdonneesParDate(interventionInfosACharger);
        }

        #endregion ITempsPassageService1270
    }
}
