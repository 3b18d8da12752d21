/*
 * Reads and writes rows of Cuverie.Produit together with each product's linked ids in
 * Cuverie.PdtCahierCharges, scoped by the domain id from CVInfos.RenvoyerDomaineId in every
 * statement. Each method opens its own GCDataAccessSession tied to the caller's BusinessResult and
 * calls Complete only while that result reports success, so errors travel through br rather than
 * through return codes. SauverProduits is the write entry point: it deletes, then updates, then
 * inserts, and each step writes both product rows and link rows. Loading reads the product rows
 * first and fills each product's link list afterwards, with one query per product.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Stateless static helper; the only context shared between calls is the BusinessResult passed
    /// in and the current domain id.
    /// </summary>
    public static class ProduitDAL
    {
        /// <summary>
        /// Returns every product of the current domain sorted by Libelle, each with CahiersCharges
        /// filled; on failure the list may be partial, so callers must check br before using it.
        /// </summary>
        public static List<Produit> ChargerProduits(BusinessResult br)
        {
            var ret = new List<Produit>();
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "SELECT p.Id, p.Libelle, p.FamPdtId, p.CuveeId, p.TypeProduitId, p.CouleurId, p.CouleurProduitId, p.Code FROM Cuverie.Produit p WHERE (p.DomaineId = @DOMAINEID) ORDER BY p.Libelle";

                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Produit produit = CreerProduitDepuisDataReader(reader);
                            ret.Add(produit);
                        }

                    }
                }
                // The product session is finished and disposed before any link list is read; each
                // product then costs one more query, e.g. 50 products mean 51 SELECT statements in
                // total.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (br.IsSuccess)
            {
                foreach (Produit produit in ret)
                {
                    List<Guid> chargesId = ChargerReferencesCahiersDesChargesParProduitId(produit.Id, br);
                    // Stops at the first failing lookup, so products after it do not get their
                    // link ids added.
                    if (!br.IsSuccess) break;
                    produit.CahiersCharges.AddRange(chargesId);
                }
            }

            return ret;

        }

        /// <summary>
        /// Deletes the given products, link rows first and then product rows, reusing one DELETE
        /// command for every id; an empty list runs no statement and still completes the session.
        /// </summary>
        private static void SupprimerProduits(IList<Guid> produitsId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                // suppression des cahiers des charges associés

                foreach (Guid id in produitsId)
                {
                    // Each id gets its own call and its own session; the loop stops at the first
                    // failure, and the check below then leaves the product rows untouched.
                    SupprimerReferencesCahiersDesChargesParProduitId(id, br);
                    if (!br.IsSuccess) break;
                }

                if (br.IsSuccess)
                {
                    string sqlCmd;
                    sqlCmd = "DELETE FROM Cuverie.Produit WHERE (DomaineId = @DOMAINEID) AND (Id = @Id)";

                    using (var dac = session.CreateSqlCommand(sqlCmd))
                    {
                        foreach (Guid set in produitsId)
                        {
                            // Each execution runs inside a GCDataAccessSessionDelete built from
                            // the session, the command, the schema, the table and the row id, and
                            // the parameters are added within that scope.
                            using (new GCDataAccessSessionDelete(session, dac, SchemaBDDGC.Cuverie, TablesGC.Cuverie.Produit, set))
                            {
                                dac.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                                dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Id.ParameterName, set));
                                dac.ExecuteNonQuery();
                                // Clearing after each run lets the command be reused; without it
                                // the second id would add a second set of parameters with the same
                                // names.
                                dac.Parameters.Clear();
                            }
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Updates the given products: each link list is replaced first, then each product row is
        /// rewritten through a single reused UPDATE command with nine parameters.
        /// </summary>
        private static void ModifierProduits(IList<Produit> produits, BusinessResult br)
        {
            // Collects the products after whose UPDATE br reports a failure; they are passed to
            // AjouterProduits once every update has run.
            var lstErreurModification = new List<Produit>();
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                // modification des cahiers des charges associés

                foreach (Produit produit in produits)
                {
                    // Each product's link rows are deleted and re-inserted from
                    // produit.CahiersCharges before any row is updated; the loop stops at the
                    // first failure.
                    ModifierReferencesCahiersDesCharges(produit, br);
                    if (!br.IsSuccess) break;
                }

                if (br.IsSuccess)
                {
                    string sqlCmd;
                    sqlCmd = "UPDATE Cuverie.Produit SET CuveeId = @CuveeId , TypeProduitId = @TypeProduitId, FamPdtId = @FamPdtId , CouleurId = @CouleurId ,CouleurProduitId = @CouleurProduitId, Code = @Code ,Libelle = @Libelle WHERE (DomaineId = @DOMAINEID) AND (Id = @Id)";

                    using (var dac = session.CreateSqlCommand(sqlCmd))
                    {
                        // The WHERE clause matches on both domain and id, so an id that belongs to
                        // another domain updates nothing.
                        foreach (Produit set in produits)
                        {
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CuveeId.ParameterName, set.CuveeId));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.TypeProduitId.ParameterName, set.TypeProduitId));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.FamPdtId.ParameterName, set.FamPdtId));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CouleurId.ParameterName, set.CouleurId));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CouleurProduitId.ParameterName, set.CouleurProduitId));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Code.ParameterName, set.Code));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Libelle.ParameterName, set.Libelle));
                            dac.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Id.ParameterName, set.Id));
                            dac.ExecuteNonQuery();
                            // The loop does not stop here; the remaining products are still
                            // updated, and each one after which br reports failure is added to the
                            // list.
                            if (!br.IsSuccess)
                            {
                                lstErreurModification.Add(set);
                            }
                            dac.Parameters.Clear();
                        }
                    }

                }
                // Products collected above are passed to AjouterProduits inside this session; with
                // none collected, nothing extra runs.
                if (lstErreurModification.Count != 0)
                {
                    AjouterProduits(lstErreurModification, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Inserts each product row with the current domain id, then inserts its link rows; link
        /// rows are written only if br is still successful after all product inserts.
        /// </summary>
        private static void AjouterProduits(IList<Produit> produits, BusinessResult br)
        {

            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "INSERT INTO Cuverie.Produit(Id, CuveeId, DomaineId, TypeProduitId, FamPdtId, CouleurId, CouleurProduitId, Code, Libelle) VALUES (@Id, @CuveeId, @DomaineId, @TypeProduitId, @FamPdtId, @CouleurId, @CouleurProduitId, @Code, @Libelle)";

                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    foreach (Produit produit in produits)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Id.ParameterName, produit.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CuveeId.ParameterName, produit.CuveeId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.TypeProduitId.ParameterName, produit.TypeProduitId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.FamPdtId.ParameterName, produit.FamPdtId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CouleurId.ParameterName, produit.CouleurId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.CouleurProduitId.ParameterName, produit.CouleurProduitId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Code.ParameterName, produit.Code));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Libelle.ParameterName, produit.Libelle));

                        cmd.ExecuteNonQuery();
                        // Same reuse pattern as the deletes: the parameters are cleared so the
                        // next product starts with an empty parameter set.
                        cmd.Parameters.Clear();
                    }
                }

                // Link rows are inserted only after all product rows exist, one product at a time,
                // stopping at the first failure.
                if (br.IsSuccess)
                {
                    // ajout des cahiers des charges associés

                    foreach (Produit produit in produits)
                    {
                        AjouterReferencesCahiersDesCharges(produit, br);
                        if (!br.IsSuccess) break;
                    }

                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Write entry point: ids in produitsIdSupprimes are deleted, produitsModifies are updated,
        /// then produitsAjoutes are inserted, each helper opening its own session inside this one.
        /// All three lists must be non-null, because each helper enumerates its list.
        /// </summary>
        public static void SauverProduits(IList<Produit> produitsAjoutes, IList<Produit> produitsModifies, IList<Guid> produitsIdSupprimes, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                // Deletions run first, so an id that is both deleted and added ends up as the new
                // row; e.g. deleting id A and then inserting a Produit with Id A leaves one row
                // with the new values.
                SupprimerProduits(produitsIdSupprimes, br);
                // On failure the method returns before Complete, so the outer session is disposed
                // without being completed.
                if (!br.IsSuccess) return;
                ModifierProduits(produitsModifies, br);
                if (!br.IsSuccess) return;
                AjouterProduits(produitsAjoutes, br);
                if (!br.IsSuccess) return;
                session.Complete();
            }

        }
        /// <summary>
        /// Maps the current reader row to a Produit by column name, so every SELECT that calls it
        /// must return Id, Code, CouleurId, CouleurProduitId, CuveeId, TypeProduitId, FamPdtId and
        /// Libelle. CuveeId, FamPdtId and CouleurProduitId are read as nullable Guids, while
        /// CouleurId and TypeProduitId are read as strings. CahiersCharges is not filled here.
        /// </summary>
        internal static Produit CreerProduitDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new Produit()
            {
                Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                CouleurId = DataReaderHelper.GetStringValue(dataReader, "CouleurId"),
                CouleurProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CouleurProduitId"),
                CuveeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeId"),
                TypeProduitId = DataReaderHelper.GetStringValue(dataReader, "TypeProduitId"),
                FamPdtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FamPdtId"),
                Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle"),
            };
        }

        /// <summary>
        /// Loads one product by id within the current domain and returns it in a new
        /// BusinessResult&lt;Produit&gt; rather than in a caller's result; unlike ChargerProduits,
        /// it does not load CahiersCharges.
        /// </summary>
        public static BusinessResult<Produit> ChargerProduitParProduitId(Guid produitId)
        {
            var ret = new BusinessResult<Produit>();

            using (var session = new GCDataAccessSession(ret, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "SELECT Id, Libelle, FamPdtId, CuveeId, TypeProduitId, CouleurId, CouleurProduitId, Code FROM Cuverie.Produit WHERE (DomaineId = @DOMAINEID) AND Id=@Id";

                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Produit.Id.ParameterName, produitId));
                    using (var reader = cmd.ExecuteReader())
                    {
                        // With no matching row, Value is never assigned; if several rows matched,
                        // the last one read would be kept.
                        while (reader.Read())
                        {
                            ret.Value = CreerProduitDepuisDataReader(reader);
                        }

                    }
                }

                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ret;
        }

        /// <summary>
        /// Inserts one link row per Guid in produit.CahiersCharges through one reused command; an
        /// empty list inserts nothing and still completes the session.
        /// </summary>
        public static void AjouterReferencesCahiersDesCharges(Produit produit, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "INSERT INTO Cuverie.PdtCahierCharges(CahierChargesId, ProduitId, DomaineId) VALUES (@CahierChargesId, @ProduitId, @DomaineId)";

                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {

                    foreach (Guid cahierCharges in produit.CahiersCharges)
                    {
                        // These parameter names are literal strings and must match @ProduitId and
                        // @CahierChargesId in the SQL text above.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ProduitId", produit.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@CahierChargesId", cahierCharges));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Replaces the product's whole link set rather than applying a difference; e.g. going from
        /// {A,B} to {B,C} deletes A and B, then inserts B and C.
        /// </summary>
        public static void ModifierReferencesCahiersDesCharges(Produit produit, BusinessResult br)
        {
            SupprimerReferencesCahiersDesChargesParProduitId(produit.Id, br);
            AjouterReferencesCahiersDesCharges(produit, br);
        }
        /// <summary>
        /// Deletes every link row of the product in the current domain; zero matching rows is not
        /// treated as an error here.
        /// </summary>
        public static void SupprimerReferencesCahiersDesChargesParProduitId(Guid produitId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "DELETE FROM Cuverie.PdtCahierCharges WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @ProduitId)";

                using (var dac = session.CreateSqlCommand(sqlCmd))
                {
                    dac.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dac.Parameters.Add(SqlParameterHelper.GetParameter("@ProduitId", produitId));
                    dac.ExecuteNonQuery();
                    dac.Parameters.Clear();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns the linked ids of one product in the current domain in whatever order the reader
        /// yields, since the query has no ORDER BY; an empty list can mean either no links or a
        /// failure, so check br.
        /// </summary>
        public static List<Guid> ChargerReferencesCahiersDesChargesParProduitId(Guid produitId, BusinessResult br)
        {
            var references = new List<Guid>();

            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL)))
            {
                string sqlCmd;
                sqlCmd = "SELECT CahierChargesId FROM Cuverie.PdtCahierCharges WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @ProduitId)";

                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ProduitId", produitId));

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Read with GetValue<Guid> rather than the nullable variant used for
                            // the product's optional Guid columns.
                            Guid cahierCharges = DataReaderHelper.GetValue<Guid>(reader, "CahierChargesId");
                            references.Add(cahierCharges);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return references;
        }
    }
}
