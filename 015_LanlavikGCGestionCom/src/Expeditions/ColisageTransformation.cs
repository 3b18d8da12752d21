/*
 * Converts packing data between three shapes: Colisage entities that each hold a list of
 * ColisageDetail lines, flat ColisageUI rows with one row per detail, and Interop objects.
 * ColisageEnColisageUI flattens colisages into rows. It marks the first row of each colisage and
 * flags the rows of a multi-detail colisage as mixed-pack lines. ColisageUIEnColisage regroups
 * rows into colisages by ColisageId. ColisageUIEnElementAColiser turns rows into per-unit
 * ElementAColiser items, and ColisageUIEnEtapePanachage reuses it to build one numbered step per
 * manual colisage. The class holds no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using IwBase    = IW.Windows.Prototype.CFGIP.Base;
using IwCommon  = IW.Windows.Prototype.CFGIP.Common;
using Fwk       = CFGIP.General.Entities.WellKnownFramework;
using Lanlavik;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe statique que I/Win devra appeler pour temporiser l'ajout de ligne à la modification d'un colisage
    /// </summary>
    [Guid("80D57207-4E28-45D6-936F-1DD10AD4706D")]
    public static class ColisageTransformation
    {
        #region Colisage <-> ColisageUI

        /// <summary>
        /// Permet de récuperer des entités "Colisage", contenant des listes de "ColisageDetail", depuis des entités "ColisageUI"
        /// </summary>
        /// <param name="colisagesUI">Liste de ColisageUI à transformer</param>
        /// <returns>Liste de Colisage, contenant des listes de ColisageDetail</returns>
        public static List<Colisage> ColisageUIEnColisage(List<ColisageUI> colisagesUI)
        {
            // Rows are grouped by their ColisageId against the Id of the colisages already built.
            // A new Colisage takes its Id from the row's own Id. Rows built by
            // ColisageEnColisageUI set Id equal to ColisageId only on the first row of each
            // colisage, so that first row must come before the other rows of the same colisage.
            List<Colisage> colisages = new List<Colisage>();
            foreach (ColisageUI colisageUI in colisagesUI)
            {
                // A linear search over the colisages built so far. For n rows, the grouping
                // therefore costs about n² comparisons in the worst case.
                Colisage colisageCourant =
                    colisages.Find(delegate(Colisage cl) { return GuidHelper.IsEqual(cl.Id, colisageUI.ColisageId); });

                // Only the row that starts a colisage supplies the header values such as NbColis,
                // NrDebut, EmballageId and Capacite. Header values on later rows of the same
                // colisage are ignored.
                if (colisageCourant == null)
                {
                    colisageCourant = ColisageRules.CreeColisage(
                        colisageUI.Id,
                        colisageUI.ColisIdentites,
                        new List<ColisageDetail>(),
                        colisageUI.DocumentId,
                        colisageUI.EmballageId,
                        colisageUI.EstColisageManuel,
                        colisageUI.EstModifiable,
                        colisageUI.ExpeditionId,
                        colisageUI.NbColis,
                        colisageUI.NrDebut,
                        colisageUI.NrFin,
                        new List<PalettisationDetail>(),
                        colisageUI.RegrpCondi,
                        colisageUI.RegrpEmballage,
                        colisageUI.Capacite,
                        colisageUI.TareEmballage);

                    // The colisage is added to the result before its first detail is attached. The
                    // result keeps the order in which each ColisageId is first met.
                    colisages.Add(colisageCourant);
                }

                // Every row contributes exactly one detail to its colisage, including the row that
                // created it. The last argument is always passed as false here.
                colisageCourant.Details.Add(
                    ColisageRules.CreeColisageDetail(
                        colisageUI.ColisageDetailId,
                        colisageUI.ColisageId,
                        colisageUI.QtParColis,
                        colisageUI.ProduitId,
                        colisageUI.LotId,
                        colisageUI.LibSubst,
                        colisageUI.DocDetailId,
                        colisageUI.PoidsBrut,
                        colisageUI.PoidsNet,
                        colisageUI.GTIN,
                        colisageUI.ConditionnementId,
                        colisageUI.Volume,
                        colisageUI.QuantiteEq75,
                        colisageUI.DLUO,
                        colisageUI.DLC,
                        colisageUI.LibarId,
                        colisageUI.ArtAssEnId,
                        colisageUI.NrOrdre,
                        false));
            }

            // Returns an empty list when colisagesUI is empty.
            return colisages;
        }

        /// <summary>
        /// Permet de récuperer des entités "ElementAColiser", contenant des listes de "ColisageDetail", depuis des entités "ColisageUI"
        /// </summary>
        /// <param name="colisagesUI">ColisageUI à transformer</param>
        /// <returns>Liste de ElementAColiser, contenant des listes de ColisageDetail</returns>
        public static List<ElementAColiser> ColisageUIEnElementAColiser(List<ColisageUI> colisagesUI)
        {
            // Each row becomes one independent element, with no grouping. Weights, volume and 75
            // cl equivalent are divided by QtParColis, while the other values are copied as they
            // are.
            List<ElementAColiser> elementsAColiser = new List<ElementAColiser>();
            ElementAColiser elementCourant;

            foreach (ColisageUI colUI in colisagesUI)
            {
                elementCourant = new ElementAColiser();
                // A fresh Guid is generated on each call, so converting the same rows twice gives
                // elements with different Ids.
                elementCourant.Id = Guid.NewGuid();
                elementCourant.ColisageDetailId = colUI.ColisageDetailId;
                elementCourant.ColisageId = colUI.ColisageId;
                elementCourant.DocDetailId = colUI.DocDetailId;
                elementCourant.DocumentId = colUI.DocumentId;
                elementCourant.EmballageId = colUI.EmballageId;
                elementCourant.LibSubst = colUI.LibSubst;
                elementCourant.LotId = colUI.LotId;
                elementCourant.NbColis = colUI.NbColis;
                // QtParColis must be non-zero for these divisions. Example: PoidsBrut 12 with
                // QtParColis 6 stores 2.
                elementCourant.PoidsBrut = colUI.PoidsBrut / colUI.QtParColis; //Le poids brut est toujours pour 1 colis
                elementCourant.PoidsNet = colUI.PoidsNet / colUI.QtParColis;   //Le poids net est toujours pour 1 colis
                elementCourant.ProduitId = colUI.ProduitId;
                elementCourant.QtParColis = colUI.QtParColis;
                elementCourant.Quantite = colUI.Quantite;
                elementCourant.ConditionnementId = colUI.ConditionnementId;
                elementCourant.GTIN = colUI.GTIN;
                // TypeComposition is always reset to an empty string, whatever the row held.
                elementCourant.TypeComposition = string.Empty;
                // When Volume is null, the element keeps the Volume it had after construction. The
                // "?? 0" can only apply to a non-null value here. Example: Volume 1.5 with
                // QtParColis 3 gives 0.5.
                if (colUI.Volume != null)
                    elementCourant.Volume = (colUI.Volume ?? 0) / Convert.ToDecimal(colUI.QtParColis);
                // Follows the same rule as Volume: null is not copied, and a value is divided by
                // QtParColis converted to decimal.
                if (colUI.QuantiteEq75 != null)
                    elementCourant.QuantiteEq75 = (colUI.QuantiteEq75 ?? 0) / Convert.ToDecimal(colUI.QtParColis);
                elementCourant.DLUO = colUI.DLUO;
                elementCourant.DLC = colUI.DLC;
                elementCourant.LibarId = colUI.LibarId;
                elementCourant.ArtAssEnId = colUI.ArtAssEnId;
                // The colisage's Capacite is copied into CapaciteTheorique under a different name.
                elementCourant.CapaciteTheorique = colUI.Capacite;
                elementCourant.NrOrdre = colUI.NrOrdre;
                elementCourant.EstColisageManuel = colUI.EstColisageManuel;
                elementCourant.TareEmballage = colUI.TareEmballage;

                elementsAColiser.Add(elementCourant);
            }

            return elementsAColiser;
        }

        /// <summary>
        /// Builds one display row from a colisage and one of its details. A header row
        /// (estLigneDePanachage false) carries the colisage Id, the first-line flag, NbColis,
        /// NbColisRestants and a copy of the colis identities. A mixed-pack follow-up row carries
        /// only NbColisRestantsParent. Its Id and NbColis keep the defaults of a new ColisageUI.
        /// </summary>
        private static ColisageUI ConstruireColisageUIDepuisColisageEtUnColisageDetail(Colisage colisage, ColisageDetail colisageDetail, bool estLigneDePanachage, bool faitPartieDePanachage)
        {
            ColisageUI unColiageUI = new ColisageUI();

            if (!estLigneDePanachage)
            {
                unColiageUI.Id = colisage.Id;
                unColiageUI.EstPremiereLigneColisage = true;
                unColiageUI.NbColis = colisage.NbColis;
                unColiageUI.NbColisRestants = colisage.NbColis;

                // AddRange adds to the ColisIdentites list that the new ColisageUI already holds.
                // The row does not share the colisage's own list.
                unColiageUI.ColisIdentites.AddRange(colisage.ColisIdentites);
            }
            else
            {
                unColiageUI.NbColisRestantsParent = colisage.NbColis;
            }

            unColiageUI.NrDebut = colisage.NrDebut;
            unColiageUI.NrFin = colisage.NrFin;
            unColiageUI.ColisageDetailId = colisageDetail.Id;
            unColiageUI.FaitPartieDePanachage = faitPartieDePanachage;
            unColiageUI.DocumentId = colisage.DocumentId;
            unColiageUI.DocDetailId = colisageDetail.DocDetailId;
            unColiageUI.ExpeditionId = colisage.ExpeditionId;
            unColiageUI.EmballageId = colisage.EmballageId;
            unColiageUI.ConditionnementId = colisageDetail.ConditionnementId;
            unColiageUI.LibSubst = colisageDetail.LibSubst;
            unColiageUI.LotId = colisageDetail.LotId;
            unColiageUI.PoidsBrut = colisageDetail.PoidsBrut;
            unColiageUI.EstModifiable = colisage.EstModifiable;
            unColiageUI.PoidsNet = colisageDetail.PoidsNet;
            // ColisageId is set on every row, so the rows of one colisage can later be regrouped
            // by ColisageUIEnColisage.
            unColiageUI.ColisageId = colisage.Id;
            unColiageUI.QtParColis = colisageDetail.QtParColis;
            unColiageUI.ProduitId = colisageDetail.ProduitId;
            unColiageUI.GTIN = colisageDetail.GTIN;
            // Quantity is computed from the colisage and the detail, not copied. Example: 4 colis
            // with 6 per colis gives 24. Follow-up rows get this value too, even though their
            // NbColis field is left unset.
            unColiageUI.Quantite = colisage.NbColis * colisageDetail.QtParColis;
            unColiageUI.EstColisageManuel = colisage.EstColisageManuel;
            unColiageUI.RegrpCondi = colisage.RegrpCondi;
            unColiageUI.RegrpEmballage = colisage.RegrpEmballage;
            unColiageUI.Volume = colisageDetail.Volume;
            unColiageUI.QuantiteEq75 = colisageDetail.QuantiteEq75;
            unColiageUI.DLUO = colisageDetail.DLUO;
            unColiageUI.DLC = colisageDetail.DLC;
            unColiageUI.LibarId = colisageDetail.LibarId;
            unColiageUI.ArtAssEnId = colisageDetail.ArtAssEnId;
            unColiageUI.Capacite = colisage.CapaciteTheorique;
            unColiageUI.NrOrdre = colisageDetail.NrOrdre;
            unColiageUI.TareEmballage = colisage.TareEmballage;

            return unColiageUI;
        }

        /// <summary>
        /// Permet de récuperer une liste d'entités "ColisageUI" depuis des entités "Colisage", qui contiennent des listes de "ColisageDetail"
        /// </summary>
        /// <param name="colisages">Liste de Colisage à transformer</param>
        /// <returns>Liste de ColisageUI</returns>
        public static List<ColisageUI> ColisageEnColisageUI(List<Colisage> colisages)
        {
            // Produces the rows in the order the colisages have after ColisageRules.TrierColisage.
            // For each colisage, its details come in list order.
            List<ColisageUI> colisagesUI = new List<ColisageUI>();

            // TrierColisage is called on the caller's own list, not on a copy, before the loop.
            ColisageRules.TrierColisage(colisages);

            foreach (Colisage colisage in colisages)
            {
                // A colisage with a single detail gives one header row that is not flagged as
                // mixed-pack. A null detail gives no row.
                if (colisage.Details.Count == 1)
                {
                    ColisageDetail colisageDetail = colisage.Details.First();

                    if (colisageDetail != null)
                    {
                        colisagesUI.Add(ConstruireColisageUIDepuisColisageEtUnColisageDetail(colisage, colisageDetail, false, false));
                    }
                }
                else
                {
                    // The multi-detail branch also receives colisages with zero details, and they
                    // produce no row. Example with three details: one header row flagged as
                    // mixed-pack, then two follow-up rows.
                    for (int i = 0; i < colisage.Details.Count; i++)
                    {
                        if (i == 0)
                            colisagesUI.Add(ConstruireColisageUIDepuisColisageEtUnColisageDetail(colisage, colisage.Details[i], false, true));
                        else
                            colisagesUI.Add(ConstruireColisageUIDepuisColisageEtUnColisageDetail(colisage, colisage.Details[i], true, true));
                    }
                }
            }

            return colisagesUI;
        }
        #endregion

        #region Colisage <-> ColisageInterop

        /// <summary>
        /// Copies the colisage header fields and converts each detail into its interop form.
        /// </summary>
        private static Interop.ColisageInterop ColisageEnColisageInterop(Colisage unColisage)
        {
            Interop.ColisageInterop unColisageInterop = new Interop.ColisageInterop();

            unColisageInterop.Id = unColisage.Id;
            unColisageInterop.DocumentId = unColisage.DocumentId;
            unColisageInterop.NbColis = unColisage.NbColis;
            // The theoretical capacity is recomputed as the sum of QtParColis over the details,
            // not copied from colisage.CapaciteTheorique. Example: details of 6 and 4 give 10, and
            // no details gives 0.
            unColisageInterop.CapaciteTheorique = unColisage.Details.Sum(cld => cld.QtParColis);
            unColisageInterop.NrDebut = unColisage.NrDebut;
            unColisageInterop.NrFin = unColisage.NrFin;
            unColisageInterop.EmballageId = unColisage.EmballageId;
            unColisageInterop.ExpeditionId = unColisage.ExpeditionId;

            foreach (ColisageDetail unColisageDetail in unColisage.Details)
            {
                unColisageInterop.Details.Items.Add(ColisageDetailEnColisageDetailInterop(unColisageDetail));
            }

            return unColisageInterop;
        }

        /// <summary>
        /// Copies only the identifiers, QtParColis and QuantiteEq75. Weights, volume and dates are
        /// not carried into the interop detail.
        /// </summary>
        private static Interop.ColisageDetailInterop ColisageDetailEnColisageDetailInterop(ColisageDetail unColisageDetail)
        {
            Interop.ColisageDetailInterop unColisageDetailInterop = new Interop.ColisageDetailInterop();

            unColisageDetailInterop.Id = unColisageDetail.Id;
            unColisageDetailInterop.DocDetailId = unColisageDetail.DocDetailId;
            unColisageDetailInterop.ProduitId = unColisageDetail.ProduitId;
            unColisageDetailInterop.LotId = unColisageDetail.LotId;
            unColisageDetailInterop.QtParColis = unColisageDetail.QtParColis;
            unColisageDetailInterop.QuantiteEq75 = unColisageDetail.QuantiteEq75;

            return unColisageDetailInterop;
        }

        /// <summary>
        /// Wraps the converted colisages in a container, keeping the order of the input list.
        /// </summary>
        public static Interop.ColisageInteropCollectionContainer ColisageEnColisageInterop(List<Colisage> listeColisage)
        {
            Interop.ColisageInteropCollectionContainer listeColisageInterop = new Interop.ColisageInteropCollectionContainer();

            foreach (Colisage unColisage in listeColisage)
            {
                listeColisageInterop.Items.Add(ColisageEnColisageInterop(unColisage));
            }

            return listeColisageInterop;
        }

        /// <summary>
        /// Converts with no client, no document detail information and an empty SSCC. In the
        /// result, client code and name are empty, and LibSubst stays empty whenever a row has no
        /// LibSubst of its own.
        /// </summary>
        public static List<Interop.ColisageUIInterop> ListeColisageUIEnListeColisageUIInterop(List<ColisageUI> listeColisageUI)
        {
            List<Interop.ColisageUIInterop> listeColisageUIInterop = new List<Interop.ColisageUIInterop>();

            foreach (ColisageUI uneColisageUi in listeColisageUI)
            {
                listeColisageUIInterop.Add(ColisageUIEnColisageUIInterop(uneColisageUi, null, null, string.Empty));
            }

            return listeColisageUIInterop;
        }

        /// <summary>
        /// Ids are turned into invariant-culture strings. Missing values are filled from the
        /// optional arguments. A null client or docDetailInformation is accepted.
        /// </summary>
        public static Interop.ColisageUIInterop ColisageUIEnColisageUIInterop(ColisageUI item, Tiers.Client client, Documents.DocumentDetailInformation docDetailInformation, string sscc)
        {
            Interop.ColisageUIInterop itemInterop = new Interop.ColisageUIInterop
            {
                ColisageId = Convert.ToString(item.ColisageId, CultureInfo.InvariantCulture),
                ConditionnementId = Convert.ToString(item.ConditionnementId, CultureInfo.InvariantCulture),
                DocumentId = Convert.ToString(item.DocumentId, CultureInfo.InvariantCulture),
                EmballageId = Convert.ToString(item.EmballageId, CultureInfo.InvariantCulture),
                EstPremiereLigneColisage = item.EstPremiereLigneColisage,
                FaitPartieDePanachage = item.FaitPartieDePanachage
            };

            // LibSubst falls back to the long line designation of the document detail, then to an
            // empty string when docDetailInformation is null.
            itemInterop.LibSubst = !string.IsNullOrEmpty(item.LibSubst) ? item.LibSubst : (docDetailInformation != null ? docDetailInformation.DesignationLongueLigne : string.Empty);
            itemInterop.NbColis = item.NbColis;
            itemInterop.NrDebut = item.NrDebut;
            itemInterop.NrFin = item.NrFin;
            itemInterop.ProduitId = Convert.ToString(item.ProduitId, CultureInfo.InvariantCulture);
            itemInterop.QtParColis = item.QtParColis;
            itemInterop.Quantite = item.Quantite;
            // A null DocDetailId is sent as the string form of Guid.Empty rather than as an empty
            // string.
            itemInterop.DocDetailId = (item.DocDetailId != null ? Convert.ToString(item.DocDetailId, CultureInfo.InvariantCulture) : Convert.ToString(Guid.Empty, CultureInfo.InvariantCulture));
            itemInterop.LotId = Convert.ToString(item.LotId, CultureInfo.InvariantCulture);
            // The SSCC of the row's first colis identity wins over the sscc argument. The argument
            // is only used when the row has no identities or a null identity list.
            itemInterop.SSCC = (item.ColisIdentites != null && item.ColisIdentites.Count > 0 ? item.ColisIdentites[0].SSCC : sscc);
            itemInterop.GTIN = item.GTIN;
            itemInterop.PoidsBrut = item.PoidsBrut;
            itemInterop.PoidsNet = item.PoidsNet;
            itemInterop.CodeClient = client != null ? client.Code : "";
            itemInterop.NomClient = client != null ? client.NomComplet : "";
            // NbColisTotal is given the same value as NbColis.
            itemInterop.NbColisTotal = item.NbColis;
            return itemInterop;
        }



        #endregion

        #region ColisageUI -> EtapePanachage

        /// <summary>
        /// Permet de tranformer des entités ColisageUI en un tableau d'objet EtapePanachage servant à l'évènement Colisage de l'objet
        /// GridExtensionPourRepriseDocument dans I/Win pour gérer les colis panachés et contenant une seule fois les Colisages 
        /// non manuels (Tires ou selection ligne par ligne)
        /// </summary>
        /// <param name="colisagesUI"></param>
        /// <returns></returns>
        public static List<EtapePanachage> ColisageUIEnEtapePanachage(List<ColisageUI> colisagesUI)
        {
            // Builds one step per row that is both manual and the first line of its colisage.
            // Steps are numbered from 1 in row order.
            List<EtapePanachage> etapes = new List<EtapePanachage>();
            EtapePanachage unEtape;
            int nrEtape = 1;

            foreach (ColisageUI colisageUI in colisagesUI)
            {
                if (colisageUI.EstColisageManuel && colisageUI.EstPremiereLigneColisage)
                {
                    unEtape = new EtapePanachage();
                    unEtape.EmballageId = colisageUI.EmballageId;
                    unEtape.NbColis = colisageUI.NbColis;
                    unEtape.NrEtape = nrEtape++;
                    // The step's quantity per colis is the colisage capacity, not the QtParColis
                    // of any one row.
                    unEtape.QteParColis = colisageUI.Capacite;
                    // The step first holds every row of the same colisage, converted to elements.
                    unEtape.Elements.AddRange(ColisageUIEnElementAColiser(colisagesUI.FindAll(delegate(ColisageUI col)
                    {
                        return GuidHelper.IsEqual(col.ColisageId, colisageUI.ColisageId);
                    })));
                    // Then every non-manual row from other colisages is added, so these rows
                    // appear again in each step. Example: manual colisages A (2 rows) and B (1
                    // row) plus non-manual row C give step 1 = A's 2 rows + C and step 2 = B's row
                    // + C.
                    unEtape.Elements.AddRange(ColisageUIEnElementAColiser(colisagesUI.FindAll(delegate(ColisageUI col)
                    {
                        return !GuidHelper.IsEqual(col.ColisageId, colisageUI.ColisageId) && col.EstColisageManuel == false;
                    })));
                    etapes.Add(unEtape);
                }
            }

            return etapes;
        }
        #endregion
    }
}
