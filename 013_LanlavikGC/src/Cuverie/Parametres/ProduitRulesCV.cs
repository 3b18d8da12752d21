using Lanlavik.Data;
using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles de gestion sur les produits
    /// </summary>
    public static class ProduitRulesCV
    {
        /// <summary>
        /// Initialise le produit métier.
        /// </summary>
        /// <param name="produitAInitialiser">Produit à initialiser</param>
        public static void Initialiser(Produit produitAInitialiser)
        {
            produitAInitialiser.Id = Guid.NewGuid();
            // New products default to wine, which is also one of the types that allow a product
            // family.
            produitAInitialiser.TypeProduitId = CuverieCst.TypeProduit.VIN;
        }

        /// <summary>
        /// Effectue les contrôles des attributs
        /// </summary>
        public static void Controler(Produit produitAControler, BusinessResult br)
        {
            // Controle que le code est renseigné
            if (StringHelperGc.IsNullOrEmptyWithTrim(produitAControler.Code))
            {
                br.EntitiesRef[produitAControler].PropertiesRef["Code"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire
                                           , BusinessViolationLevel.Error
                                           , ErreursCommunesCV.CodeObligatoire);
            }

            // le libellé est renseigné
            if (StringHelperGc.IsNullOrEmptyWithTrim(produitAControler.Libelle))
            {
                br.EntitiesRef[produitAControler].PropertiesRef["Libelle"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire
                           , BusinessViolationLevel.Error
                           , ErreursCommunesCV.LibelleObligatoire);
            }

            // le type produit est renseigné
            if (StringHelperGc.IsNullOrEmptyWithTrim(produitAControler.TypeProduitId))
            {
                br.EntitiesRef[produitAControler].PropertiesRef["TypeProduitId"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire
                            , BusinessViolationLevel.Error
                            , ErreursCommunesCV.TypeProduitObligatoire);
            }

            // la coherence entre couleur et type de produit
            if (produitAControler.TypeProduitId == CuverieCst.TypeProduit.DRAB ||
                produitAControler.TypeProduitId == CuverieCst.TypeProduit.DRAR)
            {
                // A missing colour skips the colour check.
                if (String.IsNullOrEmpty(produitAControler.CouleurId) == false)
                {
                    if (String.Equals(produitAControler.TypeProduitId, RecolteRules.DonnerProduitDeriveIdDRACouleur(produitAControler.CouleurId)) == false)
                    {
                        // A mismatch is only a warning, so the product can still be saved with a
                        // colour that disagrees with its DRA type.
                        br.EntitiesRef[produitAControler].PropertiesRef["TypeProduitId"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire
                                    , BusinessViolationLevel.Warning
                                    , BusinessErrorResCuverie.Produit.CouleurDifferenteTypeProduit);
                    }
                }
            }
        }
        
        /// <summary>
        /// Vérifie que le code du produit en cours de validation n'existe pas déjà
        /// dans une autre ligne de ProduitCuverie
        /// </summary>
        /// <param name="produitAControler">Produit à valider</param>
        /// <param name="listeProduits">Liste des produits déjà existant</param>
        /// <param name="br">Résultat de la validation</param>
        public static void ControlerUniciteCode(Produit produitAControler, IEnumerable<Produit> listeProduits, BusinessResult br)
        {
            // ... le code du Produit est unique
            Lanlavik.GC.Cuverie.Produit produitExistant = listeProduits.Where(produit => (produit.Code.Equals(produitAControler.Code.Trim(), StringComparison.CurrentCultureIgnoreCase))).FirstOrDefault();
            // The lookup does not exclude the product itself, so the caller must pass a list
            // without the product being checked; otherwise an edit always reports a duplicate. A
            // null Code in the list or on the product throws.
            if (produitExistant != null)
            {
                br.EntitiesRef[produitAControler].PropertiesRef["Code"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error,
                                   Common.BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, produitAControler.Code);
            }
        }

        /// <summary>
        ///  Vérifie que le libellé du produit en cours de validation n'existe pas déjà
        ///  dans une autre ligne de ProduitCuverie
        /// </summary>
        /// <param name="produitAControler">Produit à valider</param>
        /// <param name="listeProduits">Liste des produits déjà existant</param>
        /// <param name="br">Résultat de la validation</param>
        public static void ControlerUniciteLibelle(Produit produitAControler, IEnumerable<Produit> listeProduits, BusinessResult br)
        {
            // ... le libellé de Produit est unique
            Lanlavik.GC.Cuverie.Produit produitExistant = listeProduits.Where(produit => (produit.Libelle.Equals(produitAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase))).FirstOrDefault();
            // The same rule applies as for the code: the list must exclude the product itself, and
            // a null label throws.
            if (produitExistant != null)
            {
                br.EntitiesRef[produitAControler].PropertiesRef["Libelle"].Violations.Add(Common.BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessViolationLevel.Error,
                                       Common.BusinessErrorResCommon.ErreursCommunes.LibelleExisteDeja, produitAControler.Libelle);
            }
        }

        /// <summary>
        /// Test si le typeProduit appartient à la liste [VIN, AUTRE]
        /// </summary>
        /// <param name="typeProduitId">l'id du TypeProduit à tester</param>
        /// <returns>Vrai si le typeProduit appartient à la liste [VIN, AUTRE]</returns>
        public static bool EstTypeProduitAutorisantFamPdt(string typeProduitId)
        {
            // This comparison is ordinal and case-sensitive, unlike the lookups below, which
            // ignore case.
            return CuverieCst.TypeProduit.VIN.Equals(typeProduitId) || CuverieCst.TypeProduit.AUTRE.Equals(typeProduitId);
        }

        /// <summary>
        /// Donne le le type de mouvement ComptaMat en fonction du TypeProduit
        /// </summary>
        /// <param name="typeProduit">Type de produit de la cuvaison</param>
        /// <returns>Le type de mouvement ComptaMat</returns>
        public static string DonnerTypeMvtComptaMat(string typeProduit)
        {
            // Types not in either list get an empty string, whereas the derived-product lookup
            // returns null.
            if (String.Equals(typeProduit, CuverieCst.TypeProduit.VIN, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.MvtComptaMatType.VinAlc.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.MOUT, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(typeProduit, CuverieCst.TypeProduit.RAIS, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(typeProduit, CuverieCst.TypeProduit.LIES, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(typeProduit, CuverieCst.TypeProduit.LIQTI, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(typeProduit, CuverieCst.TypeProduit.DPLC, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(typeProduit, CuverieCst.TypeProduit.RBCH, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le produit dérive en fonction du type de produit de la cuvaison
        /// </summary>
        /// <param name="typeProduit">Type de produit de la cuvaison</param>
        /// <returns>Le type de produit dérivé</returns>
        public static string DonnerProduitDerive(string typeProduit)
        {
            if (String.Equals(typeProduit, CuverieCst.TypeProduit.MOUT, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.Mout.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.RAIS, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.Raisin.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.LIES, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.Lie.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.LIQTI, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.LiqueurTirage.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.DPLC, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.DPLC.GetDataValue();
            }
            else if (String.Equals(typeProduit, CuverieCst.TypeProduit.RBCH, StringComparison.OrdinalIgnoreCase))
            {
                return ComptaMat.Parametre.ParametreCst.ProduitDerive.Rebeche.GetDataValue();
            }
            else
            {
                // Null (not empty) means there is no derived product; wine falls here too, because
                // only the non-wine movement types have one.
                return null;
            }
        }
    }
}
