using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe des règles des palettisations.
    /// </summary>
    public static class PalettisationRules
    {
        /// <summary>
        /// Classe de gestion de colis restant d'un colisage donné pour une palette donnée.
        /// </summary>
        private class ColisagePalet
        {
            /// <summary>
            /// Obtient ou défini l'identifiant du colisage.
            /// </summary>
            public Guid ColisageId { get; set; }

            /// <summary>
            /// Obtient ou défini le nb de colis restant à palettiser du colisage.
            /// </summary>
            public int NbColisRestantAPal { get; set; }
        }

        /// <summary>
        /// Construire la liste des palettes à partir des paramètres de palettisation automatique.
        /// </summary>
        /// <param name="paramPaletAuto">Paramètres de palettisation automatique.</param>
        /// <param name="listeColisage">Liste des colisages de l'expedition en cours.</param>
        /// <param name="listePalet">Liste des palettes à enregistrer dans les entités.</param>
        /// <param name="listePaletDetail">Liste des détails de palette à enregistrer dans les entités.</param>
        public static void ConstruirePalettisationAutomatique(ParamPaletAuto paramPaletAuto, List<IColisage> listeColisage, List<Palettisation> listePalet, List<PalettisationDetail> listePaletDetail)
        {
            Lanlavik.Requires.NotNull(paramPaletAuto, "paramPaletAuto");
            Lanlavik.Requires.NotNull(listeColisage, "listeColisage");
            Lanlavik.Requires.NotNull(listePalet, "listePalet");

            // Each packing line gets a working counter of parcels still to place; the running
            // total drives the outer loop.
            List<ColisagePalet> colisagePalets = new List<ColisagePalet>();
            int nbColisRestant = 0;
            int nrPalet = paramPaletAuto.NrDebut;
            foreach (IColisage colisage in listeColisage)
            {
                ColisagePalet colPal = new ColisagePalet { ColisageId = colisage.Id, NbColisRestantAPal = colisage.NbColis };
                colisagePalets.Add(colPal);
                nbColisRestant += colPal.NbColisRestantAPal;
            }

            // The last packing line holding parcels is used as the end marker: reaching it closes a pallet even
            // when it is not full. An empty packing list throws here, from Last().
            Guid unColisageId = (colisagePalets.LastOrDefault(c => c.NbColisRestantAPal > 0) ?? colisagePalets.Last()).ColisageId;

            // On crée des palettes tant qu'il y a des colis à mettre sur cette dernière.
            while (nbColisRestant > 0)
            {
                int qtParPal = 0;
                int qtTotal = 0;
                List<ColisagePalet> colisagePaletNonLies = new List<ColisagePalet>();

                // On parcout tous les colisages pour les mettre sur les palettes.
                foreach (ColisagePalet colisPalet in colisagePalets)
                {
                    bool estDernier = GuidHelper.IsEqual(unColisageId, colisPalet.ColisageId);

                    // Lines already fully placed are skipped and neither accumulate nor count as
                    // pending lines.
                    if (colisPalet.NbColisRestantAPal > 0)
                    {
                        // Cumul du nombre de colis en cours pour palettisation.
                        qtParPal += colisPalet.NbColisRestantAPal;

                        // Si les colis en cours dépasse la quantité par palette prévue ou si le dernier colisage est atteind alors, création d'une palette.
                        if ((qtParPal != 0 && qtParPal >= paramPaletAuto.QtParPal) || estDernier)
                        {
                            Palettisation palet = new Palettisation
                                                      {
                                                          Id = Guid.NewGuid(),
                                                          PaletteId = paramPaletAuto.PaletteId,
                                                          Tare = paramPaletAuto.Tare,
                                                          CapaciteTheorique = qtParPal >= paramPaletAuto.QtParPal ? paramPaletAuto.QtParPal : qtParPal,
                                                          NrDebut = nrPalet,
                                                          NbPalettes = qtParPal >= paramPaletAuto.QtParPal && colisagePaletNonLies.Count == 0 ? (qtParPal / paramPaletAuto.QtParPal) : 1
                                                      };
                            // Pallet numbers stay consecutive: with NrDebut 5 and 2 pallets the
                            // range is 5 to 6 and the next pallet starts at 7.
                            nrPalet += palet.NbPalettes;
                            palet.NrFin = nrPalet - 1;
                            listePalet.Add(palet);

                            // Pending earlier lines are placed whole on this pallet and their
                            // counters reset to 0.
                            foreach (ColisagePalet colisPaletNonLie in colisagePaletNonLies)
                            {
                                PalettisationDetail palDetail = new PalettisationDetail
                                                        {
                                                            Id = Guid.NewGuid(),
                                                            NbColis = colisPaletNonLie.NbColisRestantAPal,
                                                            PalettisationId = palet.Id,
                                                            ColisageId = colisPaletNonLie.ColisageId
                                                        };
                                colisPaletNonLie.NbColisRestantAPal = 0;
                                listePaletDetail.Add(palDetail);
                            }

                            PalettisationDetail palDetailOrigine = new PalettisationDetail
                                                        {
                                                            Id = Guid.NewGuid(),
                                                            NbColis = qtParPal >= paramPaletAuto.QtParPal ? paramPaletAuto.QtParPal - qtTotal : (qtParPal - qtTotal),
                                                            PalettisationId = palet.Id,
                                                            ColisageId = colisPalet.ColisageId
                                                        };
                            listePaletDetail.Add(palDetailOrigine);

                            // The detail count is per pallet, so it is multiplied by the number of
                            // identical pallets.
                            colisPalet.NbColisRestantAPal -= palDetailOrigine.NbColis * palet.NbPalettes;
                            nbColisRestant -= (qtParPal >= paramPaletAuto.QtParPal ? paramPaletAuto.QtParPal * palet.NbPalettes : qtParPal * palet.NbPalettes);
                            break;
                        }

                        // Conservation du nombre de colis et du colisage en cours.
                        colisagePaletNonLies.Add(colisPalet);
                        // The line did not fill a pallet: it stays pending and its parcels are
                        // counted as already on the pallet in progress.
                        qtTotal += colisPalet.NbColisRestantAPal;
                    }
                }
            }
        }

        /// <summary>
        /// Renvoyer la liste de palettes et la liste de détail de palettes à partir d'une expedition.
        /// </summary>
        /// <param name="expedition">Expedition avec ses colis et ses palettes.</param>
        /// <param name="listePalet">Liste des palettes à remplir.</param>
        /// <param name="listePaletDetail">Liste des détails de palettes à remplir.</param>
        public static void RenvoyerListePaletDetail(Expedition expedition, List<Palettisation> listePalet, List<PalettisationDetail> listePaletDetail)
        {
            Lanlavik.Requires.NotNull(expedition, "expedition");
            Lanlavik.Requires.NotNull(listePalet, "listePalet");
            Lanlavik.Requires.NotNull(listePaletDetail, "listePaletDetail");

            foreach (Colisage colisage in expedition.Colisages)
            {
                foreach (PalettisationDetail paletDetail in colisage.PalettisationDetails)
                {
                    // Pallets are shared by several packing lines, so each pallet is added once
                    // while every detail is kept.
                    if (!listePalet.Exists(p => GuidHelper.IsEqual(p.Id, paletDetail.PalettisationId)))
                        listePalet.Add(paletDetail.Palettisation);
                    listePaletDetail.Add(paletDetail);
                }
            }
        }

        /// <summary>
        /// Renvoyer la valeur du nr de fin à partir du nr de début et du nb de palettes.
        /// </summary>
        /// <param name="nrDebut">Nr de début.</param>
        /// <param name="nbPalettes">Nb de palettes.</param>
        /// <returns>La valeur du nr de fin.</returns>
        public static int CalculerNrFin(int nrDebut, int nbPalettes)
        {
            // Numbering is inclusive: start 5 with 3 pallets ends at 7.
            return (nrDebut + nbPalettes) - 1;
        }

        /// <summary>
        /// Renvoyer le nb de colis à partir du nb de palettes et de colis par palette.
        /// </summary>
        /// <param name="nbPalettes">Nb de palettes.</param>
        /// <param name="nbColisParPal">Nb de colis par palette.</param>
        /// <returns>La valeur du nb de colis.</returns>
        public static int CalculerNbColis(int nbPalettes, int nbColisParPal)
        {
            return nbPalettes * nbColisParPal;
        }
    }
}
