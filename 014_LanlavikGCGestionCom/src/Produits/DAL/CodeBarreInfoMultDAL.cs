/*
 * Reads and writes multi-information barcode layouts. Each layout is a header row in
 * GCGestCom.CodeBarreDesc (length, prefix, import flag, till settings id and site) with its detail
 * rows in GCGestCom.CodeBarreDescDetail (start index, length, unit, element type). Each method
 * opens its own GCDataAccessSession bound to a BusinessResult and calls Complete only while that
 * result is successful. Composite methods chain the single-row ones and merge their results:
 * deletion removes details before their header, and insertion writes the header before its
 * details. Loading returns headers and details through separate queries linked by header Id, and
 * country reference layouts can be copied into new descriptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    public static class CodeBarreInfoMultDAL
    {
        /// <summary>
        /// Loads the header rows of the current domain that belong to the given till settings id
        /// and site, keyed by header Id. ElementsDescription is not filled here; the returned keys
        /// can be passed to
        /// ChargeListeCodeBarreInfoMultElementDescriptionParListeCodeBarreInfoMulDescriptionId to
        /// get the details. Value is assigned before the session opens, so a query that matches no
        /// row still returns an empty, non-null dictionary.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, CodeBarreInfoMultDescription>> ChargeListeCodeBarreInfoMultDescriptionParTPVParamGenId(Guid tpvParamGenId, Guid siteId)
        {
            var resultat = new BusinessResult<Dictionary<Guid, CodeBarreInfoMultDescription>>();
            resultat.Value = new Dictionary<Guid, CodeBarreInfoMultDescription>();

            using (var session = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                using (var command = session.CreateSqlCommand("SELECT "
                                                                + "Id, "
                                                                + "LongueurCodeBarre, "
                                                                + "Prefixe, "
                                                                + "EstImportNorme, "
                                                                + "TPVParamGenCaisseId "
                                                                + "FROM GCGestCom.CodeBarreDesc "
                                                                + "WHERE DomaineId=@DOMAINEID AND TPVParamGenCaisseId=@TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID"))
                {
                    // All three filters apply together: a row with the requested till settings id
                    // but another domain or another site is not returned.
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@TPVPARAMGENCAISSEID", tpvParamGenId);
                    command.SetParam("@SITEID", siteId);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var codeBarreInfoMultDescription = CreerCodeBarreInfoMultDescriptionDepuisDataReader(reader);
                            resultat.Value.Add(codeBarreInfoMultDescription.Id, codeBarreInfoMultDescription);
                        }
                    }
                }
                // Complete is skipped when the session has recorded a failure into resultat; the
                // session is then disposed without it.
                if (resultat.IsSuccess)
                {
                     session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Loads detail rows for many headers in one query by joining a table-valued parameter of
        /// header ids, then groups them into one list per CodeBarreDescId. A header with no detail
        /// rows gets no key at all, so callers must use TryGetValue or ContainsKey rather than the
        /// indexer. The query has no ORDER BY, so the order of elements inside a list is whatever
        /// order the reader returns.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<CodeBarreInfoMultElementDescription>>> ChargeListeCodeBarreInfoMultElementDescriptionParListeCodeBarreInfoMulDescriptionId(List<Guid> listeCodeBarreInfoMultDescriptionId)
        {
            var resultat = new BusinessResult<Dictionary<Guid, List<CodeBarreInfoMultElementDescription>>>();
            resultat.Value = new Dictionary<Guid, List<CodeBarreInfoMultElementDescription>>();
            using (var session = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                using (var command = session.CreateSqlCommand("SELECT "
                                                                + "cbdd.Id, "
                                                                + "cbdd.IndexDebut, "
                                                                + "cbdd.Longueur, "
                                                                + "cbdd.UniteCode, "
                                                                + "cbdd.TypeDescDetail, "
                                                                + "cbdd.CodeBarreDescId "
                                                                + "FROM GCGestCom.CodeBarreDescDetail cbdd "
                                                                + "INNER JOIN @TABLECODEBARREINFOMULTDESCRIPTIONID tcbimdi ON tcbimdi.DomainId = cbdd.DomaineId AND tcbimdi.Value = cbdd.CodeBarreDescId "
                                                                + "WHERE cbdd.DomaineId = @DOMAINEID"))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // The helper turns the Guid list into the table parameter whose DomainId and
                    // Value columns the INNER JOIN matches against cbdd.DomaineId and
                    // cbdd.CodeBarreDescId.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeCodeBarreInfoMultDescriptionId, "@TABLECODEBARREINFOMULTDESCRIPTIONID"));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The parent id is read on its own because the element built from the
                            // row does not hold it; it is only used as the grouping key.
                            Guid codeBarreDescId = reader.GetGuidValue("CodeBarreDescId");
                            List<CodeBarreInfoMultElementDescription> listeCodeBarreInfoMultElementDescription;
                            // The first row of a header creates its list and registers it, and
                            // later rows of the same header append to that list. Example: three
                            // rows with parent A and one with parent B give {A: 3 elements, B: 1
                            // element}.
                            if (!resultat.Value.TryGetValue(codeBarreDescId, out listeCodeBarreInfoMultElementDescription))
                            {
                                listeCodeBarreInfoMultElementDescription = new List<CodeBarreInfoMultElementDescription>();
                                listeCodeBarreInfoMultElementDescription.Add(CreerCodeBarreInfoMultElementDescriptionDepuisDataReader(reader));
                                resultat.Value.Add(codeBarreDescId, listeCodeBarreInfoMultElementDescription);
                            }
                            else
                            {
                                listeCodeBarreInfoMultElementDescription.Add(CreerCodeBarreInfoMultElementDescriptionDepuisDataReader(reader));
                            }
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Deletes the headers of the given till settings and site, together with their details, by
        /// loading them first and then deleting them one at a time. If loading fails, no deletion
        /// is attempted. The loop stops at the first failed deletion and returns the merged result.
        /// </summary>
        public static BusinessResult SupprimerCodeBarreInfoMultDescriptionsParTpvParamGenId(Guid tpvParamGenId, Guid siteId)
        {
            BusinessResult resultat = new BusinessResult();
            var getListeCodeBarreResult = ChargeListeCodeBarreInfoMultDescriptionParTPVParamGenId(tpvParamGenId, siteId);
            resultat.Merge(getListeCodeBarreResult);
            if (resultat.IsSuccess)
            {
                // ToList copies the values before the loop, so the loop works on a snapshot of the
                // loaded headers.
                foreach (var codeBarreInfoMult in getListeCodeBarreResult.Value.Values.ToList())
                {
                    resultat.Merge(SupprimerCodeBarreInfoMultDescriptionParId(codeBarreInfoMult.Id));
                    if (!resultat.IsSuccess)
                    {
                        break;
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Deletes one header within the current domain. Its detail rows are removed first, so no
        /// CodeBarreDescDetail row is left pointing at a header Id that no longer exists. The
        /// detail result is merged into resultat, so a failure there also withholds Complete on
        /// this session.
        /// </summary>
        static BusinessResult SupprimerCodeBarreInfoMultDescriptionParId(Guid codeBarreInfoMultDescriptionId)
        {
            var resultat = new BusinessResult();
            resultat.Merge(SupprimerCodeBarreInfoMultElementDescriptionsParCodeBarreInfoMultDescriptionId(codeBarreInfoMultDescriptionId));
            using (var oSession = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                using (var command = oSession.CreateSqlCommand(
                              "DELETE "
                            + "FROM GCGestCom.CodeBarreDesc "
                              + "WHERE "
                                + "DomaineId=@DomaineId "
                                + "AND Id=@Id"))
                using (new GCDataAccessSessionDelete(oSession, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.CodeBarreDesc, codeBarreInfoMultDescriptionId))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@Id", codeBarreInfoMultDescriptionId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Removes the detail rows of one header in the current domain with a single DELETE. A
        /// header with no details affects zero rows; the row count from ExecuteNonQuery is not
        /// checked, so that case is not treated as an error.
        /// </summary>
        static BusinessResult SupprimerCodeBarreInfoMultElementDescriptionsParCodeBarreInfoMultDescriptionId(Guid codeBarreDescId)
        {
            var resultat = new BusinessResult();
            using (var oSession = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                var szSql = "DELETE "
                        + "FROM GCGestCom.CodeBarreDescDetail "
                          + "WHERE "
                            + "DomaineId=@DomaineId "
                            + "AND CodeBarreDescId=@CodeBarreDescId";
                using (var command = oSession.CreateSqlCommand(szSql))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@CodeBarreDescId", codeBarreDescId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    oSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Inserts each description through AjouterCodeBarreInfoMulDescriptionParTpvParamGenId and
        /// merges every result. Unlike the element loop of the single insert, this loop does not
        /// stop at a failure: later descriptions are still attempted and all errors end up in the
        /// returned result. An empty sequence inserts nothing.
        /// </summary>
        public static BusinessResult AjouterListeCodeBarreInfoMulDescriptionsParTpvParamGenId(IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMultDescription, Guid tpvParamGenId, Guid siteId)
        {
            var resultat = new BusinessResult();
            foreach(CodeBarreInfoMultDescription codeBarreInfoMultDescription in listeCodeBarreInfoMultDescription)
            {
                resultat.Merge(AjouterCodeBarreInfoMulDescriptionParTpvParamGenId(codeBarreInfoMultDescription, tpvParamGenId, siteId));
            }
            return resultat;
        }

        /// <summary>
        /// Inserts one header row, then each of its ElementsDescription under the header's own Id.
        /// The header goes first so every CodeBarreDescId written by the element inserts refers to
        /// an existing header. Element inserts stop at the first failure, and this session is
        /// completed only when the header and every element succeeded.
        /// </summary>
        public static BusinessResult AjouterCodeBarreInfoMulDescriptionParTpvParamGenId(CodeBarreInfoMultDescription codeBarreInfoMultDescription, Guid tpvParamGenId, Guid siteId)
        {
            var resultat = new BusinessResult();
            string szSqlAjouterCodeBarreDescription = "INSERT INTO GCGestCom.CodeBarreDesc ("
                                                        + "Id, "
                                                        + "DomaineId, "
                                                        + "LongueurCodeBarre, "
                                                        + "Prefixe, "
                                                        + "EstImportNorme, "
                                                        + "TPVParamGenCaisseId, TPVParamGenCaisseSiteId) "
                                                        + " VALUES "
                                                        + "(@ID, "
                                                        + "@DOMAINEID, "
                                                        + "@LONGUEURCODEBARRE, "
                                                        + "@PREFIXE, "
                                                        + "@ESTIMPORTNORME, "
                                                        + "@TPVPARAMGENCAISSEID, @SITEID)";

            using (var session = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                using (var command = session.CreateSqlCommand(szSqlAjouterCodeBarreDescription))
                {
                    command.SetParam("@ID", codeBarreInfoMultDescription.Id);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // LongueurCodeBarre is a byte in the model and is widened to int for the
                    // parameter.
                    command.SetParam("@LONGUEURCODEBARRE", (int)codeBarreInfoMultDescription.LongueurCodeBarre);
                    command.SetParam("@PREFIXE", codeBarreInfoMultDescription.Prefixe);
                    command.SetParam("@ESTIMPORTNORME", codeBarreInfoMultDescription.EstImportNorme);
                    command.SetParam("TPVPARAMGENCAISSEID", tpvParamGenId);
                    command.SetParam("@SITEID", siteId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                     // Each element insert opens its own session while this one is still open.
                     // Their results are merged here so the IsSuccess check below sees them.
                     foreach (CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription in codeBarreInfoMultDescription.ElementsDescription)
                    {
                        resultat.Merge(AjouterCodeBarreInfoMulElementDescriptionParCodeBarreInfoMultDescriptionId(codeBarreInfoMultElementDescription, codeBarreInfoMultDescription.Id));
                        if (!resultat.IsSuccess)
                        {
                            break;
                        }
                    }
                }
               if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public static BusinessResult AjouterCodeBarreInfoMulElementDescriptionParCodeBarreInfoMultDescriptionId(CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription, Guid codeBarreInfoMultDescriptionId)
        {
            var resultat = new BusinessResult();
            string szSqlAjouterCodeDescriptionDetail = "INSERT INTO GCGestCom.CodeBarreDescDetail ( "
                                                            + "Id, "
                                                            + "DomaineId, "
                                                            + "IndexDebut, "
                                                            + "Longueur, "
                                                            + "UniteCode, "
                                                            +"TypeDescDetail, "
                                                            +"CodeBarreDescId) "
                                                            + "VALUES ("
                                                            +"@Id, "
                                                            + "@DomaineId, "
                                                            + "@IndexDebut, "
                                                            + "@Longueur, "
                                                            + "@UniteCode, "
                                                            + "@TypeDescDetail, "
                                                            + "@CodeBarreDescId)";

            using (var session = new GCDataAccessSession(resultat, typeof(CodeBarreInfoMultDAL)))
            {
                using (var command = session.CreateSqlCommand(szSqlAjouterCodeDescriptionDetail))
                {
                            // Attention, ne pas utiliser la classe SQLParameterHelper pour les valeurs null qui ne respecte pas la null value de base : le système plantera dans certains cas en remplaçant la valeur null par null
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.Id.ParameterName, codeBarreInfoMultElementDescription.Id));  
                            // The byte and enum values are cast to int? before being passed to
                            // GetParameter, and the domain id below gets the same cast.
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.IndexDebut.ParameterName, 
                                                                           (int?)codeBarreInfoMultElementDescription.IndexDebut));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.Longueur.ParameterName, 
                                                                           (int?)codeBarreInfoMultElementDescription.Longueur));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.UniteCode.ParameterName, 
                                                                           codeBarreInfoMultElementDescription.UniteCode));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.TypeDescDetail.ParameterName, 
                                                                           (int?)codeBarreInfoMultElementDescription.TypeElementDescription));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetail.CodeBarreDescId.ParameterName, 
                                                                           codeBarreInfoMultDescriptionId));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)GCService.RenvoyerDomaine()));
                            command.ExecuteNonQuery();

                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Returns true when the reference catalogue has at least one layout for the country code.
        /// TOP 1 limits the read to one row, and Read returns false when there is none. Errors are
        /// recorded in the caller's br, and bExiste keeps its initial false unless a row was read.
        /// </summary>
        public static bool ExisteCodeBarreInfoMultDescriptionParPaysId(string paysId, BusinessResult br)
        {
            bool bExiste = false;

            using (var session = new GCDataAccessSession(br, typeof(CodeBarreInfoMultDAL)))
            {
                string szSql = "SELECT TOP 1 Id FROM GCGestCom.CodeBarreDescRef WHERE CountryId=@PaysId";
                using (var commande = session.CreateSqlCommand(szSql))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescRef.PaysId.ParameterName, paysId));
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        bExiste = reader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bExiste;
        }

        /// <summary>
        /// Builds new descriptions from the country's reference layouts. Each one gets a fresh Guid
        /// and EstImportNorme = true, which suits storing the list with
        /// AjouterListeCodeBarreInfoMulDescriptionsParTpvParamGenId. Failures are recorded in br,
        /// and the list is returned whether or not every step succeeded.
        /// </summary>
        public static  List<CodeBarreInfoMultDescription> ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(string paysId, BusinessResult br)
        {
            Dictionary<Guid, int> dicoCodeBarreInfoMulDescId = new Dictionary<Guid, int>();
            List<CodeBarreInfoMultDescription> listeCodeBarreInfoMulDescription = new List<CodeBarreInfoMultDescription>();

            using (var oSession = new GCDataAccessSession(br, typeof(CodeBarreInfoMultDAL)))
            {
                var szSql = "SELECT "
                            + "Id, "
                            + "LongueurCodeBarre, "
                            + "Prefixe "
                            + "FROM GCGestCom.CodeBarreDescRef "
                            + "WHERE CountryId=@PaysId";

                using (var command = oSession.CreateSqlCommand(szSql))
                {
                    command.SetParam(ParametresSQLProduit.CodeBarreDescRef.PaysId.ParameterName, paysId);
                    using (DataAccessReaderResult readerCodeBarreInfoMultDesc = command.ExecuteReader())
                    {
                        while (readerCodeBarreInfoMultDesc.Read())
                        {

                            CodeBarreInfoMultDescription codeBarreInfoMultDescription = new CodeBarreInfoMultDescription
                            {
                                Id = Guid.NewGuid(),
                                LongueurCodeBarre = (byte)readerCodeBarreInfoMultDesc.GetValue<short>("LongueurCodeBarre"),
                                Prefixe = readerCodeBarreInfoMultDesc.GetStringValue("Prefixe"),
                                EstImportNorme = true
                            };
                            // Links the new Guid to the reference row's int Id, because the
                            // description itself keeps no trace of it. Example: reference row 12
                            // becomes a description with Guid g, the dictionary holds {g: 12}, and
                            // its details are later loaded with CodeBarreDescRefId = 12.
                            dicoCodeBarreInfoMulDescId.Add(codeBarreInfoMultDescription.Id, readerCodeBarreInfoMultDesc.GetValue<int>("Id"));
                            listeCodeBarreInfoMulDescription.Add(codeBarreInfoMultDescription);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            // Elements are loaded after the first session has been disposed, with one query per
            // description. If a load fails, the loop stops: descriptions before it already have
            // their elements, while the failing one and those after it keep none.
            if (br.IsSuccess && !listeCodeBarreInfoMulDescription.IsNullOrEmpty())
            {
                foreach (CodeBarreInfoMultDescription codeBarreInfoMultDescription in listeCodeBarreInfoMulDescription)
                {
                    // -------------------------------------
                    // 2) Charger les élément des description
                    // -------------------------------------

                    var listeCodeBarreInfoMulElementDescription = ChargeListeCodeBarreInfoMultElementDescriptionRefParCodeBarreInfoMulDescriptionRefId(dicoCodeBarreInfoMulDescId[codeBarreInfoMultDescription.Id], br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }
                    // AddRange appends to the existing collection, so ElementsDescription must
                    // already be non-null on a newly created CodeBarreInfoMultDescription.
                    codeBarreInfoMultDescription.ElementsDescription.AddRange(listeCodeBarreInfoMulElementDescription);
                }
            }

            return listeCodeBarreInfoMulDescription;
        }

        /// <summary>
        /// Reads the detail rows of one reference layout by its int id and returns them as new
        /// elements. The Id column is selected but not read; each element gets a fresh Guid
        /// instead. An id with no detail rows gives an empty list.
        /// </summary>
        private static List<CodeBarreInfoMultElementDescription> ChargeListeCodeBarreInfoMultElementDescriptionRefParCodeBarreInfoMulDescriptionRefId(Int32 codeBarreInfoMultDescriptionRefId, BusinessResult br) 
        {
            List<CodeBarreInfoMultElementDescription> listeCodeBarreInfoMulElementDescription = new List<CodeBarreInfoMultElementDescription>();

            using (var session = new GCDataAccessSession(br, typeof(CodeBarreInfoMultDAL)))
            {
                string szSql = "SELECT "
                            + "Id, "
                            + "IndexDebut, "
                            + "Longueur, "
                            + "UniteCode, "
                            + "TypeDescDetail "
                            + "FROM GCGestCom.CodeBarreDescDetailRef "
                             + "WHERE "
                            + "CodeBarreDescRefId=@CodeBarreDescRefId";

                using (var command = session.CreateSqlCommand(szSql))
                {
                    command.Parameters.Add( SqlParameterHelper.GetParameter(ParametresSQLProduit.CodeBarreDescDetailRef.CodeBarreDescRefId.ParameterName, (int?)codeBarreInfoMultDescriptionRefId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription = new CodeBarreInfoMultElementDescription
                            {
                                IndexDebut = (byte)reader.GetValue<short>("IndexDebut"),
                                Longueur = (byte)reader.GetValue<short>("Longueur"),
                                UniteCode = reader.GetStringValue("UniteCode"),
                                TypeElementDescription = reader.GetValue<CodeBarreInfoMultTypeElementDescriptionEnum>("TypeDescDetail")
                            };
                            codeBarreInfoMultElementDescription.Id = Guid.NewGuid();
                           
                            listeCodeBarreInfoMulElementDescription.Add(codeBarreInfoMultElementDescription);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeCodeBarreInfoMulElementDescription;
        }

        /// <summary>
        /// Maps the current reader row to a header. The reader must be positioned on a row of a
        /// query that selects Id, LongueurCodeBarre, Prefixe and EstImportNorme. LongueurCodeBarre
        /// is read as a short and narrowed to the model's byte.
        /// </summary>
        static CodeBarreInfoMultDescription CreerCodeBarreInfoMultDescriptionDepuisDataReader(IDataReader dataReader)
        {
             return new CodeBarreInfoMultDescription
            {
                Id = dataReader.GetGuidValue("Id"),
                LongueurCodeBarre = (byte)dataReader.GetValue<short>("LongueurCodeBarre"),
                Prefixe = dataReader.GetStringValue("Prefixe"),
                EstImportNorme = dataReader.GetValue<bool>("EstImportNorme")
            };
        }

        /// <summary>
        /// Maps the current reader row to a detail element. The query must select Id, IndexDebut,
        /// Longueur, UniteCode and TypeDescDetail. The two lengths are read as short and narrowed
        /// to byte, TypeDescDetail is converted to CodeBarreInfoMultTypeElementDescriptionEnum, and
        /// the parent id is not kept in the element.
        /// </summary>
        static CodeBarreInfoMultElementDescription CreerCodeBarreInfoMultElementDescriptionDepuisDataReader(IDataReader dataReader)
        {
            return new CodeBarreInfoMultElementDescription
                       {
                           Id = dataReader.GetGuidValue("Id"),
                           IndexDebut = (byte)dataReader.GetValue<short>("IndexDebut"),
                           Longueur = (byte)dataReader.GetValue<short>("Longueur"),
                           UniteCode = dataReader.GetStringValue("UniteCode"),
                           TypeElementDescription = dataReader.GetValue<CodeBarreInfoMultTypeElementDescriptionEnum>("TypeDescDetail")
                       };
        }
    }
}
