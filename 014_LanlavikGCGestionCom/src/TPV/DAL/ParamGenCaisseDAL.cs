/*
 * Reads and writes the cash-register (TPV) general parameter sets of the current domain, along
 * with the tables attached to them: preferred products, barcode compositions, cash-movement
 * categories, site–company links and a dated amount list. Each method builds a BusinessResult and
 * opens a GCDataAccessSession tied to that result. It runs parameterised SQL, most of it filtered
 * by the domain from GCService.RenvoyerDomaine, and calls Complete only while the result still
 * reports success. Composite operations such as SauverParamGenCaisse, SauverProduitsPreferentiels,
 * SauverTPVSiteSocie and SauverListeTPVCategorieMvtEspece call the single-row methods while their
 * own session is open and merge each inner result, so a merged failure keeps the outer session
 * from completing. The payment modes of a parameter set are stored in one column as DataContract
 * XML, written by RenvoyerFluxXMLAPartirListeModesReglements and read back by
 * RenvoyerListeModesReglementsAPartirFluxXML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Reglements.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV.DAL
{
    /// <summary>
    /// Classe d'accès aux données de l'entité ParamGenCaisse
    /// </summary>
    public static class ParamGenCaisseDAL
    {
        #region ExisteParamGenCaisseUtilisable

        /// <summary>
        /// Méthode permettant de savoir s'il existe un ParamGenCaisse utilisable
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<bool> ExisteParamGenCaisseUtilisable()
        {
            // The session receives this same result object, and the IsSuccess check on this result
            // decides below whether Complete is called.
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Matches any parameter row of the current domain whose Inutilisable flag is 0.
                // Several such rows may exist, but the answer only needs to know that one does.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id FROM GCGestCom.TPVParamGenCaisse WHERE DomaineId=@DOMAINEID AND Inutilisable = 0"))
                {
                    // The domain parameter comes from the shared DomaineId definition, and its
                    // name has to match the @DOMAINEID placeholder of the query text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        // Read returns true as soon as one row exists, so Value is true when at
                        // least one usable parameter set is present and false on an empty result;
                        // further rows are never read.
                        result.Value = dr.Read();
                    }
                }

                // Complete is reached only on success; after a failure the caller should check
                // IsSuccess before relying on Value.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region ExisterParamGenCaisse(paramGenCaisseId)

        /// <summary>
        /// Méthode permettant de savoir si la ParamGenCaisse 
        /// dont l'identifiant est renseigné existe
        /// </summary>
        /// <param name="paramGenCaisseId">Id de la ParamGenCaisse à rechercher</param>
        /// <returns></returns>
        public static BusinessResult<bool> ExisterParamGenCaisse(Guid paramGenCaisseId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Looks up by Id within the domain only. SiteId and the Inutilisable flag play no
                // part, so a row marked unusable still counts as existing.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id FROM GCGestCom.TPVParamGenCaisse WHERE DomaineId=@DOMAINEID AND Id = @ID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // The Guid is bound under the literal name @ID used in the WHERE clause.
                    command.SetParam("@ID", paramGenCaisseId);

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        // True when a row with this Id exists, false when the reader is empty.
                        result.Value = dr.Read();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region SauverParamGenCaisse(paramGenCaisse)

        /// <summary>
        /// Méthode permettant de modifier ou de créer l'entité ParamGenCaisse
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        public static BusinessResult SauverParamGenCaisse(ParamGenCaisse paramGenCaisse)
        {
            // A null entity is rejected before any session or query is created.
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");

            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // The existence check runs while this method's session is open. Its result is
                // merged first, so a failed lookup turns IsSuccess false and neither the insert
                // nor the update runs.
                BusinessResult<bool> existeParamGenCaisse = ExisterParamGenCaisse(paramGenCaisse.Id);
                result.Merge(existeParamGenCaisse);

                if (result.IsSuccess)
                {
                    // Chooses UPDATE when a row with this Id already exists in the domain and
                    // INSERT otherwise. For example, a new entity with a fresh Guid takes the
                    // Ajouter path, and one loaded from ChargerListeParamGenCaisse takes the
                    // Modifier path.
                    if (existeParamGenCaisse.Value)
                        //la ParamGenCaisse à modifier existe donc on modifie
                        result.Merge(ModifierParamGenCaisse(paramGenCaisse));
                    else
                        //on doit ajouter une nouvelle ParamGenCaisse
                        result.Merge(AjouterParamGenCaisse(paramGenCaisse));
                }

                // Both merged results feed IsSuccess, so Complete needs the existence check and
                // the chosen write to have succeeded.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de supprimer tous les param gen caisse d'un site particulier
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static BusinessResult SupprimerParamGenCaisseParSiteId(Guid siteId)
        {
            // Removes everything tied to one site in child-before-parent order: barcode details,
            // barcode headers, preferred products, cash-movement categories, composition codes,
            // and finally the parameter rows themselves.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // on doit commencer par supprimer les codes barres.
                StringBuilder requeteSqlSuppressionCodeBarre = new StringBuilder();
                // Details are deleted through a join on their CodeBarreDesc header, because the
                // site link (TPVParamGenCaisseSiteId) sits on the header and not on the detail
                // rows; for that reason the headers must still exist at this step.
                requeteSqlSuppressionCodeBarre.Append("DELETE DD ");
                requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.CodeBarreDescDetail DD ");
                requeteSqlSuppressionCodeBarre.Append("INNER JOIN GCGestCom.CodeBarreDesc D ON DD.DomaineId = D.DomaineId AND DD.CodeBarreDescId = D.Id ");
                requeteSqlSuppressionCodeBarre.Append("WHERE DD.DomaineId = @DOMAINEID AND D.TPVParamGenCaisseSiteId = @SITEID ");

                using (DataAccessCommand commandSuppressionCodeBarre = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                {
                    commandSuppressionCodeBarre.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commandSuppressionCodeBarre.SetParam("@SITEID", siteId);

                    // Affected-row counts are ignored. A site with nothing attached simply deletes
                    // zero rows, and the chain carries on.
                    commandSuppressionCodeBarre.ExecuteNonQuery();
                }

                // Each later step is guarded by IsSuccess. Once the result reports a failure, the
                // remaining deletes, including the parameter rows, are skipped, and Complete is
                // not called.
                if (result.IsSuccess)
                {
                    //on supprime les codes barres parents
                    requeteSqlSuppressionCodeBarre.Clear();
                    // Headers are removed only after their details, so no detail row is left
                    // pointing at a deleted header.
                    requeteSqlSuppressionCodeBarre.Append("DELETE D ");
                    requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.CodeBarreDesc D ");
                    requeteSqlSuppressionCodeBarre.Append("WHERE D.DomaineId = @DOMAINEID AND D.TPVParamGenCaisseSiteId = @SITEID ");

                    using (DataAccessCommand commandSuppressionCodeBarre = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                    {
                        commandSuppressionCodeBarre.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandSuppressionCodeBarre.SetParam("@SITEID", siteId);

                        commandSuppressionCodeBarre.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // The same StringBuilder is reused for each statement. Clear empties it, so
                    // each CreateSqlCommand receives only the current DELETE.
                    requeteSqlSuppressionCodeBarre.Clear();
                    requeteSqlSuppressionCodeBarre.Append("DELETE PP ");
                    // Preferred products are matched on their TPVParamGenCaisseSiteId, which
                    // removes those of every parameter set of the site.
                    requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.ProduitPreferentiel PP ");
                    requeteSqlSuppressionCodeBarre.Append("WHERE PP.DomaineId = @DOMAINEID AND PP.TPVParamGenCaisseSiteId = @SITEID ");

                    using (DataAccessCommand commandSuppressionProdPref = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                    {
                        commandSuppressionProdPref.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandSuppressionProdPref.SetParam("@SITEID", siteId);

                        commandSuppressionProdPref.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    requeteSqlSuppressionCodeBarre.Clear();
                    requeteSqlSuppressionCodeBarre.Append("DELETE CMVTE ");
                    requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.TPVCategorieMvtEspece CMVTE ");
                    // Categories are removed here whether or not cash movements reference them.
                    // SupprimerTPVCategorieMvtEspeceNonUtilise, by contrast, keeps the referenced
                    // ones.
                    requeteSqlSuppressionCodeBarre.Append("WHERE CMVTE.DomaineId = @DOMAINEID AND CMVTE.TPVParamGenCaisseSiteId = @SITEID ");

                    using (DataAccessCommand commandSuppressionCatMvtEesp = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                    {
                        commandSuppressionCatMvtEesp.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandSuppressionCatMvtEesp.SetParam("@SITEID", siteId);

                        commandSuppressionCatMvtEesp.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    requeteSqlSuppressionCodeBarre.Clear();
                    requeteSqlSuppressionCodeBarre.Append("DELETE CC ");
                    requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.TPVCompositionCode CC ");
                    // Composition codes of the site go before the parameter rows they are attached
                    // to.
                    requeteSqlSuppressionCodeBarre.Append("WHERE CC.DomaineId = @DOMAINEID AND CC.TPVParamGenCaisseSiteId = @SITEID ");

                    using (DataAccessCommand commandSuppressionCompoCode = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                    {
                        commandSuppressionCompoCode.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandSuppressionCompoCode.SetParam("@SITEID", siteId);

                        commandSuppressionCompoCode.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    requeteSqlSuppressionCodeBarre.Clear();
                    requeteSqlSuppressionCodeBarre.Append("DELETE PGC ");
                    requeteSqlSuppressionCodeBarre.Append("FROM GCGestCom.TPVParamGenCaisse PGC ");
                    // Parameter rows are deleted last and matched on their own SiteId column;
                    // every table cleared above referenced them through TPVParamGenCaisseSiteId.
                    requeteSqlSuppressionCodeBarre.Append("WHERE PGC.DomaineId = @DOMAINEID AND PGC.SiteId = @SITEID ");

                    using (DataAccessCommand commandSuppressionParamGenCaisse = session.CreateSqlCommand(requeteSqlSuppressionCodeBarre.ToString()))
                    {
                        commandSuppressionParamGenCaisse.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandSuppressionParamGenCaisse.SetParam("@SITEID", siteId);

                        commandSuppressionParamGenCaisse.ExecuteNonQuery();
                    }
                }

                // Complete is called only when all six deletes ran without a reported failure.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region AjouterParamGenCaisse(paramGenCaisse)

        /// <summary>
        /// Méthode permettant d'ajouter l'entité ParamGenCaisse
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        public static BusinessResult AjouterParamGenCaisse(ParamGenCaisse paramGenCaisse)
        {
            // Inserts a single parameter row; SauverParamGenCaisse calls this only after
            // ExisterParamGenCaisse found no row with the same Id in the domain.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // The column list and the VALUES list must stay in the same order. Each
                // placeholder here, including @SITEID and @INUTILISABLE, is bound by
                // RenseignerParametres.
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCGestCom.TPVParamGenCaisse " +
                    "( Id,SiteId,DomaineId,TiersId,CommentaireId,FormeImpressionCode," +
                    "FormeImpressionFactCode,FormeImpressionCodeBalance, FormeImpressionFactCodeBalance, CategTarifaireCode,ModeComptabilisation," +
                    "MontantMaxTTC,ModeReglementEspece,ModesReglements,NbExemplaire,NbExemplaireFact,EstCodeBarreUtilise," +
                    "TypeArretObligatoire,TypeCategTarifaire, UtiliserCodBarIM, CodBarIMTenirCompteZeros, AffecterActComSurTicket, ArticleRapideModeAffichage, ArticleRapideTypeCaracBase, CatalogueAfficherImage, CatalogueRegrouperResultatParCategorie, CatalogueTriParDefaut, CatalogueOngletParDefaut, Inutilisable) " +
                    " VALUES (@TPVPARAMGENCAISSEID,@SITEID,@DOMAINEID,@TIERSID,@COMMENTAIREID,@FORMEIMPRESSIONCODE," +
                    "@FORMEIMPRESSIONFACTCODE,@FORMEIMPRESSIONCODEBALANCE, @FORMEIMPRESSIONFACTCODEBALANCE, @CATEGTARIFAIRECODE,@MODECOMPTABILISATION,@MONTANTMAXTTC,@MODEREGLEMENTESPECE," +
                    "@MODESREGLEMENTS,@NBEXEMPLAIRE,@NBEXEMPLAIREFACT,@ESTCODEBARREUTILISE,@TYPEARRETOBLIGATOIRE,@TYPECATEGTARIFAIRE, @UTILISERCODBARIM, @CodBarIMTenirCompteZeros, @AffecterActComSurTicket," +
                    "@ArticleRapideModeAffichage,@ArticleRapideTypeCaracBase,@CatalogueAfficherImage, @CatalogueRegrouperResultatParCategorie,@CatalogueTriParDefaut,@CatalogueOngletParDefaut,@INUTILISABLE ) "))
                {

                    // The parameters filled here must cover every placeholder of the INSERT.
                    RenseignerParametres(command, paramGenCaisse);
                    // Before this runs, RenseignerParametres has already replaced an empty
                    // ClientPassageId or CommentaireId with null on the passed entity, so the
                    // caller's object is altered by the call.
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region ChargerListeParamGenCaisse(siteId)

        /// <summary>
        /// Méthode permettant d'obtenir la liste des param gen caisse pour un site donné.
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<List<ParamGenCaisse>> ChargerListeParamGenCaisse(Guid? siteId)
        {
            // Value starts as an empty list, so a caller gets an empty list rather than null when
            // nothing matches.
            BusinessResult<List<ParamGenCaisse>> result = new BusinessResult<List<ParamGenCaisse>>();
            result.Value = new List<ParamGenCaisse>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // The inner join to Site drops parameter rows whose site is missing from the
                // domain. Rows flagged Inutilisable are still returned here.
                String requete = " SELECT " +
                                 "tgc.Id , tgc.SiteId, tgc.TiersId , tgc.CommentaireId , tgc.FormeImpressionCode , tgc.FormeImpressionFactCode , tgc.CategTarifaireCode , " +
                                 "tgc.ModeComptabilisation , tgc.MontantMaxTTC , tgc.ModeReglementEspece , tgc.ModesReglements, tgc.NbExemplaire, tgc.NbExemplaireFact, " +
                                 "tgc.EstCodeBarreUtilise, tgc.TypeArretObligatoire, tgc.TypeCategTarifaire, tgc.UtiliserCodBarIM, tgc.CodBarIMTenirCompteZeros, " +
                                 "tgc.AffecterActComSurTicket, tgc.ArticleRapideModeAffichage, tgc.ArticleRapideTypeCaracBase, tgc.CatalogueAfficherImage, tgc.CatalogueRegrouperResultatParCategorie, tgc.CatalogueTriParDefaut, tgc.CatalogueOngletParDefaut, tgc.Inutilisable, tgc.FormeImpressionCodeBalance, tgc.FormeImpressionFactCodeBalance " +
                                 " FROM GCGestCom.TPVParamGenCaisse tgc " +
                                 "INNER JOIN GCGestCom.Site s ON s.DomaineId = tgc.DomaineId AND s.Id = tgc.SiteId " +
                                 "WHERE tgc.DomaineId=@DOMAINEID";

                // The command is created with empty text because the WHERE clause depends on
                // siteId; CommandText is assigned once the string is complete.
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    // The site filter is appended only when GuidHelper.IsNullOrEmpty reports
                    // siteId as set; otherwise the parameters of every site of the domain are
                    // returned.
                    if (!GuidHelper.IsNullOrEmpty(siteId))
                    {
                        requete = requete + " AND tgc.SiteId = @SITEID";
                        // siteId.Value is read only inside this branch, after the check has found
                        // a value.
                        command.SetParam("@SITEID", siteId.Value);
                    }

                    // Sorting on EstSiteCentral descending puts rows with the higher value first,
                    // for example 1 before 0, so the central site's parameters lead the list. The
                    // order among the remaining rows is left to the database.
                    requete = requete + " ORDER BY s.EstSiteCentral DESC";

                    command.CommandText = requete;

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ParamGenCaisse paramGenCaisse = new ParamGenCaisse();
                            // Column TiersId fills ClientPassageId. RenseignerParametres reverses
                            // this mapping by writing ClientPassageId to the TiersId parameter.
                            paramGenCaisse.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "Id"); 
                            paramGenCaisse.SiteId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "SiteId");
                            paramGenCaisse.ClientPassageId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "TiersId");
                            paramGenCaisse.CommentaireId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "CommentaireId");
                            paramGenCaisse.FormeImpressionCode = LectureEtConversionDonnees.LitDataReader<String>(dr, "FormeImpressionCode");
                            paramGenCaisse.FormeImpressionFactCode = LectureEtConversionDonnees.LitDataReader<String>(dr, "FormeImpressionFactCode");
                            paramGenCaisse.FormeImpressionCodeBalance = LectureEtConversionDonnees.LitDataReader<String>(dr, "FormeImpressionCodeBalance");
                            paramGenCaisse.FormeImpressionFactCodeBalance = LectureEtConversionDonnees.LitDataReader<String>(dr, "FormeImpressionFactCodeBalance");
                            paramGenCaisse.CategTarifaireCode = LectureEtConversionDonnees.LitDataReader<String>(dr, "CategTarifaireCode") ;
                            // ModeComptabilisation is read with Detail passed as the default, and
                            // ArticleRapideModeAffichage with Libelle. TypeArretObligatoire is
                            // read as a nullable enum, matching the null that may be written for
                            // it on save.
                            paramGenCaisse.ModeComptabilisation = LectureEtConversionDonnees.LitDataReaderEnum<DocumentCst.ModeComptabilisationEnum>(dr, "ModeComptabilisation", DocumentCst.ModeComptabilisationEnum.Detail);
                            paramGenCaisse.MontantMax = LectureEtConversionDonnees.LitDataReader<double>(dr, "MontantMaxTTC");
                            paramGenCaisse.ModeReglementEspece = LectureEtConversionDonnees.LitDataReader<String>(dr, "ModeReglementEspece");
                            // The ModesReglements column holds the XML produced on save. It is
                            // deserialized and appended to the list the new entity already holds,
                            // and an empty string adds nothing.
                            paramGenCaisse.ModesReglements.AddRange(RenvoyerListeModesReglementsAPartirFluxXML(LectureEtConversionDonnees.LitDataReader<String>(dr, "ModesReglements")));
                            paramGenCaisse.NbExemplaire = LectureEtConversionDonnees.LitDataReader<Int32>(dr, "NbExemplaire");
                            paramGenCaisse.NbExemplaireFact = LectureEtConversionDonnees.LitDataReader<Int32>(dr, "NbExemplaireFact");
                            paramGenCaisse.EstCodeBarreUtilise = LectureEtConversionDonnees.LitDataReader<Boolean>(dr, "EstCodeBarreUtilise");
                            paramGenCaisse.TypeArretObligatoire = LectureEtConversionDonnees.LitDataReaderEnum<TPVCst.TypeArretObligatoireEnum?>(dr, "TypeArretObligatoire");
                            paramGenCaisse.TypeCategTarifaire = LectureEtConversionDonnees.LitDataReaderEnum<TPVCst.TypeCategTarifaireEnum>(dr, "TypeCategTarifaire");
                            paramGenCaisse.EstCodeBarreInfoMultUtilise = LectureEtConversionDonnees.LitDataReader<bool>(dr, "UtiliserCodBarIM");
                            paramGenCaisse.EstCodeBarreInfoMultPrendreEnCompteZerosPrec = LectureEtConversionDonnees.LitDataReader<bool>(dr, "CodBarIMTenirCompteZeros");
                            paramGenCaisse.AffecterActComSurTicket = LectureEtConversionDonnees.LitDataReader<bool>(dr, "AffecterActComSurTicket");
                            paramGenCaisse.ArticleRapideModeAffichage = LectureEtConversionDonnees.LitDataReaderEnum<ModeAffichageArticleRapideEnum>(dr, "ArticleRapideModeAffichage", ModeAffichageArticleRapideEnum.Libelle);
                            paramGenCaisse.ArticleRapideTypeCaracBase = LectureEtConversionDonnees.LitDataReader<string>(dr, "ArticleRapideTypeCaracBase");
                            paramGenCaisse.CatalogueAfficherImage = LectureEtConversionDonnees.LitDataReader<bool>(dr, "CatalogueAfficherImage");
                            paramGenCaisse.CatalogueRegrouperResultatParCategorie = LectureEtConversionDonnees.LitDataReader<bool>(dr, "CatalogueRegrouperResultatParCategorie");
                            paramGenCaisse.CatalogueTriParDefaut = LectureEtConversionDonnees.LitDataReaderEnum<ModeTriCatalogueTPVEnum>(dr, "CatalogueTriParDefaut");
                            paramGenCaisse.CatalogueOngletParDefaut = LectureEtConversionDonnees.LitDataReader<string>(dr, "CatalogueOngletParDefaut");
                            paramGenCaisse.Inutilisable = LectureEtConversionDonnees.LitDataReader<bool>(dr, "Inutilisable");

                            // One entity is added per row, keeping the central-site-first order of
                            // the query.
                            result.Value.Add(paramGenCaisse);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region ModifierParamGenCaisse(paramGenCaisse)

        /// <summary>
        /// Méthode permettant de modifier l'entité ParamGenCaisse
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        public static BusinessResult ModifierParamGenCaisse(ParamGenCaisse paramGenCaisse)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Updates every column except Id, SiteId and DomaineId. Those three identify the
                // row or are not touched, so SiteId keeps the value given at insert even though
                // RenseignerParametres still binds @SITEID.
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.TPVParamGenCaisse " +
                    "SET TiersId=@TIERSID,CommentaireId=@COMMENTAIREID," +
                    "FormeImpressionCode=@FORMEIMPRESSIONCODE,FormeImpressionFactCode=@FORMEIMPRESSIONFACTCODE,FormeImpressionCodeBalance=@FORMEIMPRESSIONCODEBALANCE,FormeImpressionFactCodeBalance=@FORMEIMPRESSIONFACTCODEBALANCE,CategTarifaireCode=@CATEGTARIFAIRECODE,ModeComptabilisation=@MODECOMPTABILISATION," +
                    "MontantMaxTTC=@MONTANTMAXTTC,ModeReglementEspece=@MODEREGLEMENTESPECE,ModesReglements=@MODESREGLEMENTS,NbExemplaire=@NBEXEMPLAIRE,NbExemplaireFact=@NBEXEMPLAIREFACT,EstCodeBarreUtilise=@ESTCODEBARREUTILISE," +
                    "TypeArretObligatoire=@TYPEARRETOBLIGATOIRE, TypeCategTarifaire=@TYPECATEGTARIFAIRE, UtiliserCodBarIM=@UTILISERCODBARIM, CodBarIMTenirCompteZeros=@CodBarIMTenirCompteZeros, AffecterActComSurTicket=@AffecterActComSurTicket," +
                    "ArticleRapideModeAffichage=@ArticleRapideModeAffichage, ArticleRapideTypeCaracBase=@ArticleRapideTypeCaracBase, CatalogueAfficherImage=@CatalogueAfficherImage, CatalogueRegrouperResultatParCategorie=@CatalogueRegrouperResultatParCategorie, CatalogueTriParDefaut=@CatalogueTriParDefaut, CatalogueOngletParDefaut=@CatalogueOngletParDefaut, Inutilisable = @INUTILISABLE WHERE DomaineId=@DOMAINEID AND Id= @TPVPARAMGENCAISSEID "))
                {
                    // The UPDATE shares RenseignerParametres with the INSERT, so both statements
                    // take their values from one place. A new column needs a placeholder in both
                    // texts and one parameter there.
                    RenseignerParametres(command, paramGenCaisse);
                    // If no row with this Id exists in the domain, zero rows are updated; this
                    // method does not look at the count.
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region RendreParamInutilisable
        /// <summary>
        /// Méthode permettant de rendre les param inutilisables suite à une procédure de fusion
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static BusinessResult RendreParamInutilisable(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Marks one parameter set as unusable. Both Id and SiteId must match, so the right
                // Id with another site changes nothing. The row and its dependent rows stay in
                // place.
                String requeteSqlRendreParaInutilisable = "UPDATE GCGestCom.TPVParamGenCaisse SET Inutilisable = 1 " +
                                                          "WHERE DomaineId = @DOMAINEID AND Id = @PARAMGENCAISSEID AND SiteId = @SITEID";

                using (DataAccessCommand commandRendreParaInutilisable = session.CreateSqlCommand(requeteSqlRendreParaInutilisable))
                {
                    commandRendreParaInutilisable.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commandRendreParaInutilisable.SetParam("@PARAMGENCAISSEID", paramGenCaisseId);
                    commandRendreParaInutilisable.SetParam("@SITEID", siteId);

                    // Only the flag changes; ChargerParamGenCaisseListe with chargerInutilisable
                    // false and ExisteParamGenCaisseUtilisable then leave this set out.
                    commandRendreParaInutilisable.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region ChargerParamGenCaisseListe(siteId, chargerInutilisable)

        /// <summary>
        /// Méthode permettant d'obtenir la Liste de ParamGenCaisse ListeEditable, éventuellement pour un site donné
        /// </summary> 
        public static BusinessResult<IList<ParamGenCaisseListe>> ChargerParamGenCaisseListe(Guid? siteId, bool chargerInutilisable)
        {
            BusinessResult<IList<ParamGenCaisseListe>> result = new BusinessResult<IList<ParamGenCaisseListe>>();
            // Starts from an empty list so that no match yields an empty collection.
            result.Value = new List<ParamGenCaisseListe>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    StringBuilder cmd = new StringBuilder();

                    // Only Id and SiteId are selected. The same Site join and central-first order
                    // as in ChargerListeParamGenCaisse apply.
                    cmd.Append("SELECT tgc.Id, tgc.SiteId " +
                        "FROM GCGestCom.TPVParamGenCaisse tgc " +
                        "INNER JOIN GCGestCom.Site s ON s.DomaineId = tgc.DomaineId AND s.Id = tgc.SiteId " +
                        "WHERE tgc.DomaineId = @DOMAINEID");

                    // With chargerInutilisable true, unusable rows are kept; with false, the
                    // Inutilisable = 0 filter is appended. For example, (null, false) returns the
                    // usable sets of every site.
                    if (!chargerInutilisable)
                    {
                        cmd.Append(" AND tgc.Inutilisable = 0");
                    }
                    // As in ChargerListeParamGenCaisse, the site filter is added only when
                    // GuidHelper.IsNullOrEmpty reports a value.
                    if (!GuidHelper.IsNullOrEmpty(siteId))
                    {
                        cmd.Append(" AND tgc.SiteId = @SITEID");
                        command.SetParam("@SITEID", siteId);
                    }

                    cmd.Append(" ORDER BY s.EstSiteCentral DESC");

                    // Parameters may be bound before the text is assigned; both just need to be in
                    // place before ExecuteReader.
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    // The text is assigned only once every optional filter and the ORDER BY have
                    // been appended.
                    command.CommandText = cmd.ToString();

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ParamGenCaisseListe paramGenCaisseListe = new ParamGenCaisseListe
                            {
                                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "Id"),
                                SiteId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "SiteId")
                            };

                            result.Value.Add(paramGenCaisseListe);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region DonnerNbSitesParametres
        /// <summary>
        /// Méthode permettant de renvoyer le nombre de site ayant déjà des paramétrages de site renseigné
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<int> DonnerNbSitesParametres()
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Counts parameter rows that are usable and belong to sites whose EstSiteDistant
                // is false. The count is per TPVParamGenCaisse row, and the join to Site excludes
                // rows without a matching site.
                StringBuilder command = new StringBuilder();
                command.Append("SELECT COUNT(pgc.Id) as NbSites ");
				command.Append("FROM GCGestCom.TPVParamGenCaisse pgc ");
				command.Append("INNER JOIN GCGestCom.Site s on s.DomaineId = pgc.DomaineId and s.Id = pgc.SiteId ");
                command.Append("WHERE pgc.DomaineId = @DOMAINEID AND pgc.Inutilisable = @INUTILISABLE ");
                command.Append("AND s.EstSiteDistant = @ESTSITEDISTANT ");

                using (DataAccessCommand commandRechercheParamGen = session.CreateSqlCommand(command.ToString()))
                {
                    commandRechercheParamGen.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // Both flags are bound as false parameters instead of being written into the
                    // SQL text.
                    commandRechercheParamGen.SetParam("@INUTILISABLE", false);
                    commandRechercheParamGen.SetParam("@ESTSITEDISTANT", false);

                    using (DataAccessReaderResult dr = commandRechercheParamGen.ExecuteReader())
                    {
                        // An aggregate without GROUP BY returns one row, so Read succeeds and an
                        // empty table gives 0.
                        if (dr.Read())
                        {
                            result.Value = DataReaderHelper.GetValue<int>(dr, "NbSites");
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region ChargerProduitPreferentiel
        /// <summary>
        /// Méthode permettant de charger les produits préférentiels d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <returns></returns>
        public static BusinessResult<List<ProduitPreferentiel>> ChargerProduitPreferentiel(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult<List<ProduitPreferentiel>> result = new BusinessResult<List<ProduitPreferentiel>>();
            result.Value = new List<ProduitPreferentiel>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Rows are filtered by domain, parameter set and site and sorted by ascending
                // Position. For example, stored positions 3, 1, 2 come back as 1, 2, 3.
                using (DataAccessCommand command = session.CreateSqlCommand(" SELECT " + 
                                                                            "ProduitId , Position, LibelleTPV, CouleurTPV " +
                                                                            "FROM GCGestCom.ProduitPreferentiel " +
                                                                            "WHERE DomaineId = @DOMAINEID AND TPVParamGenCaisseId = @TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID ORDER BY Position"))
                {
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // The set Id is bound through the shared ProduitPreferentiel parameter
                    // definition, whose name has to equal @TPVPARAMGENCAISSEID in the text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ProduitPreferentiel.TPVParamGenCaisseId.ParameterName, paramGenCaisseId));
                    command.SetParam("@SITEID", siteId);

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ProduitPreferentiel produitPref = new ProduitPreferentiel();
                            // ParamGenCaisseId is not selected. It is copied from the argument,
                            // since every returned row matched it.
                            produitPref.ParamGenCaisseId = paramGenCaisseId;
                            produitPref.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "ProduitId"); 
                            produitPref.Position = LectureEtConversionDonnees.LitDataReader<Int32>(dr, "Position");
                            // LibelleTPV and CouleurTPV are read with String.Empty passed as the
                            // default value.
                            produitPref.LibelleTPV = LectureEtConversionDonnees.LitDataReader<String>(dr, "LibelleTPV", String.Empty);
                            produitPref.CouleurTPV = LectureEtConversionDonnees.LitDataReader<String>(dr, "CouleurTPV", String.Empty);

                            result.Value.Add(produitPref);
                        }
                    }
                }

                // Complete follows a successful read only; the list may still be partly filled
                // when a failure occurs.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region SauverProduitsPreferentiels(paramGenCaisse)
        /// <summary>
        /// Méthode permettant de sauver la liste des produits préférentiels d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        public static BusinessResult SauverProduitsPreferentiels(ParamGenCaisse paramGenCaisse)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");

            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Replace-all: every preferred product of this set and site is deleted first, then
                // the current list is inserted. Items dropped from the list disappear, and
                // positions are stored exactly as the list gives them.
                result.Merge(SupprimerProduitPreferentiel(paramGenCaisse.Id, paramGenCaisse.SiteId));

                // A null list leaves the set with no preferred products once the delete has run.
                if (paramGenCaisse.ProduitsPreferentiels != null)
                {
                    foreach (ProduitPreferentiel prodPref in paramGenCaisse.ProduitsPreferentiels)
                    {
                        // The loop keeps inserting after a failed insert; any failure merged into
                        // result still prevents Complete at the end.
                        result.Merge(AjouterProduitPreferentiel(paramGenCaisse.Id, paramGenCaisse.SiteId, prodPref));
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region AjouterProduitPreferentiel(paramGenCaisseId, siteId, produitPreferentiel)
        /// <summary>
        /// Méthode permettant d'ajouter un produit préférentiel à la liste des produits préférentiels d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <param name="produitPreferentiel"></param>
        /// <returns></returns>
        private static BusinessResult AjouterProduitPreferentiel(Guid paramGenCaisseId, Guid siteId, ProduitPreferentiel produitPreferentiel)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Writes one row linking a product to the set and site. Position is stored as
                // given; this method does not look for an existing row with the same product or
                // position.
                String Requete = "INSERT INTO GCGestCom.ProduitPreferentiel (TPVParamGenCaisseId, TPVParamGenCaisseSiteId, ProduitId, Position, DomaineId, LibelleTPV, CouleurTPV) " +
                                 "VALUES (@TPVPARAMGENCAISSEID, @SITEID, @PRODUITID,@POSITION, @DOMAINEID, @LIBELLETPV, @COULEURTPV)";

                using (DataAccessCommand command = session.CreateSqlCommand(Requete))
                {
                    // The set Id, product Id, position and domain use shared parameter
                    // definitions, each of which has to match its placeholder in Requete. The
                    // label, colour and site use literal names.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ProduitPreferentiel.TPVParamGenCaisseId.ParameterName, paramGenCaisseId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitPreferentiel.ProduitId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ProduitPreferentiel.Position.ParameterName, produitPreferentiel.Position));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@LIBELLETPV", produitPreferentiel.LibelleTPV));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@COULEURTPV", produitPreferentiel.CouleurTPV));
                    command.SetParam("@SITEID", siteId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region SupprimerProduitPreferentiel(paramGenCaisseId, siteId)
        /// <summary>
        /// Méthode permettant de supprimer les produits préférentiels d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId">L'id du param général de la caisse</param>
        /// <returns></returns>
        public static BusinessResult SupprimerProduitPreferentiel(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Deletes all preferred products of one parameter set on one site; when there are
                // none, zero rows are affected.
                String requete = "DELETE GCGestCom.ProduitPreferentiel WHERE DomaineId = @DOMAINEID AND TPVParamGenCaisseId = @TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@SITEID", siteId);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ProduitPreferentiel.TPVParamGenCaisseId.ParameterName, paramGenCaisseId)); 
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region ChargerTousTPVSiteSocie
        /// <summary>
        /// Méthode permettant de charger tous les sites-societes à utiliser par le caisse tactile
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<List<SiteSocie>> ChargerTousTPVSiteSocie()
        {
            BusinessResult<List<SiteSocie>> result = new BusinessResult<List<SiteSocie>>();
            result.Value = new List<SiteSocie>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Reads every site–company row of the domain. The table is not filtered by
                // parameter set, so the result is shared by all sets.
                using (DataAccessCommand command = session.CreateSqlCommand(" SELECT " +
                                                                            "SiteId, SocieteId, DepotId, ReprendreDepotArticle " +
                                                                            "FROM GCGestCom.TPVSiteSociete " +
                                                                            "WHERE DomaineId = @DOMAINEID "))
                {
                    // The domain is the only filter, bound through the common DomaineId
                    // definition.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            SiteSocie siteSocie = new SiteSocie();
                            siteSocie.SiteId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "SiteId");
                            // Column SocieteId maps to SocieId and DepotId to TPVDepotId, the same
                            // properties AjouterTPVSiteSocie writes back.
                            siteSocie.SocieId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "SocieteId");
                            siteSocie.TPVDepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "DepotId");
                            siteSocie.ReprendreDepotArticle = LectureEtConversionDonnees.LitDataReader<bool>(dr, "ReprendreDepotArticle");

                            result.Value.Add(siteSocie);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region SauverTPVSiteSocie
        /// <summary>
        /// Méthode permettant de sauver les sites-societes à utiliser par le caisse tactile
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        public static BusinessResult SauverTPVSiteSocie(ParamGenCaisse paramGenCaisse)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");

            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // The whole TPVSiteSociete table of the domain is cleared first, whichever
                // parameter set is passed, and then refilled from its ParametresSitesSocietes.
                // Saving through two different sets therefore keeps only the second list.
                result.Merge(SupprimerTPVSiteSocie());

                // A null list leaves the domain with no site–company rows after the delete.
                if(paramGenCaisse.ParametresSitesSocietes != null)
                {
                    foreach (SiteSocie siteSocie in paramGenCaisse.ParametresSitesSocietes)
                    {
                        // Each insert result is merged with no early exit; one failure is enough
                        // to skip Complete.
                        result.Merge(AjouterTPVSiteSocie(siteSocie));
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region AjouterTPVSiteSocie(siteSocie)
        /// <summary>
        /// Méthode permettant d'ajouter un SiteSocie TPV
        /// </summary>
        /// <param name="siteSocie"></param>
        /// <returns></returns>
        private static BusinessResult AjouterTPVSiteSocie(SiteSocie siteSocie)
        {
            BusinessResult result = new BusinessResult();

            // Writes one row per site–company pair with its depot and the ReprendreDepotArticle
            // flag. The domain comes from GCService, not from siteSocie.
            String Requete = "INSERT INTO GCGestCom.TPVSiteSociete (DomaineId, SiteId, SocieteId, DepotId, ReprendreDepotArticle) " +
                             "VALUES (@DOMAINEID, @SITEID, @SOCIETEID, @DEPOTID, @REPRENDREDEPOTARTICLE)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(Requete))
                {
                    // The site, company and depot parameters use shared definitions whose names
                    // have to match @SITEID, @SOCIETEID and @DEPOTID in the text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.Caisse.SiteId.ParameterName, siteSocie.SiteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Societe.SocieteId.ParameterName, siteSocie.SocieId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Depot.DepotId.ParameterName, siteSocie.TPVDepotId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.SetParam("REPRENDREDEPOTARTICLE", siteSocie.ReprendreDepotArticle);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region SupprimerTPVSiteSocie();
        /// <summary>
        /// Méthode permettant de supprimer tous les SiteSocie utilisables par le TPV
        /// </summary>
        /// <returns></returns>
        public static BusinessResult SupprimerTPVSiteSocie()
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Removes every site–company row of the domain in one statement;
                // SauverTPVSiteSocie relies on this before reinserting.
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE GCGestCom.TPVSiteSociete WHERE DomaineId = @DOMAINEID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region RenseignerParametres(command, paramGenCaisse)

        /// <summary>
        /// Méthode permettant de renseigner les paramètres pour l'entité ParamGenCaisse
        /// </summary>
        /// <param name="command"></param>
        /// <param name="paramGenCaisse"></param>
        private static void RenseignerParametres(DataAccessCommand command, ParamGenCaisse paramGenCaisse)
        {
            // An empty or missing ClientPassageId is set to null on the entity itself, so TiersId
            // gets no empty Guid; the caller's object keeps this change.
            if (GuidHelper.IsNullOrEmpty(paramGenCaisse.ClientPassageId))
            {
                paramGenCaisse.ClientPassageId = null;
            }
            // CommentaireId receives the same treatment, so an empty Guid is stored as null.
            if (GuidHelper.IsNullOrEmpty(paramGenCaisse.CommentaireId))
            {
                paramGenCaisse.CommentaireId = null;
            }

            // The set Id uses the ProduitPreferentiel definition, which has to resolve to
            // @TPVPARAMGENCAISSEID, the placeholder the INSERT and the UPDATE both use for the row
            // Id.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ProduitPreferentiel.TPVParamGenCaisseId.ParameterName, paramGenCaisse.Id));
            command.SetParam("@SITEID", paramGenCaisse.SiteId);
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Tiers.TiersId.ParameterName, paramGenCaisse.ClientPassageId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CommentaireId.ParameterName, paramGenCaisse.CommentaireId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.FormeImpressionCode.ParameterName, paramGenCaisse.FormeImpressionCode));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.FormeImpressionFactCode.ParameterName, paramGenCaisse.FormeImpressionFactCode));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.FormeImpressionCodeBalance.ParameterName, paramGenCaisse.FormeImpressionCodeBalance));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.FormeImpressionFactCodeBalance.ParameterName, paramGenCaisse.FormeImpressionFactCodeBalance));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CategTarifaireCode.ParameterName, paramGenCaisse.CategTarifaireCode));
            // ModeComptabilisation is bound as the output of EnumHelper.GetResourceString. The
            // other enums below go through EnumHelper.GetDataValue.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.ModeComptabilisation.ParameterName, EnumHelper.GetResourceString(paramGenCaisse.ModeComptabilisation)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.MontantMaxTTC.ParameterName, paramGenCaisse.MontantMax));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.ModeReglementEspece.ParameterName, paramGenCaisse.ModeReglementEspece));
            // Payment modes are serialized on every save, so the column always holds the whole
            // current list, not the changes since the last load.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.ModesReglements.ParameterName, RenvoyerFluxXMLAPartirListeModesReglements(paramGenCaisse)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.NbExemplaire.ParameterName, paramGenCaisse.NbExemplaire));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.NbExemplaireFact.ParameterName, paramGenCaisse.NbExemplaireFact));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.EstCodeBarreUtilise.ParameterName, paramGenCaisse.EstCodeBarreUtilise));
            // A null TypeArretObligatoire is bound as null and never reaches GetDataValue; a set
            // value is converted to its data value.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.TypeArretObligatoire.ParameterName, (paramGenCaisse.TypeArretObligatoire == null) ? null : EnumHelper.GetDataValue<TPVCst.TypeArretObligatoireEnum?>(paramGenCaisse.TypeArretObligatoire)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.TypeCategTarifaire.ParameterName, EnumHelper.GetDataValue<TPVCst.TypeCategTarifaireEnum>(paramGenCaisse.TypeCategTarifaire)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.UtiliserCodBarIM.ParameterName, paramGenCaisse.EstCodeBarreInfoMultUtilise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CodBarIMTenirCompteZeros.ParameterName, paramGenCaisse.EstCodeBarreInfoMultPrendreEnCompteZerosPrec));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.AffecterActComSurTicket.ParameterName, paramGenCaisse.AffecterActComSurTicket));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.ArticleRapideModeAffichage.ParameterName, EnumHelper.GetDataValue<ModeAffichageArticleRapideEnum>(paramGenCaisse.ArticleRapideModeAffichage)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.ArticleRapideTypeCaracBase.ParameterName, paramGenCaisse.ArticleRapideTypeCaracBase));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CatalogueAfficherImage.ParameterName, paramGenCaisse.CatalogueAfficherImage));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CatalogueRegrouperResultatParCategorie.ParameterName, paramGenCaisse.CatalogueRegrouperResultatParCategorie));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CatalogueTriParDefaut.ParameterName, EnumHelper.GetDataValue<ModeTriCatalogueTPVEnum>(paramGenCaisse.CatalogueTriParDefaut)));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTPV.ParamGenCaisse.CatalogueOngletParDefaut.ParameterName, paramGenCaisse.CatalogueOngletParDefaut));
            // Inutilisable is bound on every save, so an UPDATE through SauverParamGenCaisse also
            // writes the flag back, whether or not RendreParamInutilisable set it.
            command.SetParam("@INUTILISABLE", paramGenCaisse.Inutilisable);
        }

        #endregion

        #region Traitement flux xml des modes de règlements

        /// <summary>
        /// Méthode permettant de renvoyer la liste des modes de règlements associés au param gen caisse depuis un flux xml
        /// </summary>
        /// <param name="fluxAEtudier"></param>
        /// <returns></returns>
        private static List<ModeReglement> RenvoyerListeModesReglementsAPartirFluxXML(String fluxAEtudier)
        {
            List<ModeReglement> listeModeReglement = new List<ModeReglement>();

            // Null or empty input returns an empty list without creating a serializer, which
            // covers rows saved with no XML.
            if (string.IsNullOrEmpty(fluxAEtudier))
            {
                return listeModeReglement;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                // The text is encoded to UTF-8 bytes. GetBytes does not add the byte-order mark
                // even with UTF8Encoding(true), so the stream holds only the XML.
                Byte[] info = new UTF8Encoding(true).GetBytes(fluxAEtudier);
                ms.Write(info, 0, info.Length);
                DataContractSerializer dcs = new DataContractSerializer(typeof(List<ModeReglement>));
                // After Write, the position sits at the end of the stream, so it is rewound;
                // without the Seek, ReadObject would start with no data left to read.
                ms.Seek(0, SeekOrigin.Begin);
                // ReadObject throws on XML that does not describe a List<ModeReglement>, and the
                // exception propagates out of this method.
                listeModeReglement = (List<ModeReglement>)dcs.ReadObject(ms);
            }

            return listeModeReglement;
        }

        /// <summary>
        /// Méthode permettant d'obtenir un flux xml depuis la liste des modes de règlements associée au param gen caisse
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        private static String RenvoyerFluxXMLAPartirListeModesReglements(ParamGenCaisse paramGenCaisse)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer type is the same one used for reading, so XML written here is
                // what RenvoyerListeModesReglementsAPartirFluxXML expects.
                DataContractSerializer dcs = new DataContractSerializer(typeof(List<ModeReglement>));
                dcs.WriteObject(ms, paramGenCaisse.ModesReglements);
                // ToArray copies all written bytes regardless of position, and they are decoded as
                // UTF-8 into the string stored in the ModesReglements column.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        #endregion

        #region SauverListeTPVCompositionCode(listeTpvCompositionCode)

        /// <summary>
        /// Méthode permettant de sauver une liste de compo code TCTPV
        /// </summary>
        /// <param name="listeTpvCompositionCode"></param>
        /// <returns></returns>
        public static BusinessResult SauverListeTPVCompositionCode(List<TPVCompositionCode> listeTpvCompositionCode)
        {
            Requires.NotNull(listeTpvCompositionCode, "listeTpvCompositionCode");

            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                // Codes are saved one at a time, and the loop stops at the first failure. Codes
                // before it were already written while this session was open, and Complete is
                // skipped.
                foreach (TPVCompositionCode tpvComposition in listeTpvCompositionCode)
                {
                    result.Merge(SauverTPVCompositionCode(tpvComposition));

                    if (!result.IsSuccess)
                        break;
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SauverListeTPVCompositionCode(listeTpvCompositionCode)

        #region SauverTPVCompositionCode(tpvCompositionCode)

        /// <summary>
        /// Méthode permettant de sauver une compo code TCTPV
        /// </summary>
        /// <param name="tpvCompositionCode"></param>
        /// <returns></returns>
        public static BusinessResult SauverTPVCompositionCode(TPVCompositionCode tpvCompositionCode)
        {
            Requires.NotNull(tpvCompositionCode, "tpvCompositionCode");

            BusinessResult result = new BusinessResult();

            // Upsert in one batch: the UPDATE matches a row of the same Objet, set and site by Id
            // or by Code, and the INSERT runs only when @@ROWCOUNT shows nothing was updated. For
            // example, saving Id X with Code A where a row already has Code A and Id Y rewrites
            // that row and gives it Id X.
            String requete = "UPDATE GCGestCom.TPVCompositionCode SET Id = @Id, Code = @Code, Ordre = @Ordre, Couleur = @Couleur " +
                             "WHERE DomaineId=@DomaineId AND (Id=@Id OR Code=@Code) AND Objet = @Objet AND TPVParamGenCaisseId = @TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID IF @@ROWCOUNT=0 " +
                             " BEGIN " +
                             " INSERT INTO GCGestCom.TPVCompositionCode (DomaineId, Id, Objet, TPVParamGenCaisseId, TPVParamGenCaisseSiteId, Code, Ordre, Couleur) " +
                             " VALUES ( @DomaineId, @Id, @Objet, @TPVPARAMGENCAISSEID, @SITEID, @Code, @Ordre, @Couleur) " +
                             " END ";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("Ordre", tpvCompositionCode.Ordre);
                    // Objet is bound as the data value of CompoCodeNotion;
                    // ChargerListeTPVCompositionCode turns it back into the enum with
                    // GetEnumValue.
                    command.SetParam("Objet", EnumHelper.GetDataValue<ProduitCst.CompoCodeNotion>(tpvCompositionCode.Objet));
                    command.SetParam("Couleur", tpvCompositionCode.Couleur);
                    command.SetParam("Code", tpvCompositionCode.Code);
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("Id", tpvCompositionCode.Id);
                    // The set and site come from the code object itself, unlike the category
                    // methods, which take them as arguments.
                    command.SetParam("@TPVPARAMGENCAISSEID", tpvCompositionCode.TPVParamGenCaisseId);
                    command.SetParam("@SITEID", tpvCompositionCode.TPVParamGenCaisseSiteId);
                    

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion TCTPV

        #region ChargerListeTPVCompositionCode(paramGenCaisseId, siteId)

        /// <summary>
        /// Méthode permettant de charger la liste des compo code d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <returns></returns>
        public static BusinessResult<List<TPVCompositionCode>> ChargerListeTPVCompositionCode(Guid? paramGenCaisseId,Guid? siteId)
        {
            BusinessResult<List<TPVCompositionCode>> result = new BusinessResult<List<TPVCompositionCode>>();
            result.Value = new List<TPVCompositionCode>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Without both ids, the query returns every composition code of the domain.
                    String cmd = "SELECT Id, Code, Couleur, TPVParamGenCaisseId, TPVParamGenCaisseSiteId, Ordre, Couleur, Objet FROM GCGestCom.TPVCompositionCode WHERE DomaineId = @DomaineId";
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    // The filter is added only when both paramGenCaisseId and siteId are set.
                    // Either one alone is ignored; for example, (someId, null) still returns the
                    // whole domain.
                    if (!GuidHelper.IsNullOrEmpty(paramGenCaisseId) && !GuidHelper.IsNullOrEmpty(siteId))
                    {
                        command.SetParam("@TPVPARAMGENCAISSEID", paramGenCaisseId);
                        command.SetParam("@SITEID", siteId);

                        cmd += " AND TPVParamGenCaisseId = @TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID";
                    }
                    // The text is assigned only here, once it is known whether the filter applies.
                    command.CommandText = cmd;

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each row becomes one TPVCompositionCode, with Objet parsed back into
                            // CompoCodeNotion and Ordre read as an int.
                            result.Value.Add(new TPVCompositionCode()
                            {
                                Code = dr.GetStringValue("Code"),
                                Couleur = dr.GetStringValue("Couleur"),
                                Id = dr.GetGuidValue("Id"),
                                TPVParamGenCaisseId = dr.GetGuidValue("TPVParamGenCaisseId"),
                                TPVParamGenCaisseSiteId = dr.GetGuidValue("TPVParamGenCaisseSiteId"),
                                Ordre = dr.GetValue<int>("Ordre"),
                                Objet = dr.GetEnumValue<ProduitCst.CompoCodeNotion>("Objet")
                            });
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion ChargerListeTPVCompositionCode

        #region SupprimerTPVCompositionCodeParId(id)

        /// <summary>
        /// Méthode permettant de supprimer une compo code par son identifiant
        /// </summary>
        /// <param name="id">L'id du compo code</param>
        /// <returns></returns>
        public static BusinessResult SupprimerTPVCompositionCodeParId(Guid id)
        {
            BusinessResult result = new BusinessResult();

            // Deletes by Id within the domain. Set and site are not part of the filter, since the
            // Id alone picks the row.
            String requete = "DELETE FROM GCGestCom.TPVCompositionCode WHERE DomaineId = @DomaineId AND Id=@Id";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("Id", id);
                    
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SupprimerTPVCompositionCodeParId

        #region SupprimerTPVCompositionCodeParCode(code)

        /// <summary>
        /// Méthode permettant de supprimer une compo code par son code
        /// </summary>
        /// <param name="code">Le code du compo code</param>
        /// <returns></returns>
        public static BusinessResult SupprimerTPVCompositionCodeParCode(String code)
        {
            BusinessResult result = new BusinessResult();

            // Deletes every composition code carrying this Code in the domain, across all
            // parameter sets and sites. For example, two sets that both use the same code both
            // lose it.
            String requete = "DELETE FROM GCGestCom.TPVCompositionCode WHERE DomaineId = @DomaineId AND Code=@Code";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("Code", code);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SupprimerTPVCompositionCodeParCode

        #region Catégories de mouvements espèces

        #region SauverListeTPVCategorieMvtEspece(listeTpvCategorieMvtEspece, paramGenCaisseId, siteId)

        /// <summary>
        /// Sauver une liste de catégorie de mouvements espèces
        /// </summary>
        /// <param name="listeTpvCategorieMvtEspece"></param>
        /// <returns></returns>
        internal static BusinessResult SauverListeTPVCategorieMvtEspece(List<TPVCategorieMvtEspece> listeTpvCategorieMvtEspece, Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseService)))
            {
                // Categories with no cash movements are deleted first. Those still referenced by
                // TPVMvtEspece stay and are updated by the upserts below, so a category dropped
                // from the list but already used is kept.
                result.Merge(SupprimerTPVCategorieMvtEspeceNonUtilise(paramGenCaisseId, siteId));

                // When the list is null or empty, only the referenced categories remain after the
                // delete. Otherwise each entry is upserted under the set and site given here.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeTpvCategorieMvtEspece))
                {
                    foreach (TPVCategorieMvtEspece catMvtEspece in listeTpvCategorieMvtEspece)
                    {
                        result.Merge(SauverTPVCategorieMvtEspece(catMvtEspece, paramGenCaisseId, siteId));

                        // The loop stops at the first failed save, and Complete is then skipped.
                        if (!result.IsSuccess)
                            break;
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SauverListeTPVCategorieMvtEspece(listeTpvCategorieMvtEspece, paramGenCaisseId, siteId)

        #region DecalerOrdreUnParCategorieSociete(typeCategorieCaisse, entrepriseFacturanteId, paramGenCaisseId, siteId)

        /// <summary>
        /// Méthode permettant de décaler l'ordre des catégories de mouvements espèces en fonction de la société facturante
        /// </summary>
        /// <param name="typeCategorieCaisse"></param>
        /// <param name="entrepriseFacturanteId"></param>
        /// <returns></returns>
        public static BusinessResult DecalerOrdreUnParCategorieSociete(TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse
                                                                      , Guid entrepriseFacturanteId
                                                                      , Guid paramGenCaisseId
                                                                      , Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            // Shifts every category of one type, company, set and site down by one place. For
            // example, orders 1, 2, 3 become 2, 3, 4, leaving order 1 unused in that group.
            String requete = " UPDATE GCGestCom.TPVCategorieMvtEspece " +
                             " SET Ordre=Ordre+1 " +
                             " WHERE DomaineId=@DOMAINEID AND TPVParamGenCaisseId=@TPVPARAMGENCAISSEID AND TypeCategorieCaisse=@TYPECATEGORIECAISSE AND SocieteId=@ENTREPRISEFACTURANTEID AND TPVParamGenCaisseSiteId = @SITEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The category type is compared as its data value, the same form
                    // SauverTPVCategorieMvtEspece stores.
                    command.SetParam("TYPECATEGORIECAISSE", EnumHelper.GetDataValue<TPVCst.TypeCategorieCaisseEnum>(typeCategorieCaisse));
                    command.SetParam("TPVPARAMGENCAISSEID", paramGenCaisseId);
                    command.SetParam("ENTREPRISEFACTURANTEID", entrepriseFacturanteId);
                    command.SetParam("SITEID", siteId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion DecalerOrdreUnParCategorieSociete(typeCategorieCaisse, entrepriseFacturanteId, paramGenCaisseId, siteId)

        #region SauverTPVCategorieMvtEspece(tpvCategorieMvtEspece, paramGenCaisseId, siteId)

        /// <summary>
        /// Méthode permettant de sauver une catégorie de mouvements espèces
        /// </summary>
        /// <param name="tpvCategorieMvtEspece"></param>
        /// <returns></returns>
        public static BusinessResult SauverTPVCategorieMvtEspece(TPVCategorieMvtEspece tpvCategorieMvtEspece, Guid paramGenCaisseId, Guid siteId)
        {
            Requires.NotNull(tpvCategorieMvtEspece, "tpvCategorieMvtEspece");

            BusinessResult result = new BusinessResult();

            // Upsert keyed on Id only. An existing category gets its account, order, label, VAT
            // and flags updated, while TypeCategorieCaisse, company, set and site are written only
            // by the INSERT and keep their first values.
            String requete = " UPDATE GCGestCom.TPVCategorieMvtEspece " +
                             "SET Compte=@COMPTE, Ordre=@ORDRE, Libelle=@LIBELLE, CodeTVA=@CODETVA" +
                             ",TauxTVA=@TAUXTVA,TypeDonneeExtraComptable=@TYPEDONNEEXTRACOMPTABLE" +
                             ",EstParDefaut=@ESTPARDEFAUT,EstInutilisable=@ESTINUTILISABLE " +
                             "WHERE DomaineId=@DOMAINEID AND Id=@ID " +
                             " IF @@ROWCOUNT=0 " +
                             " BEGIN " +
                             " INSERT INTO GCGestCom.TPVCategorieMvtEspece " +
                             " (DomaineId,Id,Compte,Ordre,Libelle,CodeTVA,TauxTVA,TypeCategorieCaisse,TypeDonneeExtraComptable,EstParDefaut,EstInutilisable,TPVParamGenCaisseId,TPVParamGenCaisseSiteId,SocieteId) " +
                             " VALUES (@DOMAINEID,@ID,@COMPTE,@ORDRE,@LIBELLE,@CODETVA,@TAUXTVA,@TYPECATEGORIECAISSE,@TYPEDONNEEXTRACOMPTABLE,@ESTPARDEFAUT,@ESTINUTILISABLE,@TPVPARAMGENCAISSEID,@SITEID,@ENTREPRISEFACTURANTEID) " +
                             " END ";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", tpvCategorieMvtEspece.Id);
                    command.SetParam("COMPTE", tpvCategorieMvtEspece.Compte);
                    command.SetParam("ORDRE", tpvCategorieMvtEspece.Ordre);
                    command.SetParam("LIBELLE", tpvCategorieMvtEspece.Libelle);
                    command.SetParam("CODETVA", tpvCategorieMvtEspece.CodeTva);
                    command.SetParam("TAUXTVA", tpvCategorieMvtEspece.TauxTva);
                    // Enums are stored as data values; LireTPVCategorieMvtEspeceDepuisDataReader
                    // reads them back as strings and converts them with GetValueOfEnum.
                    command.SetParam("TYPECATEGORIECAISSE", EnumHelper.GetDataValue<TPVCst.TypeCategorieCaisseEnum>(tpvCategorieMvtEspece.TypeCategorieCaisse));
                    command.SetParam("TYPEDONNEEXTRACOMPTABLE", EnumHelper.GetDataValue<TPVCst.TypeDonneeExtraComptableEnum>(tpvCategorieMvtEspece.TypeDonneeExtraComptable));
                    command.SetParam("ESTPARDEFAUT", tpvCategorieMvtEspece.EstParDefaut);
                    command.SetParam("ESTINUTILISABLE", tpvCategorieMvtEspece.EstInutilisable);
                    // The set and site come from the arguments. Because the UPDATE matches on Id
                    // alone, a category whose Id already exists under another set is updated there
                    // and not moved.
                    command.SetParam("TPVPARAMGENCAISSEID", paramGenCaisseId);
                    command.SetParam("ENTREPRISEFACTURANTEID", tpvCategorieMvtEspece.EntrepriseFacturanteId);
                    command.SetParam("SITEID", siteId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SauverTPVCategorieMvtEspece(tpvCategorieMvtEspece, paramGenCaisseId, siteId)

        #region SupprimerTPVCategorieMvtEspeceNonUtilise(paramGenCaisseId, siteId)

        /// <summary>
        /// Méthode permettant de supprimer les catégories de mouvements espèces non utilisées d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static BusinessResult SupprimerTPVCategorieMvtEspeceNonUtilise(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult result = new BusinessResult();

            StringBuilder cmd = new StringBuilder();

            // The LEFT JOIN with te.Id IS NULL keeps only categories that no TPVMvtEspece row
            // points to, and those are the rows deleted. For example, with categories A and B
            // where only B has a movement, A is deleted and B stays.
            cmd.Append("DELETE TpvC ");
            cmd.Append("FROM GCGestCom.TPVCategorieMvtEspece TpvC ");
            cmd.Append("LEFT JOIN GCGestCom.TPVMvtEspece te ON te.DomaineId = TpvC.DomaineId AND te.TPVCategorieMvtEspeceId = TpvC.Id ");
            cmd.Append("WHERE TpvC.DomaineId = @DOMAINEID AND TpvC.TPVParamGenCaisseId = @PARAMGENCAISSEID AND TpvC.TPVParamGenCaisseSiteId = @SITEID AND te.Id IS NULL ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cmd.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@PARAMGENCAISSEID", paramGenCaisseId);
                    command.SetParam("@SITEID", siteId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion SupprimerTPVCategorieMvtEspeceNonUtilise(paramGenCaisseId, siteId)

        #region ChargerListeTPVCategorieMvtEspece(paramGenCaisseId, siteId)

        /// <summary>
        /// Méthode permettant de charger les catégories de mouvements espèces d'un param gen caisse
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <returns></returns>
        public static BusinessResult<List<TPVCategorieMvtEspece>> ChargerListeTPVCategorieMvtEspece(Guid paramGenCaisseId, Guid siteId)
        {
            BusinessResult<List<TPVCategorieMvtEspece>> result = new BusinessResult<List<TPVCategorieMvtEspece>>();
            result.Value = new List<TPVCategorieMvtEspece>();

            // Selects by name every column LireTPVCategorieMvtEspeceDepuisDataReader reads; a
            // newly mapped field needs its column added here too.
            String cmd = "SELECT Id,Compte,Ordre,Libelle,CodeTVA,TauxTVA,TypeCategorieCaisse,TypeDonneeExtraComptable," +
                         "EstParDefaut,EstInutilisable,SocieteId FROM GCGestCom.TPVCategorieMvtEspece WHERE DomaineId = @DOMAINEID AND TPVParamGenCaisseId = @TPVPARAMGENCAISSEID AND TPVParamGenCaisseSiteId = @SITEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cmd))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("TPVPARAMGENCAISSEID", paramGenCaisseId);
                    command.SetParam("@SITEID", siteId);

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Row mapping is delegated so that every category read uses the same
                            // conversions.
                            result.Value.Add(LireTPVCategorieMvtEspeceDepuisDataReader(dr));
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion ChargerListeTPVCategorieMvtEspece(paramGenCaisseId, siteId)

        #region EstCompteUtilisePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeCompte)

        /// <summary>
        /// Méthode permettant de savoir si un compte est renseigné pour au moins un catégorie de mouvement espèces d'une société facturante
        /// </summary>
        /// <param name="entrepriseFacturanteId"></param>
        /// <param name="codeCompte"></param>
        /// <returns></returns>
        public static BusinessResult<Boolean> EstCompteUtilisePourTPVCategorieMvtEspece(Guid entrepriseFacturanteId, String codeCompte)
        {
            BusinessResult<Boolean> result = new BusinessResult<Boolean>();

            // TOP 1 is enough for a yes/no answer. The search covers every parameter set and site
            // of the domain for the given company.
            String requete = " SELECT TOP 1 Compte " +
                             " FROM GCGestCom.TPVCategorieMvtEspece " +
                             " WHERE DomaineId = @DOMAINEID AND Compte = @CODECOMPTE AND SocieteId = @ENTREPRISEFACTURANTEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODECOMPTE", codeCompte);
                    command.SetParam("ENTREPRISEFACTURANTEID", entrepriseFacturanteId);

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        // True when at least one category of that company uses the account.
                        result.Value = dr.Read();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion EstCompteUtilisePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeCompte)

        #region EstTVAUtiliseePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeTVA)

        /// <summary>
        /// Méthode permettant de savoir si au moins un tva est utilisée pour une catégorie de mouvements espèces d'une société facturante
        /// </summary>
        /// <param name="entrepriseFacturanteId"></param>
        /// <param name="codeTVA"></param>
        /// <returns></returns>
        public static BusinessResult<Boolean> EstTVAUtiliseePourTPVCategorieMvtEspece(Guid entrepriseFacturanteId, String codeTVA)
        {
            BusinessResult<Boolean> result = new BusinessResult<Boolean>();

            // Same pattern as the account check, applied to the VAT code across all sets of the
            // company.
            String requete = " SELECT TOP 1 CodeTVA " +
                             " FROM GCGestCom.TPVCategorieMvtEspece " +
                             " WHERE DomaineId = @DOMAINEID AND CodeTVA = @CODETVA AND SocieteId = @ENTREPRISEFACTURANTEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODETVA", codeTVA);
                    command.SetParam("ENTREPRISEFACTURANTEID", entrepriseFacturanteId);

                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        // True when at least one category of that company uses the VAT code.
                        result.Value = dr.Read();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion EstTVAUtiliseePourTPVCategorieMvtEspece(entrepriseFacturanteId, codeTVA)

        #region LireTPVCategorieMvtEspeceDepuisDataReader(dataReader)

        /// <summary>
        /// Méthode permettant de lire une catégorie de mouvement d'espèce depuis un dataReader
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private static TPVCategorieMvtEspece LireTPVCategorieMvtEspeceDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Builds one category from the current row. TauxTva is read as a nullable decimal, the
            // two enums are parsed from their string form, and SocieteId fills
            // EntrepriseFacturanteId.
            return new TPVCategorieMvtEspece
            {
                Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                Compte = DataReaderHelper.GetStringValue(dataReader, "Compte"),
                Ordre = DataReaderHelper.GetValue<int>(dataReader, "Ordre"),
                Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle"),
                CodeTva = DataReaderHelper.GetStringValue(dataReader, "CodeTVA"),
                TauxTva = DataReaderHelper.GetNullableValue<decimal>(dataReader, "TauxTVA"),
                TypeCategorieCaisse = EnumHelper.GetValueOfEnum<TPVCst.TypeCategorieCaisseEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeCategorieCaisse")),
                TypeDonneeExtraComptable = EnumHelper.GetValueOfEnum<TPVCst.TypeDonneeExtraComptableEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeDonneeExtraComptable")),
                EstParDefaut = DataReaderHelper.GetValue<bool>(dataReader, "EstParDefaut"),
                EstInutilisable = DataReaderHelper.GetValue<bool>(dataReader, "EstInutilisable"),
                EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId")
            };
        }

        #endregion LireTPVCategorieMvtEspeceDepuisDataReader(dataReader)
        #endregion

        #region TPVParamMontantEdition

        /// <summary>
        /// Returns every dated amount in the table sorted by ascending Date. Unlike the other
        /// queries, this one has no domain filter and binds no parameter.
        /// </summary>
        public static BusinessResult<List<TPVParamMontantEdition>> ChargerListeTPVParamMontantEdition()
        {
            BusinessResult<List<TPVParamMontantEdition>> result = new BusinessResult<List<TPVParamMontantEdition>>();
            result.Value = new List<TPVParamMontantEdition>();
           
            String cmd = "SELECT Date, Montant FROM GCGestCom.TPVParamMontantEdition ORDER BY Date";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenCaisseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cmd))
                {
                    using (DataAccessReaderResult dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            TPVParamMontantEdition montantEdition = new TPVParamMontantEdition();
                            // Date and amount are read as DateTime and decimal; an empty table
                            // gives an empty list.
                            montantEdition.Date = DataReaderHelper.GetValue<DateTime>(dr, "Date");
                            montantEdition.Montant = DataReaderHelper.GetValue<decimal>(dr, "Montant");
                            result.Value.Add(montantEdition);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion TPVParamMontantEdition
    }
}
