/*
 * Reads and writes maintenance-product settings in Cuverie.PdtEntretien, always scoped to the
 * domain returned by CVInfos.RenvoyerDomaineId. Each public method builds its own BusinessResult,
 * opens a GCDataAccessSession bound to it and runs one SQL command. It completes the session only
 * while that result still reports success, and hands the result back to the caller. Both reads
 * join each settings row to GCGestCom.Produit for code, label, stock unit, family and visibility.
 * They then build objects through ChargerPdtEntretienDepuisDataReader, so that mapper's column
 * names must match both SELECT lists.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using GCCst = Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ProduitEntretienDAL
    {
        public static BusinessResult SauverProduitEntretien(ProduitEntretien produitEntretien)
        {
            BusinessResult result = new BusinessResult();

            string requete = "UPDATE Cuverie.PdtEntretien SET TypePdtEntretienId = @TYPEPDTENTRETIENID, " +
                            "GestionStock = @GESTIONSTOCK, SeuilAlerteStock = @SEUILALERTESTOCK " +
                            "WHERE DomaineId=@DOMAINEID AND ProduitId = @PRODUITID " +
                            "IF @@ROWCOUNT=0 " +
                            " BEGIN " +
                            "INSERT INTO Cuverie.PdtEntretien ( ProduitId, TypePdtEntretienId, GestionStock, SeuilAlerteStock, DomaineId) " +
                            "VALUES ( @PRODUITID, @TYPEPDTENTRETIENID, @GESTIONSTOCK, @SEUILALERTESTOCK, @DOMAINEID) " +
                            "END ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ProduitEntretienDAL)))
            {
                using (var dacFiltre = dataAccessSession.CreateSqlCommand(requete))
                {
                    dacFiltre.SetParam("TYPEPDTENTRETIENID", produitEntretien.TypePdtEntretienId);
                    dacFiltre.SetParam("GESTIONSTOCK", produitEntretien.GestionStock);
                    dacFiltre.SetParam("SEUILALERTESTOCK", produitEntretien.SeuilAlerteStock);
                    dacFiltre.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    dacFiltre.SetParam("PRODUITID", produitEntretien.Id);
                    dacFiltre.ExecuteNonQuery();
                }
                // Complete is reached only if the command left the result successful, so a failure
                // recorded in the result leaves the session uncompleted.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the settings row of one product in the current domain; the product row in
        /// GCGestCom.Produit is not touched by this statement.
        /// </summary>
        public static BusinessResult SupprimerProduitEntretien(Guid produitEntretienId)
        {
            BusinessResult result = new BusinessResult();

            string requete = "DELETE FROM Cuverie.PdtEntretien WHERE DomaineId=@DOMAINEID AND ProduitId = @PRODUITID";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ProduitEntretienDAL)))
            {
                using (var dacFiltre = dataAccessSession.CreateSqlCommand(requete))
                {
                    // The GCDataAccessSessionDelete scope receives the session, the command, the
                    // schema, the table name and the product id, and it is entered before the
                    // parameters are set and the command runs.
                    using (new GCDataAccessSessionDelete(dataAccessSession, dacFiltre, GCCst.SchemaBDDGC.Cuverie, GCCst.TablesGC.Cuverie.PdtEntretien, produitEntretienId))
                    {
                        dacFiltre.SetParam("PRODUITID", produitEntretienId);
                        dacFiltre.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        dacFiltre.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Only the first row is read, and Value stays null when no settings row exists for that
        /// product in the current domain.
        /// </summary>
        public static BusinessResult<ProduitEntretien> ChargerProduitEntretienParId(Guid produitEntretienId)
        {
            BusinessResult<ProduitEntretien> result = new BusinessResult<ProduitEntretien>();

            ProduitEntretien produitEntretien = null;

            string requete = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, pe.TypePdtEntretienId, " +
                                    "pe.GestionStock, pe.SeuilAlerteStock " +
                               "FROM Cuverie.PdtEntretien pe " +
                               "INNER JOIN GCGestCom.Produit pgc ON pgc.DomaineId = pe.DomaineId AND pgc.Id = pe.ProduitId " +
                               "WHERE pe.DomaineId = @DOMAINEID AND pe.ProduitId = @PRODUITID";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ProduitEntretienDAL)))
            {
                using (var dacFiltre = dataAccessSession.CreateSqlCommand(requete))
                {
                    dacFiltre.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    dacFiltre.SetParam("PRODUITID", produitEntretienId);
                    using (var reader = dacFiltre.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            produitEntretien = ChargerPdtEntretienDepuisDataReader(reader);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

                // Value is assigned whether or not the result succeeded, so callers must check
                // IsSuccess before trusting a null or partial value.
                result.Value = produitEntretien;
            }
            return result;
        }

        public static BusinessResult<List<ProduitEntretien>> ChargerProduitEntretienListeSelonFiltre(ProduitEntretienLookupFilter filtre)
        {

            BusinessResult<List<ProduitEntretien>> result = new BusinessResult<List<ProduitEntretien>>();

            List<ProduitEntretien> listePdtEntretien = new List<ProduitEntretien>();

            string requete = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, pe.TypePdtEntretienId, " +
                                    "pe.GestionStock, pe.SeuilAlerteStock " +
                             "FROM Cuverie.PdtEntretien pe " +
                             "INNER JOIN GCGestCom.Produit pgc ON pgc.DomaineId = pe.DomaineId AND pgc.Id = pe.ProduitId " +
                             "WHERE (pe.DomaineId = @DOMAINEID) {0} " +
                             "ORDER BY pgc.Code";

            string whereAdd = "";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ProduitEntretienDAL)))
            {
                // Each condition here must match the one guarding its parameter further down; a
                // clause added without its parameter, or the reverse, would break the command.
                if (filtre != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(filtre.TypePdtEntretienId))
                    {
                        whereAdd += " AND (pe.TypePdtEntretienId = @TYPEPDTENTRETIENID)";
                    }
                    if (!GuidHelper.IsNullOrEmpty(filtre.FamilleProduitId))
                    {
                        whereAdd += " AND (pgc.FamPdtId = @FAMPDTID)";
                    }
                    // A false GestionStock adds no condition, so it means "any stock setting"
                    // rather than "only products without stock management".
                    if (filtre.GestionStock)
                    {
                        whereAdd += " AND (pe.GestionStock = @GESTIONSTOCK)";
                    }
                    // When unusable products are excluded, @VISIBILITE is later given
                    // InclureInutilisable itself, which is false inside that branch, so rows must
                    // have Visibilite = false.
                    if (!filtre.InclureInutilisable)
                    {
                        whereAdd += " AND (pgc.Visibilite = @VISIBILITE)";
                    }
                }

                // Only the fixed clause strings above are formatted into the query, while every
                // filter value travels as a parameter.
                requete = string.Format(CultureInfo.InvariantCulture, requete, whereAdd);

                using (var dacFiltre = dataAccessSession.CreateSqlCommand(requete))
                {
                    dacFiltre.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    if (filtre != null)
                    {
                        if (!GuidHelper.IsNullOrEmpty(filtre.TypePdtEntretienId))
                        {
                            dacFiltre.SetParam("TYPEPDTENTRETIENID", filtre.TypePdtEntretienId);
                        }
                        if (!GuidHelper.IsNullOrEmpty(filtre.FamilleProduitId))
                        {
                            dacFiltre.SetParam("FAMPDTID", filtre.FamilleProduitId);
                        }
                        if (filtre.GestionStock)
                        {
                            dacFiltre.SetParam("GESTIONSTOCK", filtre.GestionStock);
                        }
                        if (!filtre.InclureInutilisable)
                        {
                            dacFiltre.SetParam("VISIBILITE", filtre.InclureInutilisable);
                        }
                    }
                    using (var reader = dacFiltre.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listePdtEntretien.Add(ChargerPdtEntretienDepuisDataReader(reader));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

                result.Value = listePdtEntretien;
            }
            return result;
        }

        /// <summary>
        /// Maps one joined row to a ProduitEntretien. Family, type and alert threshold are read as
        /// nullable, so a missing value stays null instead of failing. Visibilite is turned into
        /// Inutilisable by LectureEtConversionDonnees.LitDataReaderInutilisable, with false passed
        /// as its last argument.
        /// </summary>
        internal static ProduitEntretien ChargerPdtEntretienDepuisDataReader(DataAccessReaderResult reader)
        {
            return new ProduitEntretien()
            {
                Id = reader.GetValue<Guid>("Id"),
                Code = reader.GetStringValue("Code"),
                Libelle = reader.GetStringValue("LibelleCourt"),
                UniteStockId = reader.GetStringValue("UniteStockId"),
                FamilleProduitId = reader.GetNullableValue<Guid>("FamPdtId"),
                Inutilisable = LectureEtConversionDonnees.LitDataReaderInutilisable(reader, "Visibilite", false),
                TypePdtEntretienId = reader.GetNullableValue<Guid>("TypePdtEntretienId"),
                GestionStock = reader.GetValue<bool>("GestionStock"),
                SeuilAlerteStock = reader.GetNullableValue<double>("SeuilAlerteStock")
            };
        }

    }
}
