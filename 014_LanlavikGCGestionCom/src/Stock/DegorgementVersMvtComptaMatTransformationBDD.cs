/*
 * Gathers the ids of every product, lot, depot, conditioning and container that a dégorgement
 * touches, and hands them to the inherited AlimenterFournisseurDonnees to fill a new
 * FournisseurDegorgementMvtComptaMat. The sets come from the source product, the destination
 * product, each liqueur detail line, and the BVD lies and retour doseuse parts when they carry
 * volume. The provider and any errors go back in one BusinessResult, which SauverDegorgement and
 * SupprimerDegorgement check through IsSuccess.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contient les méthodes de transformation de la classe @(Degorgement) 
    /// vers la classe @(MvtComptaMat) avec les BDD de MvtComptaMat
    /// </summary>
    public class DegorgementVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimenter le fournisseur de donnees pour la transformation
        /// </summary>
        /// <param name="degorgement">Le dégorgement source du mouvement</param>
        /// <param name="exoComptaSocieNegociant">L'exo acutel de la société négociant</param>
        /// <returns>L'objet du type @(FournisseurDegorgementMvtComptaMat)</returns>
        public BusinessResult<FournisseurDegorgementMvtComptaMat> AlimenterFournisseurDonneesDegorgement(
            Degorgement degorgement,
            ExoComptaMat exoComptaSocieNegociant)
        {
            // Produit and DegorgementDestination (with its Produit) are read without checks, so
            // they must be set as well.
            Requires.NotNull(degorgement, "degorgement");
            BusinessResult<FournisseurDegorgementMvtComptaMat> ret = new BusinessResult<FournisseurDegorgementMvtComptaMat>();
            ret.Value = new FournisseurDegorgementMvtComptaMat();

            // The set removes duplicates: with source product A, destination A and liqueur lines
            // on B and B, the list passed on is {A, B}.
            var produits = new HashSet<Guid> {
                degorgement.Produit.Id,
                degorgement.DegorgementDestination.Produit.Id,
            };
            foreach (var l in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                produits.Add(l.ProduitId);
            }

            var condis = new HashSet<Guid> {
                degorgement.Produit.CondiId,
                degorgement.DegorgementDestination.Produit.CondiId,
            };

            // Only lots that have a value are collected, so a product without a lot adds nothing
            // here.
            var lots = new HashSet<Guid>();
            if (degorgement.Produit.LotId.HasValue)
            {
                lots.Add(degorgement.Produit.LotId.Value);
            }
            if (degorgement.DegorgementDestination.Produit.LotId.HasValue)
            {
                lots.Add(degorgement.DegorgementDestination.Produit.LotId.Value);
            }
            foreach (var l in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                if (l.LotId.HasValue)
                {
                    lots.Add(l.LotId.Value);
                }
            }

            var depots = new HashSet<Guid>{
                degorgement.DepotId,
                degorgement.DegorgementDestination.DepotId,
            };
            foreach (var l in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                if (l.DepotId.HasValue)
                {
                    depots.Add(l.DepotId.Value);
                }
            }

            // BVD lies and retour doseuse add their product and depot only for a positive volume;
            // a zero or negative volume leaves them out.
            if (degorgement.DegorgementBVDLies.Volume > 0)
            {
                produits.Add(degorgement.DegorgementBVDLies.ProduitId);
                depots.Add(degorgement.DegorgementBVDLies.DepotId);
            }
            if (degorgement.DegorgementRetourDoseuse.Volume > 0)
            {
                produits.Add(degorgement.DegorgementRetourDoseuse.ProduitId);
                depots.Add(degorgement.DegorgementRetourDoseuse.DepotId);
            }

            // Each distinct depot gives one entry in each list, all with the dégorgement's
            // SocieteId, and the dated list also carries the dégorgement's Dt. Two distinct depots
            // give two entries in each.
            var mouvementsStocksAvecDepot = new List<DepotSociete>();
            var mouvementsStocksAvecDepotEtDate = new List<DepotSocieteDtMvtComptaMat>();
            foreach (var d in depots)
            {
                mouvementsStocksAvecDepot.Add(new DepotSociete
                {
                    DepotId = d,
                    SocieteId = degorgement.SocieteId,
                });
                mouvementsStocksAvecDepotEtDate.Add(new DepotSocieteDtMvtComptaMat
                {
                    DepotId = d,
                    SocieteId = degorgement.SocieteId,
                    DtMvtComptaMat = degorgement.Dt,
                });
            }

            // Missing container ids become the default Guid, and since this is a set, several
            // missing ones end up as one entry.
            var contenants = new HashSet<Guid>
            {
                degorgement.DegorgementBVDLies.ContenantId.GetValueOrDefault(),
                degorgement.DegorgementRetourDoseuse.ContenantId.GetValueOrDefault(),
            };
            foreach (var l in degorgement.ListeDegorgementLiqueurMCRDetail)
            {
                contenants.Add(l.ContenantId.GetValueOrDefault());
            }

            // The exercise is set on the provider before it is filled, so it is already there
            // during the fill.
            ret.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            // The piece reference is formatted with the invariant culture from a resource pattern
            // and NrPiece. Passing ret lets the fill write its errors into the returned result.
            AlimenterFournisseurDonnees(
                ret.Value,
                produits.ToList(),
                lots.ToList(),
                depots.ToList(),
                mouvementsStocksAvecDepot,
                string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceDegorgement"), degorgement.NrPiece),
                condis.ToList(),
                null,
                mouvementsStocksAvecDepotEtDate,
                contenants.ToList(),
                ret);

            // Value holds the provider even when errors were merged, so callers must check
            // IsSuccess before using it.
            return ret;
        }
    }
}
