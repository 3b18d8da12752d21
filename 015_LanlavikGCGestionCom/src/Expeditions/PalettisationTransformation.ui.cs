/*
 * Converts palletisation data between stored entities (Palettisation, PalettisationDetail), their
 * screen rows (PalettisationUI, PalettisationDetailUI) and packing rows (ColisageUI), and keeps
 * the list of packings not yet on a pallet. A packing can span several rows sharing one
 * ColisageId, and only its first row (EstPremiereLignePalet or EstPremiereLigneColisage) carries
 * the stored detail, counts, packaging and lot. Going to entities, the other rows are dropped;
 * going back to UI, they are regenerated from the packing list. InitialiserColisNonPal subtracts
 * what existing pallets already hold, loads documents and clients in batches to decide SSCC pallet
 * identities, builds standard pallets for packings whose document line is a pallet component, and
 * returns the packings left over. MajColisNonPal moves one pallet's packings back into that
 * leftover list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.WindowsPrototype;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Clients;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.UI.Exceptions;
using Lanlavik.GC.Common.UI.Lookups;
using Lanlavik.GC.Common.UI.Services;


using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Fournisseurs;
using Lanlavik.GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe utilitaire static pour convertir les objets UI de palettisation. 
    /// </summary>
    public static class PalettisationTransformation
    {
        /// <summary>
        /// Remplir la liste des palettisations et la liste des palettisations details à partir des objets UI autoporteur.
        /// </summary>
        /// <param name="listePaletUI"></param>
        /// <param name="listePalet"></param>
        /// <param name="listePaletDetail"></param>
        public static  void PalettisationUIVersPalettisation(List<PalettisationUI> listePaletUI, List<Palettisation> listePalet, List<PalettisationDetail> listePaletDetail)
        {
            // Null entries in listePaletUI are skipped; every other entry gets a fresh entity and
            // detail list, so listePalet keeps the input order. The two output lists are appended
            // to, not cleared.
            foreach (PalettisationUI paletUI in listePaletUI)
            {
                if (paletUI != null)
                {
                    Palettisation palet = new Palettisation();
                    List<PalettisationDetail> listePalDetail  = new List<PalettisationDetail>();
                    // Argument types select the private overload below, which fills palet and the
                    // local detail list.
                    PalettisationUIVersPalettisation(paletUI, palet, listePalDetail);
                    listePalet.Add(palet);
                    // Details of all pallets end up in one flat list; each stays tied to its
                    // pallet only through the PalettisationId copied from its UI row, not through
                    // a Palettisation reference.
                    listePaletDetail.AddRange(listePalDetail);
                }
            }
        }

        /// <summary>
        /// Remplir une palettisation et pour chaque ligneColisage, créer une palettisationDetail associée à la palettisation.
        /// </summary>
        /// <param name="paletUI"></param>
        /// <param name="palet"></param>
        /// <param name="listePaletDetail"></param>
        private static void PalettisationUIVersPalettisation(PalettisationUI paletUI, Palettisation palet, List<PalettisationDetail> listePaletDetail)
        {
            // Scalar fields are copied one to one; the detail rows are filtered below.
            if (paletUI != null)
            {
                palet.Id = paletUI.Id;
                palet.NrDebut = paletUI.NrDebut;
                palet.NrFin = paletUI.NrFin;
                palet.PaletteId = paletUI.PaletteId;
                palet.CapaciteTheorique = paletUI.CapaciteTheorique;
                palet.NbPalettes = paletUI.NbPalettes;
                palet.Tare = paletUI.Tare;
                palet.Commentaire = paletUI.Commentaire;
                foreach (PalettisationDetailUI paletDetailUI in paletUI.Details)
                {
                    // Only a packing's first row becomes a stored detail. The other rows of the
                    // same packing are not kept here; PalettisationVersPalettisationUI rebuilds
                    // them from the matching ColisageUI rows.
                    if (paletDetailUI.EstPremiereLignePalet)
                    {
                        PalettisationDetail paletDetail = new PalettisationDetail();
                        paletDetail.Id = paletDetailUI.Id;
                        paletDetail.NbColis = paletDetailUI.NbColis;
                        // The link to the pallet comes from the UI row's own PalettisationId, not
                        // from palet.Id, so the row must already carry its pallet's Id.
                        paletDetail.PalettisationId = paletDetailUI.PalettisationId;
                        paletDetail.ColisageId = paletDetailUI.ColisageId;
                        listePaletDetail.Add(paletDetail);
                    }
                }
                // Pallet identities are appended to whatever the new entity's collection already
                // holds.
                palet.PalettesIdentites.AddRange(paletUI.PalettesIdentites);
            }
        }


        /// <summary>
        /// Remplir liste des palettisations detail à partir de la liste des palettisations UI .
        /// </summary>
        /// <param name="listePaletUI"></param>
        /// <returns></returns>
        public static List<PalettisationDetail> PalettisationUIVersPalettisation(List<PalettisationUI> listePaletUI)
        {
            // This overload returns details only; each detail reaches its pallet through the
            // Palettisation reference set below. A pallet with no first-row detail therefore does
            // not appear anywhere in the result.
            List<PalettisationDetail> listePaletDetail = new List<PalettisationDetail>();

            foreach (PalettisationUI paletUI in listePaletUI)
            {
                if (paletUI != null)
                {
                    Palettisation palet = new Palettisation();

                    palet.Id = paletUI.Id;
                    palet.NrDebut = paletUI.NrDebut;
                    palet.NrFin = paletUI.NrFin;
                    palet.PaletteId = paletUI.PaletteId;
                    palet.CapaciteTheorique = paletUI.CapaciteTheorique;
                    palet.NbPalettes = paletUI.NbPalettes;
                    palet.Tare = paletUI.Tare;
                    palet.Commentaire = paletUI.Commentaire;

                    foreach (PalettisationDetailUI paletDetailUI in paletUI.Details)
                    {
                        if (paletDetailUI.EstPremiereLignePalet)
                        {
                            PalettisationDetail paletDetail = new PalettisationDetail();
                            paletDetail.Id = paletDetailUI.Id;
                            paletDetail.NbColis = paletDetailUI.NbColis;
                            paletDetail.PalettisationId = paletDetailUI.PalettisationId;
                            paletDetail.ColisageId = paletDetailUI.ColisageId;

                            // Unlike the void overload, each detail points to its in-memory
                            // pallet. PalettisationVersPalettisationUI(listePaletDetail, ...)
                            // later recovers the pallet list from this reference.
                            paletDetail.Palettisation = palet;

                            listePaletDetail.Add(paletDetail);
                        }
                    }
                    palet.PalettesIdentites.AddRange(paletUI.PalettesIdentites);

                }
            }
            return listePaletDetail;
        }


        /// <summary>
        /// A partir de la liste des palettisations details et de la liste des colisages transformer en liste de palettisation IU.
        /// </summary>
        /// <param name="listePaletDetail"></param>
        /// <param name="listeColUI"></param>
        /// <param name="listePaletStdId"></param>
        /// <returns></returns>
        public static List<PalettisationUI> PalettisationVersPalettisationUI(List<PalettisationDetail> listePaletDetail, List<ColisageUI> listeColUI, List<Guid> listePaletStdId)
        {
            // Recovers the distinct pallets from the details' Palettisation references, in
            // first-seen order. Example: details with PalettisationId A, A, B give [A, B], and the
            // second A detail adds nothing.
            List<Palettisation> listePalet = new List<Palettisation>();
            foreach (PalettisationDetail paletDetail in listePaletDetail)
            {
                if (!listePalet.Exists(p => GuidHelper.IsEqual(p.Id, paletDetail.PalettisationId)))
                {
                    listePalet.Add(paletDetail.Palettisation);
                }
            }
            // The same detail list is passed on, so the second overload can regroup the details
            // per pallet.
            return PalettisationVersPalettisationUI(listePalet, listePaletDetail, listeColUI, listePaletStdId);
        }
        /// <summary>
        /// A partir de la liste des palettisations, la liste des palettisations detail et la liste des colisages transformer en liste de palettisation UI.
        /// </summary>
        /// <param name="listePalet"></param>
        /// <param name="listePaletDetail"></param>
        /// <param name="listeColUI"></param>
        /// <param name="listePaletStdId"></param>
        /// <returns></returns>
        public static List<PalettisationUI> PalettisationVersPalettisationUI(List<Palettisation> listePalet, List<PalettisationDetail> listePaletDetail, List<ColisageUI> listeColUI, List<Guid> listePaletStdId)
        {
            List<PalettisationUI> listePaletUI = new List<PalettisationUI>();

            foreach (Palettisation palet in listePalet)
            {
                if (palet != null)
                {
                    // Each pallet scans the whole detail list for its own details, matching on
                    // PalettisationId.
                    List<PalettisationDetail> listePaletDetailAFiltrer = listePaletDetail.FindAll(p => GuidHelper.IsEqual(p.PalettisationId, palet.Id));

                    PalettisationUI paletUI = new PalettisationUI();
                    paletUI.Id = palet.Id;
                    paletUI.NrDebut = palet.NrDebut;
                    paletUI.NrFin = palet.NrFin;
                    paletUI.PaletteId = palet.PaletteId;
                    paletUI.CapaciteTheorique = palet.CapaciteTheorique;
                    paletUI.NbPalettes = palet.NbPalettes;
                    paletUI.Tare = palet.Tare;
                    paletUI.Commentaire = palet.Commentaire;

                    foreach (PalettisationDetail paletDetail in listePaletDetailAFiltrer)
                    {
                        // One stored detail expands into every packing row that shares its
                        // ColisageId: the first row plus any secondary rows.
                        List<ColisageUI> listeColUIfiltree = listeColUI.FindAll(c => GuidHelper.IsEqual(c.ColisageId, paletDetail.ColisageId));

                        // A detail whose ColisageId has no row in listeColUI produces no UI row
                        // and disappears from the rebuilt pallet.
                        if (listeColUIfiltree != null && listeColUIfiltree.Count > 0)
                        {
                            foreach (ColisageUI colUI in listeColUIfiltree)
                            {
                                PalettisationDetailUI paletDetailUI = new PalettisationDetailUI();

                                paletDetailUI.ColisageId = paletDetail.ColisageId;
                                // A missing product becomes Guid.Empty.
                                paletDetailUI.ProduitId = colUI.ProduitId.HasValue ? colUI.ProduitId.Value : Guid.Empty;
                                paletDetailUI.QtParColis = colUI.QtParColis;
                                // The first-row flag is taken from the packing row, so the UI rows
                                // follow the packing's own row order and flags.
                                paletDetailUI.EstPremiereLignePalet = colUI.EstPremiereLigneColisage;
                                // Weights move between the packing's numeric type and decimal here
                                // and back in PalettisationDetailUIVersColisageUI.
                                paletDetailUI.PoidsBrut = Convert.ToDecimal(colUI.PoidsBrut);
                                paletDetailUI.TareEmballageColisage = colUI.TareEmballage;
                                paletDetailUI.PoidsNet = Convert.ToDecimal(colUI.PoidsNet);
                                paletDetailUI.QuantiteEq75 = colUI.QuantiteEq75;
                                paletDetailUI.DocumentId = colUI.DocumentId;
                                // A secondary row gets a new random Id on every rebuild, so its Id
                                // does not persist between conversions. Its PalettisationId and
                                // NbColis keep their defaults.
                                if (!colUI.EstPremiereLigneColisage)
                                {
                                    paletDetailUI.Id = Guid.NewGuid();
                                }
                                else
                                {
                                    // Only the first row carries the stored detail Id, its
                                    // per-pallet count, its pallet link, the packing's total
                                    // count, packaging and lot.
                                    paletDetailUI.Id = paletDetail.Id;
                                    paletDetailUI.NbColis = paletDetail.NbColis;
                                    paletDetailUI.PalettisationId = paletDetail.PalettisationId;
                                    paletDetailUI.NbColisTotal = colUI.NbColis;
                                    paletDetailUI.EmballageId = colUI.EmballageId;
                                    // A missing lot becomes Guid.Empty.
                                    paletDetailUI.LotId = colUI.LotId.HasValue ? colUI.LotId.Value : Guid.Empty;
                                }
                                paletUI.Details.Add(paletDetailUI);
                            }
                        }
                    }

                    // Identities are copied only when the entity has some.
                    if (palet.PalettesIdentites.Count > 0)
                    {
                        paletUI.PalettesIdentites.AddRange(palet.PalettesIdentites);
                    }
                    // A pallet counts as standard when its PaletteId appears in listePaletStdId.
                    if (listePaletStdId.Exists(p => GuidHelper.IsEqual(p, palet.PaletteId)))
                    {
                        paletUI.EstPaletteStd = true;
                    }
                    else
                    {
                        paletUI.EstPaletteStd = false;
                    }
                    listePaletUI.Add(paletUI);
                }
            }
            return listePaletUI;
        }


        /// <summary>
        /// Transforme une liste de PalettisationDetailUI en une liste de ColisageUI.
        /// </summary>
        /// <param name="palettisationDetailsUI"></param>
        /// <returns></returns>
        public static List<ColisageUI> PalettisationDetailUIVersColisageUI(List<PalettisationDetailUI> palettisationDetailsUI)
        {
            // A null input entry yields a null output entry through the helper, so positions in
            // the two lists stay aligned.
            List<ColisageUI> colisagesUI = new List<ColisageUI>();

            foreach (PalettisationDetailUI palettisationDetailUI in palettisationDetailsUI)
            {
                ColisageUI colisageUI = PalettisationDetailUIVersColisageUI(palettisationDetailUI);
                colisagesUI.Add(colisageUI);
            }
            return colisagesUI;
        }

        /// <summary>
        /// Transforme un PalettisationDetailUI en ColisageUI.
        /// </summary>
        /// <param name="palettisationDetailUI"></param>
        /// <returns></returns>
        private static ColisageUI PalettisationDetailUIVersColisageUI(PalettisationDetailUI palettisationDetailUI)
        {
            // Null input returns null.
            ColisageUI colisageUI = null;

            if (palettisationDetailUI != null)
            {
                colisageUI = new ColisageUI();

                // Only the first row transfers Id, packaging, remaining count, total count and
                // lot. Secondary rows leave these fields at their defaults. NbColisTotal maps back
                // to the packing's NbColis.
                if (palettisationDetailUI.EstPremiereLignePalet)
                {
                    // The packing's Id is set from ColisageId, the same value assigned to
                    // ColisageId below.
                    colisageUI.Id = palettisationDetailUI.ColisageId;
                    colisageUI.EmballageId = palettisationDetailUI.EmballageId;
                    colisageUI.NbColisRestants = palettisationDetailUI.NbColisRestants;
                    colisageUI.NbColis = palettisationDetailUI.NbColisTotal;
                    colisageUI.LotId = palettisationDetailUI.LotId;
                }
                colisageUI.DocumentId = palettisationDetailUI.DocumentId;
                colisageUI.PoidsBrut = Convert.ToDouble(palettisationDetailUI.PoidsBrut);
                colisageUI.TareEmballage = palettisationDetailUI.TareEmballageColisage;
                colisageUI.PoidsNet = Convert.ToDouble(palettisationDetailUI.PoidsNet);
                colisageUI.ColisageId = palettisationDetailUI.ColisageId;
                colisageUI.ProduitId = palettisationDetailUI.ProduitId;
                colisageUI.QuantiteEq75 = palettisationDetailUI.QuantiteEq75;
                colisageUI.QtParColis = palettisationDetailUI.QtParColis;
                // The first-row flag maps straight back, which keeps the first/secondary row
                // structure across round trips.
                colisageUI.EstPremiereLigneColisage = palettisationDetailUI.EstPremiereLignePalet;
            }
            return colisageUI;
        }



        /// <summary>
        /// Transforme une liste de ColisageUI en une liste de PalettisationDetailUI.
        /// </summary>
        /// <param name="colisagesUI"></param>
        /// <returns></returns>
        public static List<PalettisationDetailUI> ColisageUIVersPalettisationDetailUI(List<ColisageUI> colisagesUI)
        {
            // As in the reverse list method, a null entry gives a null entry at the same position.
            List<PalettisationDetailUI> palettisationDetailsUI = new List<PalettisationDetailUI>();

            foreach (ColisageUI colisageUI in colisagesUI)
            {
                PalettisationDetailUI palettisationDetailUI = ColisageUIVersPalettisationDetailUI(colisageUI);
                palettisationDetailsUI.Add(palettisationDetailUI);
            }
            return palettisationDetailsUI;
        }



        /// <summary>
        /// Transforme un ColisageUI en PalettisationDetailUI.
        /// </summary>
        /// <param name="colisageUI"></param>
        /// <returns></returns>
        public static PalettisationDetailUI ColisageUIVersPalettisationDetailUI(ColisageUI colisageUI)
        {
            // Null input returns null.
            PalettisationDetailUI palettisationDetailUI = null;

            if (colisageUI != null)
            {
                palettisationDetailUI = new PalettisationDetailUI();

                // A first row gets a new detail Id on each call. NbColis and PalettisationId are
                // not set here; callers such as InitialiserColisNonPal fill them once the target
                // pallet is known.
                if (colisageUI.EstPremiereLigneColisage)
                {
                    palettisationDetailUI.Id = Guid.NewGuid();
                    palettisationDetailUI.EmballageId = colisageUI.EmballageId;
                    palettisationDetailUI.NbColisRestants = colisageUI.NbColisRestants;
                    palettisationDetailUI.NbColisTotal = colisageUI.NbColis;
                    // A missing lot becomes Guid.Empty.
                    palettisationDetailUI.LotId = colisageUI.LotId.HasValue ? colisageUI.LotId.Value : Guid.Empty;
                }
                palettisationDetailUI.DocumentId = colisageUI.DocumentId;
                palettisationDetailUI.PoidsBrut = Convert.ToDecimal(colisageUI.PoidsBrut);
                palettisationDetailUI.TareEmballageColisage = colisageUI.TareEmballage;
                palettisationDetailUI.PoidsNet = Convert.ToDecimal(colisageUI.PoidsNet);
                palettisationDetailUI.QuantiteEq75 = colisageUI.QuantiteEq75;
                palettisationDetailUI.ColisageId = colisageUI.ColisageId;
                // A missing product becomes Guid.Empty.
                palettisationDetailUI.ProduitId = colisageUI.ProduitId.HasValue ? colisageUI.ProduitId.Value : Guid.Empty;
                palettisationDetailUI.QtParColis = colisageUI.QtParColis;
                palettisationDetailUI.EstPremiereLignePalet = colisageUI.EstPremiereLigneColisage;
            }
            return palettisationDetailUI;
        }

        /// <summary>
        /// Mettre à jour et supprimer les colisages pal et les ajouter au listeColisNonPal.
        /// </summary>
        /// <param name="palet"></param>
        /// <param name="listeColisNonPal"></param>
        public static void MajColisNonPal(PalettisationUI palet, List<ColisageUI> listeColisNonPal)
        {
            // Walks the pallet's rows by index. The index advances only when no rows are removed,
            // because RemoveRange shifts the following rows down into the current position.
            List<PalettisationDetailUI> listeElPal;
            ColisageUI elCol;

            int indElement = 0;
            // Count is read on every pass because rows can be removed. With no rows, Count - 1 is
            // -1 and the loop does not run.
            while (indElement <= palet.Details.Count - 1)
            {
                // Only first rows drive the work; the secondary rows are handled together with
                // their first row.
                if (palet.Details[indElement].EstPremiereLignePalet)
                {
                    // listeElPal holds every row of this packing, and elCol is the packing's first
                    // row if it is already in the leftover list.
                    listeElPal = palet.Details.FindAll(p => GuidHelper.IsEqual(p.ColisageId, palet.Details[indElement].ColisageId));
                    elCol = listeColisNonPal.Find(c => GuidHelper.IsEqual(c.ColisageId, palet.Details[indElement].ColisageId) && c.EstPremiereLigneColisage);
                    if (elCol == null)
                    {
                        // The packing is not yet in the leftover list: when some of it remains
                        // unpalletised, all its rows are converted back to packings and added.
                        // When nothing remains, nothing is added.
                        if (palet.Details[indElement].NbColisRestants != 0)
                        {
                            foreach (PalettisationDetailUI elPal in listeElPal)
                            {
                                ColisageUI col = PalettisationDetailUIVersColisageUI(elPal);
                                listeColisNonPal.Add(col);
                            }
                        }
                    }
                    else
                    {
                        // The packing is already listed: its remaining count is refreshed, or the
                        // packing leaves the list, every row of it, once nothing remains.
                        if (palet.Details[indElement].NbColisRestants != 0)
                        {
                            elCol.NbColisRestants = palet.Details[indElement].NbColisRestants;
                        }
                        else
                        {
                            listeColisNonPal.RemoveAll(c => GuidHelper.IsEqual(c.ColisageId, palet.Details[indElement].ColisageId));
                        }
                    }


                    // A packing with zero colis on this pallet is dropped from the pallet. This
                    // assumes its rows sit next to each other starting at its first row.
                    // RemoveRange throws ArgumentException if fewer rows follow. Example: rows [A
                    // first with NbColis 0, A second, B first]; at index 0 two rows go, B moves to
                    // index 0 and is checked next.
                    if (palet.Details[indElement].NbColis == 0)
                    {
                        palet.Details.RemoveRange(indElement, listeElPal.Count);
                    }
                    else
                    {
                        indElement++;
                    }
                }
                else
                {
                    indElement++;
                }
            }
        }

        /// <summary>
        /// A partir de listeColisageUI, déterminer les palettes std à créer en vue de palettiser ces colisages et initialiser la liste des colisages non palettisés.
        /// </summary>
        /// <param name="listeColisageUI"></param>
        /// <param name="listePaletUI"></param>
        /// <param name="documentUIService"></param>
        /// <param name="clientBaseUIService"></param>
        /// <param name="paletteUIService"></param>
        /// <param name="paletteStdUIService"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static List<ColisageUI> InitialiserColisNonPal(List<ColisageUI> listeColisageUI, List<PalettisationUI> listePaletUI, DocumentUIService documentUIService, ClientBaseUIService clientBaseUIService, UIAncServiceCacheBase<PaletteUIService, System.Guid, Palette> paletteUIService, UIAncServiceCacheBase<PaletteStdUIService, System.Guid, PaletteStd> paletteStdUIService, out BusinessResult br)
        {
            // br collects every partial result through Merge; one failure makes later IsSuccess
            // checks false and skips the dependent steps.
            br = new BusinessResult();
            // Works on a deep copy, so subtracting palletised counts does not change the caller's
            // packings.
            List<ColisageUI> listeColisNonPal1 = Lanlavik.Data.CloneableManager.DeepCopy(listeColisageUI) as List<ColisageUI>;
            // Only packings that cannot be placed on a standard pallet are collected here and
            // returned.
            List<ColisageUI> listeColisNonPal2 = new List<ColisageUI>();
            // Ids of parent pallet lines already handled, so each document pallet line yields at
            // most one standard pallet.
            List<Guid> listeIdLignePaletShb = new List<Guid>();

            PalettisationUI palettStd = null;
            // Maps a parent pallet line Id to the pallet built for it, so later packings of the
            // same line join that pallet.
            Dictionary<Guid, PalettisationUI> dicoPaletParLigne = new Dictionary<Guid, PalettisationUI>();
            // Per packing, the total number of colis already on the pallets in listePaletUI.
            Dictionary<Guid, int> dicoColisagesQtPal = new Dictionary<Guid, int>();

            foreach (PalettisationUI palet in listePaletUI)
            {
                foreach (PalettisationDetailUI elPaletDeta in palet.Details)
                {
                    if (elPaletDeta.EstPremiereLignePalet)
                    {
                        if (!dicoColisagesQtPal.ContainsKey(elPaletDeta.ColisageId))
                        {
                            // Colis per pallet times number of pallets. Example: 12 colis on a
                            // 3-pallet group gives 36; another group with 10 on 2 pallets adds 20,
                            // for 56.
                            dicoColisagesQtPal.Add(elPaletDeta.ColisageId, elPaletDeta.NbColis * palet.NbPalettes);
                        }
                        else
                        {
                            dicoColisagesQtPal[elPaletDeta.ColisageId] = dicoColisagesQtPal[elPaletDeta.ColisageId] + (elPaletDeta.NbColis * palet.NbPalettes);
                        }
                    }
                }
            }

            //Substract from each colisage the quantity used in the pallet (shippingPalletStdQty).
            foreach (Guid idCol in dicoColisagesQtPal.Keys)
            {
                // Only a packing's first row carries the remaining count.
                ColisageUI colExistant = listeColisNonPal1.Find(c => (c.ColisageId == idCol) && (c.EstPremiereLigneColisage));
                if (colExistant != null)
                {
                    // Example: 60 remaining minus 56 leaves 4. Nothing stops the result from going
                    // negative, and later tests use > 0, so a negative count acts like zero.
                    colExistant.NbColisRestants = colExistant.NbColisRestants - dicoColisagesQtPal[idCol];
                }

            }

            // Only documents of packings that still have colis remaining are loaded, each Id once.
            HashSet<Guid> setDocIds = new HashSet<Guid>();
            foreach (ColisageUI col in listeColisNonPal1)
            {
                //Log for the ETQSSCC, we need all the ids of the root documents of all the colisage.
                if (col.EstPremiereLigneColisage && col.NbColisRestants > 0)
                {
                    setDocIds.Add(col.DocumentId);
                }
            }
            //Use to define if the documents and client related to the current colisage are authorised for the use of the ssc09 labels or not.
            BusinessResult brDocuments;
            // One batched load covers every document, with their parties and SSCC-related details.
            // A failure is merged into br, but the loop still runs.
            List<DocumentBase> listSSCCDoc = documentUIService.ChargerListeDocuments(setDocIds.ToList(), DocumentChargementEnum.AvecTiers, DocumentDetailChargementEnum.RTSSCCAvecComposition, out brDocuments);
            br.Merge(brDocuments);

            // Each document's party Id must be present, because the documents are loaded with
            // AvecTiers.
            HashSet<Guid> setIdsClientsParDocIds = new HashSet<Guid>();
            foreach (DocumentBase elDoc in listSSCCDoc)
            {
                //log the client found in the root doc
                setIdsClientsParDocIds.Add(elDoc.DocumentTiers.TiersId);
            }
            //find the clients related to the documents
            BusinessResult brClients;
            // Loads the clients with their SSCC barcode authorisation in one call.
            List<ClientBase> listSSCCClient = clientBaseUIService.ChargerListeClients(setIdsClientsParDocIds.ToList(), ClientChargementEnum.AvecCodeBarreSSCCAutorise, out brClients);
            br.Merge(brClients);

            // Second pass: each first row with colis remaining is either placed on a standard
            // pallet or returned as unpalletised.
            foreach (ColisageUI col in listeColisNonPal1)
            {
                if (col.EstPremiereLigneColisage && col.NbColisRestants > 0)
                {

                    // SSCC identities are generated only when the document and its client were
                    // both found, br has no failure so far, the dossier option is on and SSCCRules
                    // accepts the pair. Otherwise this stays false.
                    bool autorisationGenerationSSC09 = false; 

                    //Find that the document of the current colisage for the applicability of the SSCC or not
                    DocumentBase docSSCC = listSSCCDoc.Find(document => GuidHelper.IsEqual(document.Id, col.DocumentId));

                    BusinessResult brPalette;
                    //Find the client of the root document for the applicability of the SSCC or not.
                    ClientBase currentClientSSCC = docSSCC == null ? null : listSSCCClient.Find(clt => GuidHelper.IsEqual(clt.Id, docSSCC.DocumentTiers.TiersId));
                    if (br.IsSuccess && currentClientSSCC != null && docSSCC != null) 
                    { 
                    autorisationGenerationSSC09 = UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive && SSCCRules.EstClientSSCC(docSSCC, currentClientSSCC);
                    }
                    // Chargement du document du colisage seulement si le colisage n'est pas modifiable car il ne provient pas d'un prédocument ou d'un use.
                    if (col.EstModifiable == false)
                    {
                        // The result of this load is merged into br, so an earlier failure
                        // stored in br is kept.
                        DocumentBase doc = documentUIService.DonnerDocumentBaseParId(col.DocumentId,DocumentChargementEnum.Base, DocumentDetailChargementEnum.Palettisation, out brPalette);
                        // Once br holds any failure, every later packing in this branch is neither
                        // palletised nor added to the returned list.
                        br.Merge(brPalette);

                        if (br.IsSuccess)
                        {
                            // Looks for the packing's document line typed as a pallet component.
                            // The cast requires DocDetailId to have a value.
                            DocumentDetailBase ligneComposantPalet = doc.Lignes.Find(l => GuidHelper.IsEqual(l.Id, (Guid)col.DocDetailId) && (l.DocumentDetailInformation.TypeComposition == DocumentCst.TypeCompositionLigne.Palette));

                            if (ligneComposantPalet != null)
                            {
                                // The parent pallet line is the line whose NrLigne equals the
                                // component's NrLigneParent.
                                DocumentDetailBase lignePalet = doc.Lignes.Find(l => l.NrLigne == ligneComposantPalet.DocumentDetailInformation.NrLigneParent);
                                // Only the first packing of a given parent line builds the
                                // standard pallet; later packings of that line reuse it through
                                // dicoPaletParLigne.
                                if (listeIdLignePaletShb.Exists(i => GuidHelper.IsEqual(i, lignePalet.Id)) == false)
                                {
                                    listeIdLignePaletShb.Add(lignePalet.Id);
                                    // The standard pallet is looked up by the parent line's
                                    // product. The palette type, with its capacity and tare, comes
                                    // from that standard pallet.
                                    PaletteStd paletteStd = paletteStdUIService.DonnerElement(lignePalet.Produit.ProduitId, out brPalette);
                                    br.Merge(brPalette);
                                    if (br.IsSuccess && paletteStd != null)
                                    {
                                        Palette palette = paletteUIService.DonnerElement(paletteStd.PaletteId, out brPalette);
                                        br.Merge(brPalette);
                                        if (br.IsSuccess)
                                        {
                                            palettStd = new PalettisationUI();
                                            palettStd.Id = Guid.NewGuid();
                                            // The cast truncates the line quantity: 2.7 gives 2
                                            // pallets.
                                            palettStd.NbPalettes = (int)lignePalet.DocumentDetailInformation.Quantite;

                                            if (listePaletUI.Count > 0)
                                            {
                                                // Numbering continues after the highest NrFin in
                                                // listePaletUI, including pallets added earlier in
                                                // this loop. Max would throw on an empty list, hence
                                                // the Count test. Example: highest NrFin 5 and 3
                                                // pallets give NrDebut 6 and NrFin 8.
                                                palettStd.NrDebut = listePaletUI.Max(p => p.NrFin) + 1;
                                            }
                                            else
                                            {
                                                palettStd.NrDebut = 1;
                                            }

                                            palettStd.NrFin = palettStd.NrDebut + palettStd.NbPalettes - 1;
                                            palettStd.PaletteId = paletteStd.Id;
                                            palettStd.CapaciteTheorique = palette.QtColis;
                                            palettStd.Tare = palette.Tare;
                                            palettStd.EstPaletteStd = true;

                                            // The caller's listePaletUI is extended in place.
                                            listePaletUI.Add(palettStd);
                                            dicoPaletParLigne[lignePalet.Id] = palettStd;

                                            if (autorisationGenerationSSC09 == true)
                                            {
                                                // One identity per pallet number, 6, 7 and 8 in the
                                                // example above, all tied to this pallet's Id.
                                                for (int nr = palettStd.NrDebut; nr <= palettStd.NrFin; nr++)
                                                {
                                                    PaletteIdentite palIdentite = new PaletteIdentite();
                                                    palIdentite.Id = Guid.NewGuid();
                                                    palIdentite.PalettisationId = palettStd.Id;
                                                    palIdentite.Nr = nr;
                                                    palIdentite.SSCC = string.Empty;
                                                    palettStd.PalettesIdentites.Add(palIdentite);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The packing is added to the pallet built for its own parent
                                // line, if one was built.
                                dicoPaletParLigne.TryGetValue(lignePalet.Id, out palettStd);
                                // TryGetValue sets palettStd to null when no pallet was built for
                                // this line, so such a packing is neither palletised nor returned.
                                if (palettStd != null)
                                {
                                    // Only the packing's first row reaches this point (see the
                                    // filter above), so the pallet gets one detail row per
                                    // packing.
                                    PalettisationDetailUI paletDetail = ColisageUIVersPalettisationDetailUI(col);
                                    // Integer division spreads the packing evenly over the
                                    // pallets: 36 colis on 3 pallets gives 12 each, while 10 on 3
                                    // gives 3 and the remainder is dropped. A quantity truncated
                                    // to 0 pallets makes this throw DivideByZeroException.
                                    paletDetail.NbColis = col.NbColis / palettStd.NbPalettes;
                                    paletDetail.PalettisationId = palettStd.Id;
                                    paletDetail.ColisageId = col.ColisageId;
                                    palettStd.Details.Add(paletDetail);
                                }
                            }
                            else
                            {
                                // The packing's document line is not a pallet component, so all
                                // its rows, first and secondary, go to the returned list.
                                listeColisNonPal2.AddRange(listeColisNonPal1.FindAll(c => c.ColisageId == col.ColisageId));
                            }
                        }
                    }
                    else
                    {
                        // Modifiable packings are never palletised here; all their rows are
                        // returned as unpalletised.
                        listeColisNonPal2.AddRange(listeColisNonPal1.FindAll(c => c.ColisageId == col.ColisageId));
                    }
                }
            }

            // The final pass runs only if no step failed. Every first row on every pallet,
            // existing or new, takes its remaining count from the returned list, or 0 when its
            // packing is not there.
            if (br.IsSuccess && listePaletUI.Count > 0)
            {
                foreach (PalettisationUI paletUI in listePaletUI)
                {
                    foreach (PalettisationDetailUI detail in paletUI.Details)
                    {
                        if (detail.EstPremiereLignePalet)
                        {
                            ColisageUI col = listeColisNonPal2.Find(c => GuidHelper.IsEqual(c.ColisageId, detail.ColisageId) && c.EstPremiereLigneColisage);
                            if (col != null)
                            {
                                detail.NbColisRestants = col.NbColisRestants;
                            }
                            else
                            {
                                detail.NbColisRestants = 0;
                            }
                        }
                    }
                }
            }
            return listeColisNonPal2;
        }
    }
}
