/*
 * Loads the rows printed for one dégorgement. Each method runs a single parameterised SQL query,
 * limited to the current domain and the given dégorgement id, and turns the reader into a named
 * DataTable returned inside a BusinessResult. ChargerDonneesDegorgement reads the header with four
 * null placeholder columns, then calls completerDegorgement for each row to fill them from a
 * second query. The other loaders read the child data (doseuse returns, supplies, linked BVD,
 * obtained product, MCR liqueur) independently of each other and of the header, so they can be
 * called in any order. Every method opens its own session bound to its own result and completes it
 * only when that result reports success.
 */
using System;
using System.Data;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour la recherche dans l'impression dégorgement.
    /// </summary>
    public static class ImpressionDegorgementDAL
    {
        #region ImpressionDegorgement

        /// <summary>
        /// Méthode qui permet de charger les donnée de dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        public static BusinessResult<DataTable> ChargerDonneesDegorgement(Guid degorgementId)
        {
            // The session is given this result, and the result's IsSuccess decides further down
            // whether the session is completed and the table is handed back.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                // Nom is the label of the stock movement nature, resolved by
                // Commun.RenvoyerLibelle for the client's country and language; Unite further on
                // is resolved the same way from the stock unit.
                request.Append("SELECT Commun.RenvoyerLibelle(n.ResourceId, @PAYSID, @LANGUEID) as Nom, d.NrPiece as Numero, d.Dt as Dt, c.Commentaire as Observations, ");
                request.Append("p.Code as ProduitCode, p.LibelleCourt as ProduitLibelle, d.NbBouteilles as NbBouteilles, condi.Code as ConditionnementCode, condi.LibelleCourt as ConditionnementLib, ");
                request.Append("mille.Code as Millesime, cuvee.Code as CuveeCode, cuvee.Libelle as CuveeLib, depo.Code as DepotCode, depo.Nom as DepotNom, d.DetentionDroitId, d.Dose as Dose, d.EtatFiscalLogeId, lot.NrLot, ");
                request.Append("Commun.RenvoyerLibelle(st.ResourceId, @PAYSID, @LANGUEID) as Unite, d.VolumePerte, ");
                // The four CAST(Null AS varchar) columns hold no data from this query: they create
                // the BVD, Fourniture, TypePdtAdditionnel and RetourDoseuse columns that
                // completerDegorgement writes into. Without them, the writes in
                // completerDegorgement would have no matching column in the table.
                request.Append("fam.Code as FamilleCode, fam.LibelleCourt as FamilleLib, d.Id as DegorgementId, CAST(Null AS varchar) AS TypePdtAdditionnel, CAST(Null AS varchar) AS Fourniture,CAST(Null AS varchar) AS BVD, CAST(Null AS varchar) AS RetourDoseuse ");
                request.Append("from GCGestCom.Degorgement d ");
                // All joins from here down to the product family are inner. If the dégorgement has
                // no movement, comment, product, packaging product, depot, unit or family row, it
                // returns no row at all. A dégorgement with several comment rows returns one row
                // per comment.
                request.Append("inner join GCGestCom.MvtStock m on d.DomaineId = m.DomaineId and d.MvtStockId = m.Id ");
                request.Append("inner join GCGestCom.MvtStockNature n on m.MvtStockNatureId = n.Id ");
                request.Append("inner join GCGestCom.DegorgementCommentaire c on d.DomaineId = c.DomaineId and d.Id = c.DegorgementId ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("inner join GCGestCom.Produit condi on d.DomaineId = condi.DomaineId and d.CondiProduitId = condi.Id ");
                request.Append("inner join GCGestCom.Depot depo on d.DomaineId = depo.DomaineId and d.DepotId = depo.Id ");
                // The stock unit is joined on its Id alone, without the domain key that the other
                // joins carry.
                request.Append("inner join GCGestCom.UniteStock st on d.UniteStockId = st.Id ");
                request.Append("inner join GCGestCom.FamPdt fam on p.DomaineId = fam.DomaineId and p.FamPdtId = fam.Id ");
                // Millésime, cuvée and lot are left joins, so Millesime, CuveeCode, CuveeLib and
                // NrLot come back null when the dégorgement has none.
                request.Append("left join GCComptaMat.Millesime mille on d.DomaineId = mille.DomaineId and d.MillesimeId = mille.Id ");
                request.Append("left join GCGestCom.Cuvee cuvee on d.DomaineId = cuvee.DomaineId and d.CuveeId = cuvee.Id ");
                request.Append("left join GCGestCom.Lot lot on d.DomaineId = lot.DomaineId and d.LotId = lot.Id ");
                // The id must also belong to the domain returned by RenvoyerDomaine. An id from
                // another domain yields an empty table, not an error.
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.Id = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    // All parameter values are read from GCService at call time, so the same id
                    // can give different rows or labels for another domain, country or language.
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("PaysId", Common.GCService.RenvoyerPaysClient());
                    cmd.SetParam("LangueId", Common.GCService.RenvoyerLangueClient());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // The table built above is replaced by the converter's table, named
                        // TableDegorgement, whose columns follow the SELECT aliases.
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableDegorgement");
                    }
                }

                // Caractéristiques
                foreach (DataRow ligneDataTable in table.Rows)
                {
                    // Each header row triggers a second query on the same id through
                    // completerDegorgement, and its outcome is merged into result before the
                    // IsSuccess check below. With zero rows nothing is called, and the empty table
                    // is returned if the result is successful.
                    result.Merge(completerDegorgement(degorgementId, ligneDataTable));
                }

                // On success the session is completed and the table is assigned. Otherwise Value
                // is not assigned here, and the caller has only what result holds.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the four placeholder columns of one header row from a TOP(1) query over the
        /// dégorgement's links. The BVD, Fourniture and RetourDoseuse joins hang only on the
        /// dégorgement, so every joined row carries the same 'O' or 'N' flags whichever row TOP(1)
        /// returns. TypePdtAdditionnel comes from a liqueur MCR detail product. When several
        /// details exist, TOP(1) without ORDER BY does not fix which one is used. The method runs
        /// in its own session and returns its own result.
        /// </summary>
        private static BusinessResult completerDegorgement(Guid degorgementId, DataRow ligneDataTable)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                // Each flag is 'O' when at least one linked row exists and 'N' otherwise. Example:
                // a dégorgement with one linked BVD row and no supply row gives BVD 'O' and
                // Fourniture 'N'.
                request.Append("SELECT TOP(1) case WHEN b.DegorgementId is null THEN 'N' ELSE 'O' END as BVD, ");
                request.Append("CASE WHEN f.DegorgementId IS null THEN 'N' ELSE 'O' END as Fourniture, ");
                request.Append("CASE WHEN r.DegorgementId IS null THEN 'N' ELSE 'O' END as RetourDoseuse, ");
                // Two candidates are read for the additional product type: the derived product id
                // of the liqueur product, and the type recorded for that product in
                // Cuverie.PdtAdditionnel.
                request.Append("p.ProduitDeriveId as TypePdtAdditionnel, t.TypePdtAdditionnelId as CuveriePdtAdditionnel ");
                request.Append("from GCGestCom.Degorgement d ");
                request.Append("LEFT JOIN GCGestCom.DegorgementBVDLies b on d.DomaineId = b.DomaineId and d.Id = b.DegorgementId ");
                request.Append("LEFT JOIN GCGestCom.DegorgementFourniture f on d.DomaineId = f.DomaineId and d.Id = f.DegorgementId ");
                // The liqueur detail join leads to its product p, and p in turn leads to
                // Cuverie.PdtAdditionnel. Both are left joins, so either candidate can be null.
                request.Append("LEFT JOIN GCGestCom.DegorgementLiqueurMCRDetail l on d.DomaineId = l.DomaineId and d.Id = l.DegorgementId ");
                request.Append("LEFT JOIN GCGestCom.Produit p on l.DomaineId = p.DomaineId and l.ProduitId = p.Id ");
                request.Append("LEFT JOIN GCGestCom.DegorgementRetourDoseuse r on d.DomaineId = r.DomaineId and d.Id = r.DegorgementId ");
                request.Append("LEFT JOIN Cuverie.PdtAdditionnel t on t.DomaineId = p.DomaineId and t.ProduitId = p.Id ");
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.Id = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    // Only the domain and the id are bound, because this query uses no localised
                    // label.
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // Because of TOP(1), the body runs at most once. If no row comes back, the
                        // four placeholders stay null.
                        while (dr.Read())
                        {
                            // BeginEdit and EndEdit bracket the writes so the row receives all
                            // four values as a single edit.
                            ligneDataTable.BeginEdit();
                            ligneDataTable[ImpressionDegorgementLibelleColonne.DegorgementColonne.BVD] = DataReaderHelper.GetStringValue(dr, "BVD");
                            ligneDataTable[ImpressionDegorgementLibelleColonne.DegorgementColonne.Fourniture] = DataReaderHelper.GetStringValue(dr, "Fourniture");

                            string typePdtAdditionnel = DataReaderHelper.GetStringValue(dr, "TypePdtAdditionnel");
                            // The derived product id wins when it is not blank. Otherwise the
                            // Cuverie type value is written as read, even if it is itself empty.
                            if (!String.IsNullOrWhiteSpace(typePdtAdditionnel))
                            {
                                ligneDataTable[ImpressionDegorgementLibelleColonne.DegorgementColonne.TypePdtAdditionnel] = DataReaderHelper.GetStringValue(dr, "TypePdtAdditionnel");
                            }
                            else
                            {
                                typePdtAdditionnel = DataReaderHelper.GetStringValue(dr, "CuveriePdtAdditionnel");
                                ligneDataTable[ImpressionDegorgementLibelleColonne.DegorgementColonne.TypePdtAdditionnel] = typePdtAdditionnel;
                            }
                            ligneDataTable[ImpressionDegorgementLibelleColonne.DegorgementColonne.RetourDoseuse] = DataReaderHelper.GetStringValue(dr, "RetourDoseuse");
                            ligneDataTable.EndEdit();
                        }
                    }
                }
                // The row edits above are already made in memory whatever the outcome. Only the
                // session completion depends on result reporting success.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui permet de charger les données de retour de doseuse du dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        internal static BusinessResult<DataTable> ChargerDonneesRetourDoseuse(Guid degorgementId)
        {
            // Returns one row per doseuse return of the dégorgement, or an empty table when there
            // is none. Depot and product are inner joins, so a return missing either is dropped.
            // The container is a left join, so ContenantCode is null when no container is set.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select c.Code as ContenantCode, depo.Code as DepotCode, depo.Nom as DepotNom, ");
                request.Append("p.Code as ProduitCode, p.LibelleCourt as ProduitLib, d.Volume ");
                request.Append("from GCGestCom.DegorgementRetourDoseuse d ");
                request.Append("inner join GCGestCom.Depot depo on d.DomaineId = depo.DomaineId and d.DepotId = depo.Id ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("left join Cuverie.Contenant c on d.DomaineId = c.DomaineId and d.ContenantId = c.Id ");
                // This and the other child loaders filter on DegorgementId rather than on Id, so
                // they can return many rows for one dégorgement.
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableRetourDoseuse");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui permet de charger les données de fournitures du dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        internal static BusinessResult<DataTable> ChargerDonneesFournitures(Guid degorgementId)
        {
            // Returns one row per supply line of the dégorgement, with its quantity and available
            // quantity. The lot is a left join, so NrLot is null for lines without a lot.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select p.Code as ProduitCode, p.LibelleCourt as ProduitLib, depo.Code as DepotCode, depo.Nom as DepotNom, ");
                // Unite is the localised label of the stock unit. FournisseurId is returned as a
                // raw id, not resolved to a name.
                request.Append("d.FournisseurId, l.NrLot, d.Quantite, d.QuantiteDispo,Commun.RenvoyerLibelle(u.ResourceId, @PAYSID, @LANGUEID) as Unite,  ");
                // FournisseurNom and FournisseurPrenom are always null from this query; they only
                // create the columns for the supplier's name in the table.
                request.Append("CAST(Null AS varchar) AS FournisseurNom, CAST(Null AS varchar) AS FournisseurPrenom ");
                request.Append("from GCGestCom.DegorgementFourniture d ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("inner join GCGestCom.Depot depo on d.DomaineId = depo.DomaineId and d.DepotId = depo.Id ");
                // As in the header query, the stock unit is joined on Id alone. Depot and product
                // are inner joins, so supply lines missing either are dropped.
                request.Append("inner join GCGestCom.UniteStock u on d.UniteStockId = u.Id ");
                request.Append("left join GCGestCom.Lot l on d.DomaineId = l.DomaineId and d.LotId = l.Id ");
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("PaysId", Common.GCService.RenvoyerPaysClient());
                    cmd.SetParam("LangueId", Common.GCService.RenvoyerLangueClient());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableFournitures");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui permet de charger les données de Bvd liés du dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        internal static BusinessResult<DataTable> ChargerDonneesBvdLies(Guid degorgementId)
        {
            // Uses the same columns and joins as ChargerDonneesRetourDoseuse but reads the linked
            // BVD table instead, so both tables come back with the same shape under different
            // names.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select c.Code as ContenantCode, depo.Code as DepotCode, depo.Nom as DepotNom, ");
                request.Append("p.Code as ProduitCode, p.LibelleCourt as ProduitLib, d.Volume ");
                request.Append("from GCGestCom.DegorgementBVDLies d ");
                request.Append("inner join GCGestCom.Depot depo on d.DomaineId = depo.DomaineId and d.DepotId = depo.Id ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("left join Cuverie.Contenant c on d.DomaineId = c.DomaineId and d.ContenantId = c.Id ");
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableBvdLies");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui permet de charger les données de produit obtenu du dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        internal static BusinessResult<DataTable> ChargerDonneesProduitObtenu(Guid degorgementId)
        {
            // Reads the destination lines of the dégorgement, one row per product obtained.
            // Packaging product, depot, product and stock unit are required, while cuvée, lot and
            // millésime are optional and come back null when absent.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select condi.Code as ConditionnementCode, condi.LibelleCourt as ConditionnementLib, c.Libelle as CuveeLib, c.Code as CuveeCode, ");
                request.Append("depo.Code as DepotCode, depo.Nom as DepotNom, d.DetentionDroitId, d.EtatFiscalLogeId, l.NrLot, d.NbBouteilles, m.Code as Millesime, ");
                // Unite is resolved for the client's country and language, which is why this
                // loader binds PaysId and LangueId as well.
                request.Append("p.Code as ProduitCode, p.LibelleCourt as ProduitLib,Commun.RenvoyerLibelle(st.ResourceId, @PAYSID, @LANGUEID) as Unite  ");
                request.Append("from GCGestCom.DegorgementDestination d ");
                request.Append("inner join GCGestCom.Produit condi on d.DomaineId = condi.DomaineId and d.CondiProduitId = condi.Id ");
                request.Append("inner join GCGestCom.Depot depo on d.DomaineId = depo.DomaineId and d.DepotId = depo.Id ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("inner join GCGestCom.UniteStock st on d.UniteStockId = st.Id ");
                request.Append("left join GCGestCom.Cuvee c on d.DomaineId = c.DomaineId and d.CuveeId = c.Id ");
                request.Append("left join GCGestCom.Lot l on d.DomaineId = l.DomaineId and d.LotId = l.Id ");
                request.Append("left join GCComptaMat.Millesime m on d.DomaineId = m.DomaineId and d.MillesimeId = m.Id ");
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("PaysId", Common.GCService.RenvoyerPaysClient());
                    cmd.SetParam("LangueId", Common.GCService.RenvoyerLangueClient());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TablePdtObtenu");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui permet de charger les données de mcr liquuer du dégorgement.
        /// </summary>
        /// <param name="degorgementId">L'identifiant du dégorgement à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        public static BusinessResult<DataTable> ChargerDonneesMcrLiqueur(Guid degorgementId)
        {
            // Returns one row per liqueur MCR detail line, with only the product required. Unlike
            // the other child loaders, the depot is a left join here, so DepotCode and DepotNom
            // can be null, and the container and lot can be null too.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionDegorgementDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select p.Code as ProduitCode, p.LibelleCourt as ProduitLib, d.Volume, ");
                request.Append("c.Code as Contenant, dep.Code as DepotCode, dep.Nom as DepotNom, l.NrLot ");
                request.Append("from GCGestCom.DegorgementLiqueurMCRDetail d ");
                request.Append("inner join GCGestCom.Produit p on d.DomaineId = p.DomaineId and d.ProduitId = p.Id ");
                request.Append("left join Cuverie.Contenant c on d.DomaineId = c.DomaineId and d.ContenantId = c.Id ");
                request.Append("left join GCGestCom.Depot dep on d.DomaineId = dep.DomaineId and d.DepotId = dep.Id ");
                request.Append("left join GCGestCom.Lot l on d.DomaineId = l.DomaineId and d.LotId = l.Id ");
                request.Append("WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @DEGORGEMENTID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    // Only domain and id are bound, because this query resolves no localised
                    // label.
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableMcrLiqueur");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }
        #endregion ImpressionDegorgement
    }
}
