/*
 * Exposes load, save and delete operations on harvest lots (LotVendange), mostly as thin wrappers
 * that create a fresh BusinessResult and let LotVendangeDAL record errors in it. The two write
 * paths that touch several tables each run in one GCDataAccessSession. Saving adds a Contenu
 * before the lot when the lot is new, and bulk deletion removes analyses, the lot and its Contenu
 * in that order. In both, a failure returns before session.Complete, so the session is disposed
 * uncompleted.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.Guard;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe de service contenant des méthodes permettant de charger des lots de vendanges.
    /// </summary>    
    public class LotVendangeService : ServiceBase, ILotVendangeService
    {
        /// <summary>
        /// As in the other loaders here, br is created anew on each call and filled only by the
        /// DAL.
        /// </summary>
        public List<LotVendange> ChargerLotsVendanges(out BusinessResult br)
        {
            br = new BusinessResult();
            List<LotVendange> listeLotsVendanges = LotVendangeDAL.ChargerLotsVendanges(br);
            return listeLotsVendanges;
        }
        public LotVendange ChargerLotVendangeParId(Guid lotVendangeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ChargerLotVendangeParId(lotVendangeId, br);
        }
        public List<LotVendange> ChargerLotsVendangesAvecFiltre(LotVendangeLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ChargerLotsVendangesAvecFiltre(filtre, br);
        }
        /// <summary>
        /// A null bound is not copied, so that bound keeps the new filter's default before the same
        /// filtered query as ChargerLotsVendangesAvecFiltre runs.
        /// </summary>
        public List<LotVendange> ChargerLotsVendangesEntreDeuxDates(DateTime? dtDebut, DateTime? dtFin, out BusinessResult br)
        {
            br = new BusinessResult();
            LotVendangeLookupFilter filtre = new LotVendangeLookupFilter();
            if (dtDebut.HasValue)
            {
                filtre.DtDebut = dtDebut;
            }
            if (dtFin.HasValue)
            {
                filtre.DtFin = dtFin;
            }
            List<LotVendange> listeLotsVendanges = LotVendangeDAL.ChargerLotsVendangesAvecFiltre(filtre, br);
            return listeLotsVendanges;
        }
        public void SupprimerLotVendangeParId(Guid lotVendangeId, out BusinessResult br)
        {
            br = new BusinessResult();
            LotVendangeDAL.SupprimerLotVendangeParId(lotVendangeId, br);
        }
        public BusinessResult SupprimerLotsVendangeParIds(IEnumerable<Guid> lotsVendangeIds)
        {
            // A null list throws before any session opens, and an empty list completes the session
            // with nothing deleted.
            Requires.NotNull(lotsVendangeIds, "lotsVendangeIds");
            BusinessResult br = new BusinessResult();
            AnalyseService serviceAnalyse = new AnalyseService();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotVendangeService)))
            {
                // Each lot goes through four steps in a fixed order, and each step's result is
                // merged into br and checked, so the first failure stops the whole batch.
                foreach (Guid lotVendangeId in lotsVendangeIds)
                {
                    // Analyses tied to the lot are removed first, before the lot row itself.
                    BusinessResult brSuppression = serviceAnalyse.SupprimerAnalysesParLotVendangeId(lotVendangeId);
                    br.Merge(brSuppression);
                    if (!br.IsSuccess) { return br; }
                    // The lot is read before it is deleted because its ContenuId is needed
                    // afterwards to remove the matching Contenu.
                    LotVendange lotVendange = LotVendangeDAL.ChargerLotVendangeParId(lotVendangeId, brSuppression);
                    br.Merge(brSuppression);
                    if (!br.IsSuccess) { return br; }
                    LotVendangeDAL.SupprimerLotVendangeParId(lotVendangeId, brSuppression);
                    br.Merge(brSuppression);
                    if (!br.IsSuccess) { return br; }
                    // A new ContenuService is created for each lot.
                    ContenuService serviceContenu = new ContenuService();
                    serviceContenu.SupprimerContenuParId(lotVendange.ContenuId, out brSuppression);
                    br.Merge(brSuppression);
                    if (!br.IsSuccess) { return br; }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }
        /// <summary>
        /// Saves by trying an update first and an insert second. numero returns the lot's number,
        /// taken from the insert or from lotVendange.Nr on update, and stays 0 if a step fails
        /// first.
        /// </summary>
        public void SauverLotVendange(LotVendange lotVendange, out int numero, out BusinessResult br)
        {
            Requires.NotNull(lotVendange, "lotVendange");
            br = new BusinessResult();
            numero = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotVendangeService)))
            {
                // The session constructor can already have written an error into br, so nothing is
                // attempted in that case.
                if (!br.IsSuccess) { return; }
                bool lotModifie = LotVendangeDAL.ModifierLotVendange(lotVendange, br);
                if (!br.IsSuccess) { return; }
                // No updated row means the lot is new: its Contenu is added before the lot itself,
                // both inside the same session.
                if (!lotModifie)
                {
                    // ce point de contrôle permet à l'utilisateur de saisir un lot de vendanges avec un libellé lot de vendange existant
                    Contenu contenu = new Contenu();
                    ContenuRules.InitialiserContenuLotVendange(contenu, lotVendange.Dt, null, lotVendange.UniteId);
                    // The Contenu takes the lot's ContenuId, so lot and content share the id set
                    // on lotVendange, and its initial quantity is the lot quantity.
                    contenu.Id = lotVendange.ContenuId;
                    contenu.QuantiteInitiale = lotVendange.Quantite;
                    ContenuService serviceContenu = new ContenuService();
                    BusinessResult brContenu;
                    serviceContenu.AjouterContenu(contenu,out brContenu);
                    br.Merge(brContenu);

                    if (!br.IsSuccess) { return; }
                    LotVendangeDAL.AjouterLotVendange(lotVendange, out numero, br);
                    if (!br.IsSuccess) { return; }
                }
                else
                {
                    numero = lotVendange.Nr;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public List<LotVendange> ChargerLotsVendangesParEncepagementIdPourUnePeriode(Guid encepagementId, DateTime? dtDebut, DateTime? dtFin, out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ChargerLotsVendangesParEncepagementIdPourUnePeriode(encepagementId, dtDebut, dtFin, br);
        }

        /// <summary>
        /// The filling id is passed to the DAL's by-movement lookup as the movement id.
        /// </summary>
        public List<LotVendange> ChargerLotsVendangesParRemplissageId(Guid remplissageId, out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ChargerLotsVendangesParMouvementId(remplissageId, br); 

        }

        /// <summary>
        /// Returns the last entered lot straight from the DAL, and the next method returns that
        /// lot's number as a string the same way.
        /// </summary>
        public LotVendange ObtenirDerniertLotSasie(out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ObtenirDernierLotSaisie(br);
        }

        public string ObtenirNrDerniertLotSasie(out BusinessResult br)
        {
            br = new BusinessResult();
            return LotVendangeDAL.ObtenirNrDernierLotSaisie(br);
        }
        
    }
}
