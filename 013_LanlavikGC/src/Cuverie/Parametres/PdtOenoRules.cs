/*
 * Business rules for oenological products (PdtOeno). Each control method builds and returns its
 * own BusinessResult instead of filling one passed in, except VerifierStockArticle, which writes
 * warnings into the caller's result. The rules cover required fields, non-negative quantities and
 * stock settings. Others filter a product list, warn about stock levels when a quantity is used,
 * block changes to conversion data once stored, and tell which treatment types feed particular
 * registers. GestionStock links several of these rules: it makes a stock unit and a conversion
 * coefficient required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class PdtOenoRules {
        /// <summary>
        /// typeTraitement may be null. In that case the accounting-movement rule at the end is
        /// skipped.
        /// </summary>
        public static BusinessResult Controler(PdtOeno pdtOenoAControler, TypeTraitementPdtOeno typeTraitement) {
            var bizRes = new BusinessResult();
            if (pdtOenoAControler == null) {
                throw new ArgumentNullException("pdtOenoAControler");
            }
            if (pdtOenoAControler.FamPdtId == null) {
                bizRes.AddError(() => pdtOenoAControler.FamPdtId,
                                BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                                BusinessErrorResCommon.ErreursCommunes.FamilleProduitIdObligatoire);
            }
            if (pdtOenoAControler.Code.IsNullOrEmpty()) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["Code"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }
            if (pdtOenoAControler.Libelle.IsNullOrEmpty()) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["Libelle"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
            if (pdtOenoAControler.UniteUtilPdtOenoId.IsNullOrEmpty()) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["UniteUtilPdtOenoId"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.UniteUtilisationObligatoire);
            }
            if (pdtOenoAControler.DosePreconisee != null && pdtOenoAControler.DosePreconisee < 0) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["DosePreconisee"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.DosePreconiseePositive);
            }
            if (pdtOenoAControler.DoseHomologuee != null && pdtOenoAControler.DoseHomologuee < 0) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["DoseHomologuee"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.DoseHomologueePositive);
            }
            // With stock management on, a stock unit and a non-zero coefficient are both required.
            // A negative coefficient fails the positivity rule below instead, so each bad
            // coefficient gives exactly one violation. With management off, a missing or zero
            // coefficient is accepted.
            if (pdtOenoAControler.GestionStock && pdtOenoAControler.UniteStockId.IsNullOrEmpty()) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["UniteStockId"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Produit.UniteStockObligatoire);
            }
            if (pdtOenoAControler.GestionStock && (pdtOenoAControler.CoeffConversion == null || pdtOenoAControler.CoeffConversion == 0)) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["CoeffConversion"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.CoeffConversionObligatoire);
            }
            if (pdtOenoAControler.CoeffConversion != null && pdtOenoAControler.CoeffConversion < 0) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["CoeffConversion"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.CoeffConversionPositif);
            }
            if (pdtOenoAControler.SeuilAlerteStock != null && pdtOenoAControler.SeuilAlerteStock < 0) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["SeuilAlerteStock"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Produit.SeuilAlertePositif);
            }
            // A treatment type that records material-accounting movements needs the product to
            // have stock management enabled.
            if (typeTraitement != null && typeTraitement.MouvementeComptaMat && !pdtOenoAControler.GestionStock) {
                bizRes.EntitiesRef[pdtOenoAControler].PropertiesRef["GestionStock"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProduitsOenologiques.GestionStockObligatoire);
            }

            return bizRes;
        }

        public static void Initialiser(PdtOeno pdtOenoAInitialiser) {
            pdtOenoAInitialiser.Id = Guid.NewGuid();
            pdtOenoAInitialiser.GestionStock = false;
        }

        public static PdtOeno DupliquerEntitePdtOeno(PdtOeno pdtOenoADupliquer) {
            var entiteDupliquee = new PdtOeno();
            CloneableManager.DeepCopy(pdtOenoADupliquer, entiteDupliquee);
            return entiteDupliquee;
        }

        /// <summary>
        /// The result is a deferred LINQ query, so filtre is read when the result is enumerated,
        /// not when this method returns. Each criterion applies only when set: a null family or
        /// type, a false GestionStock, or an empty treatment id leave it out. The treatment id is
        /// compared without regard to case. Unusable products are excluded unless
        /// InclureInutilisables is true.
        /// </summary>
        public static IEnumerable<PdtOeno> FiltrerListeProduitsOenologiques(IEnumerable<PdtOeno> listeProduitsOenologiques,
                                                                            PdtOenoLookupFilter filtre) {
            return listeProduitsOenologiques.Where(pdtOeno =>
                                                   (!filtre.FamPdtId.HasValue || pdtOeno.FamPdtId.IsEqual(filtre.FamPdtId)) &&
                                                   (!filtre.GestionStock || pdtOeno.GestionStock) &&
                                                   (!filtre.TypePdtOenoId.HasValue ||
                                                    pdtOeno.TypePdtOenoId.IsEqual(filtre.TypePdtOenoId)) &&
                                                   (string.IsNullOrEmpty(filtre.TypeTraitementPdtOenoId) ||
                                                    string.Equals(pdtOeno.TypeTraitementPdtOenoId,
                                                                  filtre.TypeTraitementPdtOenoId,
                                                                  StringComparison.OrdinalIgnoreCase)) &&
                                                   (filtre.InclureInutilisables || !pdtOeno.Inutilisable));
        }

        /// <summary>
        /// Adds at most one Warning, never an Error, on the property named by nomProprieteQte of
        /// entity. Nothing happens without an article or without a stock unit. Because &amp;&amp;
        /// binds tighter than ||, using exactly the available stock triggers the threshold-reached
        /// warning even without GestionStock. A null SeuilAlerteStock makes both threshold
        /// comparisons false. With stock 10 and threshold 3: 7 gives reached, 8 gives exceeded, 12
        /// gives over-stock, and 10 gives reached.
        /// </summary>
        public static void VerifierStockArticle(double quantite, object entity, double stockDisponible,
                                                PdtOeno articleUtilise, string nomProprieteQte,
                                                BusinessResult gestionErreurs) {
            if (articleUtilise != null && !string.IsNullOrEmpty(articleUtilise.UniteStockId)) {
                if (quantite == stockDisponible || articleUtilise.GestionStock &&
                    stockDisponible - quantite == articleUtilise.SeuilAlerteStock) {
                    gestionErreurs.EntitiesRef[entity].PropertiesRef[nomProprieteQte].
                        Violations.Add(
                                       BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint,
                                       BusinessViolationLevel.Warning,
                                       BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint, articleUtilise.Code);
                }
                else if (quantite > stockDisponible) {
                    gestionErreurs.EntitiesRef[entity].PropertiesRef[nomProprieteQte].
                        Violations.Add(
                                       BusinessErrorKindsGestionCom.Stock.QuantiteSuperieurStock,
                                       BusinessViolationLevel.Warning,
                                       BusinessErrorResGestionCom.Stock.QuantiteSuperieurStock, articleUtilise.Code);
                }
                else if (articleUtilise.GestionStock && stockDisponible - quantite < articleUtilise.SeuilAlerteStock) {
                    gestionErreurs.EntitiesRef[entity].PropertiesRef[nomProprieteQte].
                        Violations.Add(
                                       BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse,
                                       BusinessViolationLevel.Warning,
                                       BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse, articleUtilise.Code);
                }
            }
        }

        /// <summary>
        /// A product that still holds stock, positive or negative, must keep GestionStock on. A
        /// null or zero stock passes.
        /// </summary>
        public static BusinessResult ControlerProduitAvecNotionStock(PdtOeno pdtOenoAVerifier,
                                                                     double? stockPdtOeno) {
            var bizRes = new BusinessResult();
            if (stockPdtOeno != null && stockPdtOeno.Value != 0 && !pdtOenoAVerifier.GestionStock) {
                bizRes.AddError(
                                () => pdtOenoAVerifier.GestionStock,
                                BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                                BusinessErrorResCuverie.ErreursCommunesCV.GestionStockObligatoire);
            }
            return bizRes;
        }

        /// <summary>
        /// Compares the edited product with the stored one. A change in CoeffConversion or in the
        /// usage unit is rejected as non-modifiable. Two null coefficients count as equal under the
        /// lifted != operator. Both arguments must be non-null.
        /// </summary>
        public static BusinessResult ValiditeModificationProduitOenologique(PdtOeno produitOenologique, PdtOeno produitOenologiqueEnBase) {
            var bizRes = new BusinessResult();

            if (produitOenologique.CoeffConversion != produitOenologiqueEnBase.CoeffConversion) {
                bizRes.AddError(
                                () => produitOenologique.CoeffConversion,
                                BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable,
                                BusinessErrorResGestionCom.MessageDonneeUtilisee.ModificationProduitImpossible);
            }
            if (!produitOenologique.UniteUtilPdtOenoId.IsEqual(produitOenologiqueEnBase.UniteUtilPdtOenoId)) {
                bizRes.AddError(
                                () => produitOenologique.UniteUtilPdtOenoId,
                                BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable,
                                BusinessErrorResGestionCom.MessageDonneeUtilisee.ModificationProduitImpossible);
            }
            
            return bizRes;
        }

        /// <summary>
        /// A null product returns false. The comparison ignores case.
        /// </summary>
        public static bool EstTypeTraitementAlimenteRegistreCharbon(PdtOeno pdtOeno) {
            return pdtOeno != null &&
                   string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DETAC,
                                 StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for the ACID or DESAC treatment types, compared without regard to case. A null
        /// product returns false.
        /// </summary>
        public static bool EstTypeTraitementAlimenteRegistreAcidite(PdtOeno pdtOeno) {
            return pdtOeno != null &&
                   (string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.ACID,
                                  StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DESAC,
                                  StringComparison.OrdinalIgnoreCase));
        }
    }
}
