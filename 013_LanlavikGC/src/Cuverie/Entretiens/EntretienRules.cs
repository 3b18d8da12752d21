/*
 * Gathers the business rules for a maintenance record (Entretien) and its detail lines. It gives
 * empty ids a new Guid, presets the content, equipment and building lookup filters from the
 * maintenance date, and validates the header and each detail. It also compares an entered quantity
 * with available stock and an alert threshold to raise warnings, infers the target kind from which
 * collection is filled, and detects repeated equipment or building ids. Each validator builds and
 * returns its own BusinessResult, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    /// <summary>
    /// Contient des méthodes en rapport avec Entretien
    /// </summary>
    public static class EntretienRules
    {
        /// <summary>
        /// Initialiser l'entretien 
        /// </summary>
        /// <param name="entretien">Entretien</param>
        public static void Initialiser(Entretien entretien)
        {
            // Only an id that IsNullOrEmpty reports as empty is replaced, so calling this again on
            // the same entretien keeps its identity.
            if (entretien.Id.IsNullOrEmpty())
            {
                entretien.Id = Guid.NewGuid();
            }
        }
        /// <summary>
        /// Initialisation du detial de l'entretien 
        /// </summary>
        /// <param name="entretienDetail">Entretien Detail</param>
        public static void InitialiserDetail(EntretienDetail entretienDetail)
        {
            // Same rule as for the header: an existing detail id is kept, and only an empty one
            // gets a fresh Guid.
            if (entretienDetail.Id.IsNullOrEmpty())
            {
                entretienDetail.Id = Guid.NewGuid();
            }
        }
        /// <summary>
        /// Initialiser le filtre du lookup du contenu
        /// </summary>
        /// <param name="filtreAModifier">Filtre du contenu</param>
        /// <param name="dtEntretien">Date Entretien</param>
        /// <param name="contenantsIdAIgnorer">Liste des contenants a ignorer du filtre</param>
        public static void InitialiserContenuListeLookupFilter(
          ContenuListeLookupFilter filtreAModifier,
          DateTime dtEntretien,
          IEnumerable<Guid> contenantsIdAIgnorer)
        {
            // The caller's filter is changed in place and nothing is returned, so any flag set
            // here overrides what the caller had set before.
            filtreAModifier.Date = dtEntretien;
            // Empty contents are admitted in both the VPD and plain forms, while draining and full
            // contents are excluded in those forms.
            filtreAModifier.TypeRemplissageVideVPD = true;
            filtreAModifier.TypeRemplissageVide = true;
            filtreAModifier.TypeRemplissageEnVidangeVPD = false;
            filtreAModifier.TypeRemplissageEnVidange = false;
            filtreAModifier.TypeRemplissagePleinVPD = false;
            filtreAModifier.TypeRemplissagePlein = false;
            // All three "Disponible" variants are admitted, even though their plain and VPD
            // draining and full counterparts were just turned off.
            filtreAModifier.TypeRemplissageVideDisponible = true;
            filtreAModifier.TypeRemplissageEnVidangeDisponible = true;
            filtreAModifier.TypeRemplissagePleinDisponible = true;
            filtreAModifier.ContenusAyantUneDescendance = true;
            filtreAModifier.FiltrePileBarriquesDisponible = true;
            // Full contents in barrel piles are included and empty ones are not, which is the
            // reverse of the plain filling flags above.
            filtreAModifier.IntegrerContenusPleinsPilesBarriques = true;
            filtreAModifier.IntegrerContenusVidesPilesBarriques = false;
            // AddRange appends to the existing ignore list instead of replacing it, so calling
            // this twice on one filter accumulates ids.
            filtreAModifier.ContenantFiltre.ContenantsAIgnorer.AddRange(contenantsIdAIgnorer);
        }
        /// <summary>
        /// Initialiser le filtre du lookup du materiel
        /// </summary>
        /// <param name="filtre">Filtre du materiel</param>
        /// <param name="dtEntretien">Date Entretien</param>
        public static void InitialiserLookupMateriel(MaterielLookupFilter filtre, DateTime dtEntretien)
        {
            // Both the purchase and retirement fields get the same maintenance date, and the
            // filter is changed in place.
            filtre.DtAchat = dtEntretien;
            filtre.DtReforme = dtEntretien;
        }
        /// <summary>
        /// Initialiser le filtre du lookup du batiment
        /// </summary>
        /// <param name="filtre">Filtre du Batiment</param>
        /// <param name="dtEntretien">Date Entretien</param>
        public static void InitialiserLookupBatiment(BatimentLookupFilter filtre, DateTime dtEntretien)
        {
            // Same preset as for equipment: both date fields receive the maintenance date.
            filtre.DtAchat = dtEntretien;
            filtre.DtReforme = dtEntretien;
        }
        /// <summary>
        /// Validation de l'entete de l'entretien
        /// </summary>
        /// <param name="entretien">Entretien</param>
        /// <param name="cible">Cible de l'entretien</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult ValiderEntete(Entretien entretien, CibleEntretienEnum cible)
        {
            BusinessResult br = new BusinessResult();

            // Errors accumulate instead of stopping at the first one, so a missing detail and a
            // missing target can both show up in one result.
            if (!entretien.Detail.Any())
            {
                br.AddError(() => entretien.Detail, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResCuverie.Entretiens.AuMoinsUneOperation);
            }
            // Only the collection matching the given target is checked. For example, with target
            // Batiment, an empty Batiments list is reported even if Materiels is filled.
            switch (cible)
            {
                case CibleEntretienEnum.Batiment:
                    if (!entretien.Batiments.Any())
                    {
                        br.AddError(() => entretien.Batiments, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                            BusinessErrorResCuverie.Entretiens.AuMoinsUnElement);
                    }
                    break;
                case CibleEntretienEnum.Contenu:
                    if (!entretien.ContenuGroupeContenant.Any())
                    {
                        br.AddError(() => entretien.ContenuGroupeContenant, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                            BusinessErrorResCuverie.Entretiens.AuMoinsUnElement);
                    }
                    break;
                case CibleEntretienEnum.Materiel:
                    if (!entretien.Materiels.Any())
                    {
                        br.AddError(() => entretien.Materiels, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                            BusinessErrorResCuverie.Entretiens.AuMoinsUnElement);
                    }
                    break;
                // Pas de control pour les matières dans le paramètrage
                case CibleEntretienEnum.Matieres:
                    break;
            }
            return br;
        }

        /// <summary>
        /// Validation d'un detail de l'entretien
        /// </summary>
        /// <param name="detailAValider">Detail de l'entretien a valider</param>
        /// <param name="lotProduitObligatoire">True si le Lot du produit est obligatoire</param>
        /// <param name="produitGererEnStock">True si le produit est a gerer en stock</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult ValiderUnDetail(EntretienDetail detailAValider, bool lotProduitObligatoire,
            bool produitGererEnStock)
        {
            BusinessResult br = new BusinessResult();
            // The error appears only when all three ids are empty; any one of a maintenance type,
            // a product or an equipment id is enough.
            if (detailAValider.TypeEntretienId.IsNullOrEmpty() &&
                detailAValider.ProduitEntretienId.IsNullOrEmpty() &&
                detailAValider.MaterielId.IsNullOrEmpty())
            {
                br.AddError(Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResCuverie.Entretiens.TypeOuProduitOuMaterielObligatoire);
            }
            // The lot, depot and quantity rules apply only when a product is chosen, so a detail
            // carrying only a type or an equipment id passes them.
            if (!detailAValider.ProduitEntretienId.IsNullOrEmpty())
            {
                if (lotProduitObligatoire && detailAValider.LotId.IsNullOrEmpty())
                {
                    br.AddError(() => detailAValider.LotId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResCuverie.Entretiens.LotObligatoire);
                }
                if (produitGererEnStock && detailAValider.DepotId.IsNullOrEmpty())
                {
                    br.AddError(() => detailAValider.DepotId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResCuverie.Entretiens.DepotObligatoire);
                }

                if (produitGererEnStock)
                {
                    // A null, zero or negative quantity fails; for example, Quantite 0 on a
                    // stocked product gives QuantiteObligatoire.
                    if (detailAValider.Quantite == null || detailAValider.Quantite.Value <= 0)
                    {
                        br.AddError(() => detailAValider.Quantite, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        Common.BusinessErrorResCommon.ErreursCommunes.QuantiteObligatoire);
                    }
                }
            }
            return br;

        }


        /// <summary>
        /// Vérifie le stock disponible et retourne un businessResult en conséquence
        /// </summary>
        /// <param name="entretienDetail">Détail en cours de saisie</param>
        /// <param name="codeProduit">Code produit</param>
        /// <param name="stockDisponible">stock disponible</param>
        /// <param name="articleUtilise">article utilisé</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult VerifierStockProduitEntretien(EntretienDetail entretienDetail, string codeProduit,
            double stockDisponible, ProduitEntretien articleUtilise)
        {
            // This method adds warnings only, never errors.
            BusinessResult businessResult = new BusinessResult();
            // Without an article, or with an empty unit of stock, no check is made and the result
            // is empty.
            if (articleUtilise != null && !string.IsNullOrEmpty(articleUtilise.UniteStockId))
            {
                // Quantite is a double?, so when it is null every lifted comparison is false and
                // no warning is raised. The branches are tried in order: with stock 10 and
                // threshold 2, a quantity of 8 leaves exactly 2 and gives SeuilAlerteAtteint, 12
                // gives QuantiteSuperieurStock, 9 leaves 1 and gives SeuilAlerteDepasse, and 5
                // gives nothing.
                if ((entretienDetail.Quantite == stockDisponible) ||
                     (articleUtilise.GestionStock &&
                     ((stockDisponible - entretienDetail.Quantite) == articleUtilise.SeuilAlerteStock)))
                {
                    businessResult.AddWarning<double?>(() => entretienDetail.Quantite,
                        GC.GestionCom.BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint,
                        GC.GestionCom.BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint, new object[1] { codeProduit });
                }
                else if (entretienDetail.Quantite > stockDisponible)
                {
                    businessResult.AddWarning<double?>(() => entretienDetail.Quantite,
                        GC.GestionCom.BusinessErrorKindsGestionCom.Stock.QuantiteSuperieurStock,
                        GC.GestionCom.BusinessErrorResGestionCom.Stock.QuantiteSuperieurStock,
                        new object[1] { codeProduit });
                }
                else if (articleUtilise.GestionStock &&
                    ((stockDisponible - entretienDetail.Quantite) < articleUtilise.SeuilAlerteStock))
                {
                    businessResult.AddWarning<double?>(() => entretienDetail.Quantite,
                        GC.GestionCom.BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse,
                        GC.GestionCom.BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse, new object[1] { codeProduit });
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Determine le Type de saisie en regardant les operations d'un entretien
        /// </summary>
        /// <param name="entretien">Entretien</param>
        /// <returns>Cible d'entretien</returns>
        public static CibleEntretienEnum DeterminerCibleEntretienDepuisEntretien(Entretien entretien)
        {
            // The collections are tested in priority order: contents first, then equipment, then
            // buildings. An entretien holding both contents and equipment is therefore classed as
            // Contenu.
            if (entretien.ContenuGroupeContenant.Any())
            {
                return CibleEntretienEnum.Contenu;
            }

            if (entretien.Materiels.Any())
            {
                return CibleEntretienEnum.Materiel;
            }

            if (entretien.Batiments.Any())
            {
                return CibleEntretienEnum.Batiment;
            }

            // Matieres is the fallback when all three collections are empty, and ValiderEntete
            // does no element check for it.
            return CibleEntretienEnum.Matieres;
        }

        /// <summary>
        /// HashSet.Add returns false for an id already seen. With the ids A, B, A, the third item
        /// raises MaterielsMultiples, and an empty list gives an empty result.
        /// </summary>
        public static BusinessResult VerifierUniciteMateriel(List<EntretienMateriel> listeMateriel)
        {
            BusinessResult br = new BusinessResult();
            var hashSetMateriel = new HashSet<Guid>();
            foreach (var materielEntretenu in listeMateriel)
            {
                if (!hashSetMateriel.Add(materielEntretenu.MaterielId))
                {
                    br.AddError(() => materielEntretenu.MaterielId, BusinessErrorKindsCuverie.Entretiens.MaterielsMultiples, BusinessErrorResCuverie.Entretiens.MaterielsMultiples);
                    // The loop stops at the first repeat, so the result holds at most one error
                    // even when several ids are repeated.
                    break;
                }
            }

            return br;
        }

        /// <summary>
        /// Same check as for equipment, keyed on BatimentId: the first repeated building id gives
        /// one BatimentsMultiples error.
        /// </summary>
        public static BusinessResult VerifierUniciteBatiment(List<EntretienBatiment> listeBatiment)
        {
            BusinessResult br = new BusinessResult();
            var hashSetBatiment = new HashSet<Guid>();
            foreach (var batimentEntretenu in listeBatiment)
            {
                if (!hashSetBatiment.Add(batimentEntretenu.BatimentId))
                {
                    br.AddError(() => batimentEntretenu.BatimentId, BusinessErrorKindsCuverie.Entretiens.BatimentsMultiples, BusinessErrorResCuverie.Entretiens.BatimentsMultiples);
                    // Leaving the loop here limits the result to one error, attached to the first
                    // repeated item.
                    break;
                }
            }

            return br;
        }
    }
}
