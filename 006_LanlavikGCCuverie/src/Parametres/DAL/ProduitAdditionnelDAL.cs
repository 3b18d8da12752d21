/*
 * Stores and reads the extra attributes of additional products. Cuverie.PdtAdditionnel holds the
 * type, the stock-tracking flag and the alert threshold, while code, label, unit, family and
 * visibility come from GCGestCom.Produit. Saving is a single update-or-insert batch keyed by
 * domain and product id. Both loads join the two tables and build each PdtAdditionnel through
 * ChargerProduitAdditionnelDepuisDataReader. Every query is limited to the current domain from
 * CVInfos, and each method completes its GCDataAccessSession only while its BusinessResult is
 * successful.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common.Business;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>DAL : les produits additionnels.</summary>
    public static class ProduitAdditionnelDAL
    {
        #region Sauvegarde

        #region SauverProduitAdditionnel

        /// <summary>Enregistre un produit additionnel.</summary>
        /// <param name="produitAdditionnel">Le produit additionnel.</param>
        /// <returns>Le résultat de l'enregistrement.</returns>
        public static BusinessResult SauverProduitAdditionnel(PdtAdditionnel produitAdditionnel)
        {
            var resultat = new BusinessResult();

            #region req 505 : sauver produit additionnel

            // The UPDATE runs first, and when it touches no row @@ROWCOUNT is 0 and the INSERT
            // creates one, so saving the same product twice leaves a single row. Only
            // PdtAdditionnel is written, and the loads below, which use inner joins, find it only
            // if the matching GCGestCom.Produit row exists.
            string requete = "UPDATE Cuverie.PdtAdditionnel " +
                             "SET TypePdtAdditionnelId = @TYPEPDTADDITIONNELID, GestionStock = @GESTIONSTOCK, " +
                             "SeuilAlerteStock = @SEUILALERTESTOCK " +
                             "WHERE DomaineId=@DOMAINEID AND ProduitId = @PRODUITID " +
                             "IF @@ROWCOUNT=0 " +
                             " BEGIN " +
                             " INSERT INTO Cuverie.PdtAdditionnel " +
                             " ( ProduitId, TypePdtAdditionnelId, GestionStock, SeuilAlerteStock, DomaineId) " +
                             " VALUES " +
                             " ( @PRODUITID, @TYPEPDTADDITIONNELID, @GESTIONSTOCK, @SEUILALERTESTOCK, @DOMAINEID) " +
                             " END ";

            using (var session = new GCDataAccessSession(resultat, typeof(ProduitAdditionnelDAL)))
            {
                using (var dataAccessCommand = session.CreateSqlCommand(requete))
                {
                    // Paramètres de base
                    dataAccessCommand.SetParam("PRODUITID", produitAdditionnel.Id);
                    // The type is stored in EnumHelper.GetDataValue form, which the reader turns
                    // back with GetValueOfEnum.
                    dataAccessCommand.SetParam("TYPEPDTADDITIONNELID", Lanlavik.Data.EnumHelper.GetDataValue(produitAdditionnel.TypePdtAdditionnel));
                    dataAccessCommand.SetParam("GESTIONSTOCK", produitAdditionnel.GestionStock);
                    // SeuilAlerteStock may be null, matching the nullable double that the reader
                    // maps it back to.
                    dataAccessCommand.SetParam("SEUILALERTESTOCK", produitAdditionnel.SeuilAlerteStock);

                    // Paramètres spécifiques
                    dataAccessCommand.SetParam("DOMAINEID", Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId());

                    // The affected row count is not inspected, and success is judged from resultat
                    // alone.
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            #endregion

            return resultat;
        }

        #endregion

        #endregion

        #region chargement

        #region charger les proudits additionnels selon l'id

        /// <summary>Charger les produits additionnels selon l'id de produit additionnel.</summary>
        /// <param name="produitAdditionnelId">L'id du produit additionnel.</param>
        /// <returns>Le produit additionnel.</returns>
        public static BusinessResult<PdtAdditionnel> ChargerProduitAdditionnelParId(Guid produitAdditionnelId)
        {
            var resultat = new BusinessResult<PdtAdditionnel>();
            // This stays null when no row matches, so the result then carries a null Value.
            PdtAdditionnel produitAdditionnel = null;

            #region req 510: rechercher les produits additionnels par id

            // The inner join drops a PdtAdditionnel row whose GCGestCom.Produit row is missing in
            // the same domain.
            string requete = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, pa.TypePdtAdditionnelId, pa.GestionStock, pa.SeuilAlerteStock " +
                             "FROM Cuverie.PdtAdditionnel pa " +
                             "INNER JOIN GCGestCom.Produit pgc " +
                             "ON pgc.DomaineId = pa.DomaineId AND " +
                             "pgc.Id = pa.ProduitId " +
                             "WHERE pa.DomaineId = @DOMAINEID AND " +
                             "pa.ProduitId = @PRODUITID";

            using (var session = new GCDataAccessSession(resultat, typeof(ProduitAdditionnelDAL)))
            {
                // Lecture
                using (var dataAccessCommand = session.CreateSqlCommand(requete))
                {
                    dataAccessCommand.SetParam("DOMAINEID", Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId());
                    dataAccessCommand.SetParam("PRODUITID", produitAdditionnelId);

                    using (var result = dataAccessCommand.ExecuteReader())
                    {
                        // Lire une seule ligne pour "remplir" une instance de produit additionnel
                        if (result.Read())
                        {
                            // Only the first row is used, and any further row for the same domain
                            // and product would be ignored.
                            produitAdditionnel = ChargerProduitAdditionnelDepuisDataReader(result);
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                // Assigned after the Complete check but still inside the session scope, and set
                // whether or not the result is successful.
                resultat.Value = produitAdditionnel;
            }

            #endregion

            return resultat;
        }

        #endregion

        #region charger les produits additionnels en fonction du filtre

        /// <summary>Charger les produits additionnels selon le filtre saisi.</summary>
        /// <param name="filtre">Le filtre de recherche.</param>
        /// <returns>La liste des produits additionnels.</returns>
        public static BusinessResult<List<PdtAdditionnel>> ChargerProduitAdditionnelListeSelonFiltre(PdtAdditionnelLookupFilter filtre)
        {
            var resultat = new BusinessResult<List<PdtAdditionnel>>();
            var lstPdtAdd = new List<PdtAdditionnel>();

            #region req 501: rechercher les produits additionnels selon filtre

            // The {0} slot receives the fragments built below, and ORDER BY pgc.Code sorts the
            // returned list.
            string requete = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.UniteStockId, pgc.FamPdtId, pgc.Visibilite, pa.TypePdtAdditionnelId, pa.GestionStock, pa.SeuilAlerteStock " +
                             "FROM Cuverie.PdtAdditionnel pa " +
                             "INNER JOIN GCGestCom.Produit pgc " +
                             "ON pgc.DomaineId = pa.DomaineId AND " +
                             "pgc.Id = pa.ProduitId " +
                             "WHERE pa.DomaineId = @DOMAINEID {0} ORDER BY pgc.Code";

            using (var session = new GCDataAccessSession(resultat, typeof(ProduitAdditionnelDAL)))
            {
                // Fragments and parameters are added in two separate passes guarded by the same
                // conditions, so a change to one pass has to be mirrored in the other to keep each
                // @name paired with its value.
                string filtreWhere = "";

                // Filtre
                if (filtre != null)
                {
                    // A non-null TypeProduitAdditionnel restricts the type, and null means any
                    // type.
                    if (filtre.TypeProduitAdditionnel != null)
                    {
                        filtreWhere += " AND pa.TypePdtAdditionnelId = @TYPEPDTADDITIONNELID";
                    }

                    if (!GuidHelper.IsNullOrEmpty(filtre.FamilleProduitId))
                    {
                        filtreWhere += " AND pgc.FamPdtId = @FAMPDTID";
                    }

                    // Only a true GestionStock adds a condition. False returns products both with
                    // and without stock tracking.
                    if (filtre.GestionStock)
                    {
                        filtreWhere += " AND pa.GestionStock = @GESTIONSTOCK";
                    }
                }

                // Lecture
                using (var dataAccessCommand = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, requete, filtreWhere)))
                {
                    dataAccessCommand.SetParam("DOMAINEID", Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId());

                    if (filtre != null)
                    {
                        if (filtre.TypeProduitAdditionnel != null)
                        {
                            // The filter type is converted to the same stored form that
                            // SauverProduitAdditionnel writes.
                            dataAccessCommand.SetParam("TYPEPDTADDITIONNELID", Lanlavik.Data.EnumHelper.GetDataValue(filtre.TypeProduitAdditionnel));
                        }

                        if (!GuidHelper.IsNullOrEmpty(filtre.FamilleProduitId))
                        {
                            dataAccessCommand.SetParam("FAMPDTID", filtre.FamilleProduitId);
                        }

                        if (filtre.GestionStock)
                        {
                            dataAccessCommand.SetParam("GESTIONSTOCK", filtre.GestionStock);
                        }
                    }

                    using (var result = dataAccessCommand.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            lstPdtAdd.Add(ChargerProduitAdditionnelDepuisDataReader(result));
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                // When the reader finds no row, the result holds an empty list rather than null.
                resultat.Value = lstPdtAdd;
            }

            #endregion

            return resultat;
        }

        #endregion

        #region methode interne

        /// <summary>La méthode pour renvoyer le produit additionnel.</summary>
        /// <param name="reader">Le reader.</param>
        /// <returns>Un produit additionnel.</returns>
        internal static PdtAdditionnel ChargerProduitAdditionnelDepuisDataReader(Lanlavik.Data.SqlClient.DataAccessReaderResult reader)
        {
            // The column names read here must appear in both SELECT lists above, which share the
            // same column set.
            var pdtAdd = new PdtAdditionnel();

            pdtAdd.Id = reader.GetValue<Guid>("Id");
            pdtAdd.Code = reader.GetStringValue("Code");
            pdtAdd.Libelle = reader.GetStringValue("LibelleCourt");
            pdtAdd.UniteStockId = reader.GetStringValue("UniteStockId");
            // FamPdtId may be null, so it is read as a nullable Guid.
            pdtAdd.FamilleProduitId = reader.GetNullableValue<Guid>("FamPdtId");
            // The Visibilite column is converted into the Inutilisable flag by
            // LectureEtConversionDonnees.LitDataReaderInutilisable, with false passed as its third
            // argument.
            pdtAdd.Inutilisable = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReaderInutilisable(reader, "Visibilite", false);
            // The stored type id text is turned back into TypePdtAdditionnelEnum, which is the
            // reverse of the GetDataValue conversion used when saving.
            pdtAdd.TypePdtAdditionnel = Lanlavik.Data.EnumHelper.GetValueOfEnum<TypePdtAdditionnelEnum>(reader.GetStringValue("TypePdtAdditionnelId"));
            pdtAdd.GestionStock = reader.GetValue<bool>("GestionStock");
            pdtAdd.SeuilAlerteStock = reader.GetNullableValue<double>("SeuilAlerteStock");
            
            return pdtAdd;
        }

        #endregion

        #endregion
    }
}
