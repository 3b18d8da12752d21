/*
 * Rules for cuvées. One method copies each cuvée into a ProduitCarac entry tagged with the Cuvee
 * notion. The other validates a cuvée's code and libellé and records each failure in the caller's
 * BusinessResult. Neither returns a value; both write into objects the caller passes.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Collections.Generic;
    using Data;
    using GestionCom.Produits;
    using GC.Common;

    /// <summary>
    /// Règles pour une cuvee
    /// </summary>
    public static class CuveeRules
    {
        /// <summary>
        /// Traiter la transformer cuvée en produit caractériqué
        /// </summary>
        /// <param name="uneListeCuvee">liste des cuvées à transformé</param>
        /// <param name="uneListeProduitCarac">liste des produits caractérisés en sortie</param>
        public static void TransformerListeCuveeVersListeProduitCarac(IList<Cuvee> uneListeCuvee, IList<ProduitCarac> uneListeProduitCarac)
        {
            // Does nothing if either list is null. Otherwise it appends one entry per cuvée, in
            // order, after any items already in the output list, and each entry keeps the cuvée's
            // Id.
            if (uneListeCuvee != null && uneListeProduitCarac != null)
            {
                foreach (Cuvee uneCuvee in uneListeCuvee)
                {
                    ProduitCarac produitCarac = new ProduitCarac
                    {
                        Objet = ProduitCst.CompoCodeNotion.Cuvee,
                        Code = uneCuvee.Code,
                        Libelle = uneCuvee.Libelle,
                        Id = uneCuvee.Id,
                    };

                    uneListeProduitCarac.Add(produitCarac);
                }
            }
        }

        /// <summary>
        /// Reports problems by adding errors to gestionErreur rather than throwing; notionCuvee is
        /// passed as a message argument of the libellé error.
        /// </summary>
        public static void ControlerCuvee(Cuvee entiteAValider, string notionCuvee, int lgCaracCompoCode, BusinessResult gestionErreur)
        {
            Requires.NotNull(gestionErreur, "gestionErreur");

            if (entiteAValider.Code.IsNullOrEmptyWithTrim())
            {
                gestionErreur.AddError(
                    () => entiteAValider.Code,
                    BusinessErrorKindsGestionCom.Cuvee.LibCodeObligatoire,
                    BusinessErrorResGestionCom.Cuvee.LibCodeObligatoire);
                // With no code, the libellé and length checks are skipped, so only one error is
                // reported.
                return;
            }

            if (entiteAValider.Libelle.IsNullOrEmptyWithTrim())
            {
                gestionErreur.AddError(
                    () => entiteAValider.Libelle,
                    BusinessErrorKindsGestionCom.Cuvee.LibCuveeObligatoire,
                    BusinessErrorResGestionCom.Cuvee.LibCuveeObligatoire,                    
                    notionCuvee);
            }

            // A length of 0 disables this check. Example: with lgCaracCompoCode 3, the code "AB"
            // adds an error and "ABC" passes.
            if (lgCaracCompoCode != 0 && entiteAValider.Code.Length != lgCaracCompoCode)
            {
                gestionErreur.AddError(
                    () => entiteAValider.Code,
                    BusinessErrorKindsGestionCom.Cuvee.LongeurCaractIncorrecte,
                    BusinessErrorResGestionCom.Cuvee.LongeurCaractIncorrecte,
                    lgCaracCompoCode);
            }
        }
    }
}
