/*
 * Computes per-document totals and lookups over an expedition's packing (colisage) and
 * palletisation views: parcel counts, pallet counts and tare, gross weight, documents with no
 * packing, and the pallets that must be broken up when a document or some parcels are removed. A
 * line belongs to a document when GuidHelper.IsEqual matches its DocumentId with the requested id.
 * TraiterNrColis renumbers an interop packing list in place, so the order of that list decides the
 * numbers. The two trade-fair methods convert between fair ids and codes using the list returned
 * by FoireUIService, merging that call's result into the BusinessResult they return.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class ExpeditionUIRules
    {
        /// <summary>
        /// Adds up NbColis over the packing lines of the document, counting a missing count as
        /// zero; a document with no line gives 0.
        /// </summary>
        public static decimal RenvoyerNbColis(Guid documentId, Lanlavik.Windows.Data.ListView<ColisageUIView> listeColisages)
        {
            decimal nbColis = 0;
            foreach (ColisageUIView colisage in listeColisages)
            {
                if (GuidHelper.IsEqual(colisage.DocumentId, documentId))
                {
                    // The nullable count is read with a default of 0 and cast to decimal so a line
                    // without a count adds nothing.
                    nbColis += (decimal)colisage.NbColis.GetValueOrDefault(0);
                }
            }

            return nbColis;
        }

        /// <summary>
        /// A pallet counts in full for the document as soon as any one of its detail lines belongs
        /// to it, so a pallet shared by two documents is added to the total of each.
        /// </summary>
        public static double RenvoyerNbPalettes(Guid documentId, Lanlavik.Windows.Data.ListView<PalettisationUIView> listePalettisation)
        {
            double sumNbPalettes = 0;
            foreach (PalettisationUIView palette in listePalettisation)
            {
                if (palette.Details.Any(delegate (PalettisationDetailUIView paletteDetail)
                {
                    return GuidHelper.IsEqual(documentId, paletteDetail.DocumentId);
                }))
                {
                    sumNbPalettes += palette.NbPalettes.GetValueOrDefault(0);
                }
            }

            return sumNbPalettes;
        }

        public static decimal RenvoyerTarePalettes(Guid documentId, Lanlavik.Windows.Data.ListView<PalettisationUIView> listePalettisation)
        {
            decimal sumTarePalettes = 0;
            foreach (PalettisationUIView palette in listePalettisation)
            {
                if (palette.Details.Any(delegate (PalettisationDetailUIView paletteDetail)
                {
                    return GuidHelper.IsEqual(documentId, paletteDetail.DocumentId);
                }))
                {
                    // Tare is per pallet, so it is multiplied by the pallet count: for example, 3
                    // pallets with a tare of 25 add 75, and a missing count or tare adds 0.
                    sumTarePalettes += (decimal)palette.NbPalettes.GetValueOrDefault(0) * palette.Tare.GetValueOrDefault(0);
                }
            }

            return sumTarePalettes;
        }

        /// <summary>
        /// A document is returned only when neither ColisageUI nor ColisNonPalettises has a line
        /// for it, so parcels that are not on a pallet still count as packing.
        /// </summary>
        public static List<Guid> RenvoyerListeDocumentIdSansColisage(ExpeditionUIView expedition)
        {
            List<Guid> listeDocumentIdSansColis = new List<Guid>();
            foreach (SelectionDocumentIdView document in expedition.Documents)
            {
                if (!expedition.ColisageUI.Any(colisage => GuidHelper.IsEqual(colisage.DocumentId, document.DocumentId))
                    && !expedition.ColisNonPalettises.Any(colisage => GuidHelper.IsEqual(colisage.DocumentId, document.DocumentId)))
                {
                    listeDocumentIdSansColis.Add(document.DocumentId);
                }
            }

            return listeDocumentIdSansColis;
        }

        public static int RenvoyerDernierNrFinPalet(ExpeditionUIView expedition)
        {
            // Max over a nullable NrFin returns null when there are no pallets or every NrFin is
            // null, which GetValueOrDefault turns into 0, so numbering can restart at 1.
            return expedition.PalettisationsUI.Max(p => p.NrFin).GetValueOrDefault();
        }

        /// <summary>
        /// Returns each pallet holding at least one detail of the document, once only, and sets
        /// existePaletteMultiDoc when any of those pallets also holds details of another document,
        /// which tells the caller that breaking them affects other documents too.
        /// </summary>
        public static List<Guid> RenvoyerPaletIdACasserParDocId(Guid documentId, ExpeditionUIView expedition, out bool existePaletteMultiDoc)
        {
            List<Guid> listePaletId = new List<Guid>();
            existePaletteMultiDoc = false;
            //Recherche des palettes contenant des colis du document cliqué
            foreach (var paletUI in expedition.PalettisationsUI)
            {
                // SI la palette contient des colis du document en cours
                if (paletUI.Details.Any((PalettisationDetailUIView p) => GuidHelper.IsEqual(p.DocumentId, documentId))
                            && !listePaletId.Exists(id => GuidHelper.IsEqual(id, paletUI.Id)))
                {
                    // Alors on supprime toutes les palettes des document liés
                    listePaletId.Add(paletUI.Id);
                }
                // SI dans la collection de toutes les paletisations il y a palette qui comprend un doc lié, et différent du document en cours
                if (paletUI.Details.Any((PalettisationDetailUIView p) => GuidHelper.IsEqual(p.DocumentId, documentId)))
                {
                    // Checked only for pallets already known to hold the document, so a pallet
                    // mixing two other documents never sets the flag.
                    if (paletUI.Details.Any((PalettisationDetailUIView p) => !GuidHelper.IsEqual(p.DocumentId, documentId)))
                    {
                        existePaletteMultiDoc = true;
                    }
                }
            }

            return listePaletId;
        }

        /// <summary>
        /// A pallet containing several of the given parcels is stored once because the set removes
        /// duplicates; an empty parcel list gives an empty result.
        /// </summary>
        public static List<Guid> RenvoyerPaletIdACasser(List<Guid> listeColisUIId, ExpeditionUIView expedition)
        {
            HashSet<Guid> listePaletId = new HashSet<Guid>();

            foreach (Guid colisId in listeColisUIId)
            {
                foreach (PalettisationUIView paletUI in expedition.PalettisationsUI)
                {
                    //SI la palette contient le colis
                    if (paletUI.Details.Any(p => GuidHelper.IsEqual(p.ColisageId, colisId)))
                    {
                        //Alors on supprime toutes les palettes des document liés
                        listePaletId.Add(paletUI.Id);
                    }
                }
            }

            return listePaletId.ToList();
        }

        public static bool EstSelectionPartielleColisage(ExpeditionUIView expedition)
        {
            bool estSelectionPartielle = false;
            // Selection can only be partial on the Colisage tab; on any other tab, or with no
            // packing lines, the result stays false.
            if (expedition.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.Colisage)
            {
                foreach (Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition.ColisageUIView item in expedition.ColisageUI)
                {
                    // The first unselected line is enough, so the loop stops there.
                    if (item.IsSelected == false)
                    {
                        estSelectionPartielle = true;
                        break;
                    }
                }
            }

            return estSelectionPartielle;
        }

        /// <summary>
        /// Adds PoidsBrutTotal over the packing lines of the document; an unmatched document gives
        /// 0.
        /// </summary>
        public static decimal RenvoyerPoidsBrutDocument(Guid documentId, Lanlavik.Windows.Data.ListView<ColisageUIView> listeColisages)
        {
            decimal poidsBrut = 0;
            foreach (ColisageUIView colisage in listeColisages)
            {
                if (GuidHelper.IsEqual(colisage.DocumentId, documentId))
                {
                    poidsBrut += (decimal)colisage.PoidsBrutTotal;
                }
            }

            return poidsBrut;
        }

        /// <summary>
        /// Numbers parcels per document in list order: a new ColisageId starts one past the
        /// previous NrFin of the same document, or at 1 when the document changes. For example,
        /// document A lines with 3 and 2 parcels get 1 to 3 and 4 to 5, then a document B line with
        /// 4 parcels gets 1 to 4. Lines of one document, and the split lines of one packing, must
        /// be adjacent for the numbers to follow on.
        /// </summary>
        public static void TraiterNrColis(List<Lanlavik.GC.GestionCom.Interop.ColisageUIInterop> listeColisage)
        {
            Guid docEnCours = Guid.Empty;
            Guid colisEnCours = Guid.Empty;
            int nrCumule = 0;
            int nrCumulePrecedent = 0;
            int nbColisPrecedent = 0;
            foreach (var colisageUI in listeColisage)
            {
                // The first line always differs from the Guid.Empty start values, so it opens a
                // new range at 1.
                if (!GuidHelper.IsEqual(new Guid(colisageUI.ColisageId), colisEnCours))
                {
                    if (GuidHelper.IsEqual(new Guid(colisageUI.DocumentId), docEnCours))
                    {
                        nrCumule += 1;
                    }
                    else
                    {
                        nrCumule = 1;
                    }

                    colisageUI.NrDebut = nrCumule;
                    colisageUI.NrFin = colisageUI.NrDebut + colisageUI.NbColis - 1;
                    nbColisPrecedent = colisageUI.NbColis;
                }
                else
                {
                    //Même Id => ligne splitée pour SR : 2 lignes pour le même article dans le même colisageId
                    nrCumule = nrCumulePrecedent;
                    colisageUI.NrDebut = nrCumule;
                    colisageUI.NrFin = colisageUI.NrDebut + nbColisPrecedent - 1;
                }
                // The start is kept for a possible split line that follows, and the end is kept so
                // the next packing of the same document continues after it.
                nrCumulePrecedent = nrCumule;
                nrCumule = colisageUI.NrFin;
                docEnCours = new Guid(colisageUI.DocumentId);
                colisEnCours = new Guid(colisageUI.ColisageId);
            }
        }

        /// <summary>
        /// Each fair id is looked up in the full fair list; an unknown id adds a null code at the
        /// same position, so the codes line up with the ids given. If the service call fails or
        /// returns no list, its errors are merged and Value is left unset.
        /// </summary>
        internal static BusinessResult<List<string>> RenvoyerListeCodeFoireSalon(List<Guid> listeFoireSalon, MIBEVIOModule selectionExpeditionModule)
        {
            BusinessResult<List<string>> resultat = new BusinessResult<List<string>>();
            BusinessResult<IEnumerable<FoireSalon>> listeFoire = selectionExpeditionModule.InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).DonnerListe();
            resultat.Merge(listeFoire);
            if (resultat.IsSuccess && listeFoire.Value != null)
            {
                List<string> listeCodeFoire = new List<string>();
                foreach (Guid idFoireSalon in listeFoireSalon)
                {
                    string codeFoire = listeFoire.Value.Where(foireSalon => GuidHelper.IsEqual(foireSalon.Id, idFoireSalon)).Select(foireSalon => foireSalon.Code).FirstOrDefault();
                    listeCodeFoire.Add(codeFoire);
                }
                resultat.Value = listeCodeFoire;
            }
            return resultat;
        }

        /// <summary>
        /// Each code is matched against the fair codes through StringHelperGc; an unknown code adds
        /// Guid.Empty at its position, keeping the result aligned with the input. A failed service
        /// call leaves Value unset.
        /// </summary>
        internal static BusinessResult<IList<Guid>> RenvoyerListeIdFoireSalon(List<string> listeFoireSalon, MIBEVIOModule selectionExpeditionModule)
        {
            BusinessResult<IList<Guid>> result = new BusinessResult<IList<Guid>>();

            BusinessResult<IEnumerable<FoireSalon>> listeFoire = selectionExpeditionModule.InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).DonnerListe();
            result.Merge(listeFoire);
            if (result.IsSuccess && listeFoire.Value != null)
            {
                List<Guid> listeIdFoire = new List<Guid>();
                foreach (string codeFoireSalon in listeFoireSalon)
                {
                    Guid idFoire = listeFoire.Value.Where(foireSalon => StringHelperGc.CompareChainesSansCasseSensitive(codeFoireSalon, foireSalon.Code)).Select(foireSalon => foireSalon.Id).FirstOrDefault();
                    listeIdFoire.Add(idFoire);
                }
                result.Value = listeIdFoire;
            }

            return result;
        }
    }
}
