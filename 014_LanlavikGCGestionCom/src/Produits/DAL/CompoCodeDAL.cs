/*
 * Reads the product-code structure rows of GcGestCom.PdxStruc for the current domain, which
 * GCService.RenvoyerDomaine supplies to both queries. One method asks SQL whether a row with a
 * given element type exists and turns the 0/1 answer into a bool. The other loads every row of the
 * domain into CompoCodeElement objects. Each method opens its own GCDataAccessSession bound to the
 * caller's BusinessResult, runs a single query, and calls Complete on the session only when that
 * result still reports success.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    /// <summary>
    /// Classe de gestion des types de compositions de code.
    /// </summary>
    public static class CompoCodeDAL
    {
        /// <summary>
        /// Retourne une valeur indiquant si une notion est présente dans la composition du code produit.
        /// </summary>
        /// <param name="notion">La notion à rechercher.</param>
        /// <param name="businessResult">Résultat de traitement.</param>
        /// <returns>Valeur indiquant si la notion est présente.</returns>
        public static bool CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion notion, BusinessResult businessResult)
        {
            // Stays false unless a row is read, so the method reports "not present" when nothing
            // comes back.
            bool estPresente = false;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(CompoCodeDAL)))
            {
                // The IF EXISTS form yields a single row holding the literal 1 or 0, so the caller
                // reads one scalar rather than a set of structure rows.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"IF EXISTS  (SELECT NrOrdre FROM GcGestCom.PdxStruc 
							                                              WHERE DomaineId=@DOMAINEID AND TypeElement=@TYPEELT) 
											                                    SELECT 1 
											                                ELSE
											                                    SELECT 0"))
                {
                    // Filtering by domain means the same element type can be present for one
                    // domain and absent for another.
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // Each case passes the matched notion's stored value from
                    // EnumHelper.GetDataValue as @TYPEELT; a notion outside these twelve cases
                    // sets no type parameter at all.
                    switch (notion)
                    {
                        case ProduitCst.CompoCodeNotion.AuxilTechni:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.AuxilTechni));
                            break;
                        case ProduitCst.CompoCodeNotion.Couleur:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Couleur));
                            break;
                        case ProduitCst.CompoCodeNotion.Taille:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Taille));
                            break;
                        case ProduitCst.CompoCodeNotion.Genre:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Genre));
                            break;
                        case ProduitCst.CompoCodeNotion.Classe:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Classe));
                            break;
                        case ProduitCst.CompoCodeNotion.Nuance:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Nuance));
                            break;
                        case ProduitCst.CompoCodeNotion.QualiteTraiteInto:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.QualiteTraiteInto));
                            break;
                        case ProduitCst.CompoCodeNotion.Etiquetage:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Etiquetage));
                            break;
                        case ProduitCst.CompoCodeNotion.Presentation:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Presentation));
                            break;
                        case ProduitCst.CompoCodeNotion.ReproductionBovine:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.ReproductionBovine));
                            break;
                        case ProduitCst.CompoCodeNotion.TypeArticle:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.TypeArticle));
                            break;
                        case ProduitCst.CompoCodeNotion.Espece:
                            cmd.SetParam(ParametresSQLProduit.CompoCode.TypeElt.ParameterName, EnumHelper.GetDataValue(ProduitCst.CompoCodeNotion.Espece));
                            break;
                    }

                    // The reader is disposed before the session decides whether to complete.
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The cast to int matches the SELECT 1 / SELECT 0 literal: a matching
                            // row gives 1, so estPresente becomes true, and 0 leaves it false.
                            estPresente = (((int)reader[0] == 1) ? true : false);
                        }
                    }
                }

                // Complete runs only when the business result is still successful; otherwise the
                // session is disposed without it.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estPresente;
        }

        /// <summary>
        /// Retourne les éléments définis comme constiutif du code.
        /// </summary>
        /// <param name="businessResult">Résultat de traitement.</param>
        /// <returns>Les éléments qui compose le code.</returns>
        public static List<CompoCodeElement> CompositionCode(BusinessResult businessResult)
        {
            // Declared outside the loop because it serves as the out target of EnumHelper.Parse on
            // each row.
            ProduitCst.CompoCodeNotion typeElt;
            // Created up front so callers receive an empty list, never null, when the domain has
            // no structure rows.
            List<CompoCodeElement> elts = new List<CompoCodeElement>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(CompoCodeDAL)))
            {
                // There is no ORDER BY, so rows arrive in server order; NrOrdre is read into each
                // element but the list is not sorted by it.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"SELECT Id, NrOrdre, TypeElement, Libelle, NbCaractere FROM GcGestCom.PdxStruc WHERE DomaineId=@DOMAINEID"))
                {
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CompoCodeElement elt = new CompoCodeElement();
                            // Each column is read through LitDataReader with a value of its type
                            // passed as the last argument: Guid.Empty, 0 or null.
                            elt.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                            elt.NrOrdre = LectureEtConversionDonnees.LitDataReader(reader, ParametresSQLProduit.CompoCode.NrOrdre.ColumnName, 0);
                            elt.Libelle = LectureEtConversionDonnees.LitDataReader<string>(reader, ParametresSQLProduit.CompoCode.Libelle.ColumnName, null);
                            elt.NbCar = LectureEtConversionDonnees.LitDataReader(reader, "NbCaractere", 0);
                            // The TypeElement text, the same column that CompositionCodeAvecNotion
                            // filters on with GetDataValue values, is parsed back into a
                            // CompoCodeNotion.
                            EnumHelper.Parse(LectureEtConversionDonnees.LitDataReader(reader, "TypeElement", ""), out typeElt);
                            elt.TypeElt = typeElt;

                            elts.Add(elt);
                        }
                    }
                }

                // As in CompositionCodeAvecNotion, the session is completed only on a successful
                // business result.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The list holds one element per PdxStruc row of the domain, in the order the reader
            // returned them.
            return elts;
        }
    }
}
