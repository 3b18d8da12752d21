/*
 * Reads, deletes and updates connector mapping and history rows in the GCGestCom schema, scoped to
 * the current domain. Every method follows the same path: it creates a result, opens a
 * GCDataAccessSession bound to that result, runs one SQL command, and maps reader rows into
 * entities or ignores the affected-row count. The session is completed only when the result still
 * reports success. The history loaders build their SQL from filter flags, and they bind each
 * parameter under exactly the same condition that appended its fragment. Those two halves must
 * change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {
        #region Connecteur Correspondance

        /// <summary>
        /// Methode permettant de recuperer la liste des correspondances pour les unites de ventes
        /// </summary>
        public static BusinessResult<List<CorrespondanceUniteVenteConnecteur>> ChargerListeCorrespondancesUniteVenteParConnecteur(Guid connecteurId)
        {
            // Returns every sales-unit mapping of one connector in the current domain, each row
            // turned into a CorrespondanceUniteVenteConnecteur.
            BusinessResult<List<CorrespondanceUniteVenteConnecteur>> resultat =
                new BusinessResult<List<CorrespondanceUniteVenteConnecteur>>();

            // The list exists before the query runs, so a connector with no mappings yields an
            // empty list rather than a null Value.
            resultat.Value = new List<CorrespondanceUniteVenteConnecteur>();

            // The session receives the result object and is completed below only if the result is
            // still a success after the read.
            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"SELECT Id, CodeUniteVente, ConnecteurId, CodeUniteVenteExterne, LibelleUniteVenteExterne
                                   FROM GCGestCom.CorrespondanceUniteVenteConnecteur
                                   WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                using (var cmd = session.CreateSqlCommand(REQUETE))
                {
                    // The query names @DOMAINEID and @CONNECTEURID, so this call is relied on to
                    // bind both before execution.
                    RenseignerParamConnecteurBase(cmd, connecteurId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The table column names differ from the entity properties:
                            // CodeUniteVente becomes CodeGC, CodeUniteVenteExterne becomes
                            // IdentifiantExterne, and LibelleUniteVenteExterne becomes
                            // LibelleExterne.
                            resultat.Value.Add(new CorrespondanceUniteVenteConnecteur
                            {
                                Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                                CodeGC = DataReaderHelper.GetStringValue(reader, "CodeUniteVente"),
                                ConnecteurId = DataReaderHelper.GetValue<Guid>(reader, "ConnecteurId"),
                                IdentifiantExterne = DataReaderHelper.GetStringValue(reader, "CodeUniteVenteExterne"),
                                LibelleExterne = DataReaderHelper.GetStringValue(reader, "LibelleUniteVenteExterne")
                            });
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
        /// Methode permettant de supprimer les correspondances TVA du connecteur
        /// </summary>
        public static BusinessResult SupprimerCorrespondancesTVAConnecteur(Guid connecteurId)
        {
            // Deletes all VAT mappings of the connector in the current domain. A connector with no
            // rows still returns success, because the affected-row count is ignored.
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"DELETE
                                                                FROM GCGestCom.CorrespondanceTVAConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                // The DELETE relies on RenseignerParamConnecteurBase to bind @DOMAINEID and
                // @CONNECTEURID, which scope it to one connector of one domain.
                using (DataAccessCommand cmd = session.CreateSqlCommand(REQUETE))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);

                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                // The return sits inside the using block, so Complete has already run, when it
                // applies, before the session is disposed.
                return resultat;
            }
        }

        /// <summary>
        /// Methode permettant de supprimer les correspondances modes de reglements du connecteur
        /// </summary>
        public static BusinessResult SupprimerCorrespondancesModesReglementConnecteur(Guid connecteurId)
        {
            // Same pattern as the VAT delete, applied to the payment-method mapping table. Zero
            // deleted rows is not treated as an error.
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"DELETE
                                                                FROM GCGestCom.CorrespondanceModeReglementConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand cmd = session.CreateSqlCommand(REQUETE))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);

                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Methode permettant de supprimer les correspondances pays du connecteur
        /// </summary>
        public static BusinessResult SupprimerCorrespondancesPaysConnecteur(Guid connecteurId)
        {
            // Same pattern as the VAT delete, applied to the country mapping table. Only rows of
            // this connector in the current domain are removed.
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"DELETE
                                                                FROM GCGestCom.CorrespondancePaysConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand cmd = session.CreateSqlCommand(REQUETE))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);

                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Methode permettant de supprimer les correspondances unites de vente du connecteur
        /// </summary>
        public static BusinessResult SupprimerCorrespondancesUniteVenteConnecteur(Guid connecteurId)
        {
            // Removes the sales-unit mappings that
            // ChargerListeCorrespondancesUniteVenteParConnecteur reads, with the same connector
            // and domain scope.
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"DELETE
                                                                FROM GCGestCom.CorrespondanceUniteVenteConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand cmd = session.CreateSqlCommand(REQUETE))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);

                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                return resultat;
            }
        }

        /// <summary>
        /// Méthode permettant de charger la liste des correspondances connecteur
        /// </summary>
        public static BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteur(FiltreCorrespondanceProduitConnecteur filtre)
        {
            // The filter is required because it supplies both the SQL text, via
            // DonnerRequeteChargerListeCorrespondanceProduitConnecteur, and the connector id used
            // for parameters and as a fallback value.
            Requires.NotNull(filtre, "filtre");
            var resultat = new BusinessResult<List<CorrespondanceProduitConnecteur>>();
            resultat.Value = new List<CorrespondanceProduitConnecteur>();

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                using (var cmd = session.CreateSqlCommand(DonnerRequeteChargerListeCorrespondanceProduitConnecteur(filtre)))
                {
                    // DOMAINEID and CONNECTEURID are always bound, whatever text the query builder
                    // returned.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CONNECTEURID", filtre.ConnecteurId);
                    // The table-valued LISTEPRODUITID parameter is added only in Selection mode,
                    // so the built query must reference it only in that mode.
                    if (filtre.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.Selection)
                    {
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(filtre.ListeProduitId, "LISTEPRODUITID"));
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid produitId = DataReaderHelper.GetGuidValue(reader, "ProduitId");
                            CorrespondanceProduitConnecteur correspondanceProduitConnecteur = new CorrespondanceProduitConnecteur();
                            // ConnecteurId is read as nullable because a product row can come back
                            // with no connector mapping.
                            Guid? connecteurId = DataReaderHelper.GetNullableValue<Guid>(reader, "ConnecteurId");

                            // A row is filled when the caller asked for undefined mappings too, or
                            // when the row carries a connector id that IsNullOrEmpty does not
                            // reject.
                            if (filtre.InclureNonDefinies || !connecteurId.IsNullOrEmpty())
                            {
                                correspondanceProduitConnecteur.ProduitId = produitId;
                                // A missing connector id falls back to the filter's connector. For
                                // example, with InclureNonDefinies true and a null ConnecteurId
                                // column, the entity gets filtre.ConnecteurId.
                                correspondanceProduitConnecteur.ConnecteurId = connecteurId.GetValueOrDefault(filtre.ConnecteurId);
                                correspondanceProduitConnecteur.CodeArticleExterne = DataReaderHelper.GetStringValue(reader, "CodeArticleExterne");
                                correspondanceProduitConnecteur.CodeDeclinaisonArticleExterne = DataReaderHelper.GetStringValue(reader, "CodeDeclinaisonExterne");
                                correspondanceProduitConnecteur.CodeImageExterne = DataReaderHelper.GetStringValue(reader, "CodeImageExterne");
                                // The last argument is passed as the default for each of these
                                // three reads, so EquipementModeleId, Taille and
                                // TypeFacturationKarnottId all default to 0.
                                correspondanceProduitConnecteur.EquipementModeleIdKarnott = DataReaderHelper.GetValue<int>(reader, "EquipementModeleId", 0);
                                correspondanceProduitConnecteur.TailleKarnott = DataReaderHelper.GetValue<double>(reader, "Taille", 0);
                                correspondanceProduitConnecteur.TypeFacturationKarnott = DataReaderHelper.GetEnumValue<TypeFacturationKarnottEnum>(reader, "TypeFacturationKarnottId", 0);
                            }
                            // The Add sits outside the if, so every reader row produces one list
                            // entry. Rows that fail the test contribute a new object with none of
                            // the properties above set.
                            resultat.Value.Add(correspondanceProduitConnecteur);
                        }
                    }
                }

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        #endregion

        #region Historique Reception Connecteur

        /// <summary>
        /// Méthode permettant de charger la liste de l'historique des réceptions connecteur
        /// </summary>
        public static BusinessResult<List<HistoriqueReceptionConnecteur>> ChargerListeHistoriqueReceptionConnecteur(FiltreHistoriqueSynchroConnecteur filtres, bool possedeModuleConnecteurComplet)
        {
            // Loads reception history, optionally narrowed by connector and integration-date
            // range. The possedeModuleConnecteurComplet flag adds document columns, joins,
            // grouping and ordering.
            Requires.NotNull(filtres, "filtres");
            var resultat = new BusinessResult<List<HistoriqueReceptionConnecteur>>();
            resultat.Value = new List<HistoriqueReceptionConnecteur>();

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                StringBuilder requeteStringBuilder = new StringBuilder();
                // CTE_Tiers gives one display name per tiers. Natural persons take the first name
                // and usage name from their latest description, matched on both the description id
                // and its ADate. Companies get a null first name and their Denomination, or Nom
                // when Denomination is null. UNION also removes duplicate rows between the two
                // branches.
                requeteStringBuilder.Append(@"WITH CTE_Tiers (DomaineId, TiersId, Prenom, Nom) as (
                                    SELECT 
                                        VT.DomaineId,
                                        VT.Id,
                                        PP.Prenom,
                                        PPD.NomUsage
                                    FROM CFGIP.VueTiers VT    
                                    INNER JOIN CFGIP.VuePersonnePhysique PP on PP.DomaineId = VT.DomaineId AND PP.TiersId = VT.Id
                                    INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD on PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.DerniereDescriptionPersonnePhysiqueId AND PPD.ADate = PP.DerniereDescriptionADate
                                    WHERE VT.DomaineId = @DOMAINEID
                                    UNION
                                    select 
                                        VT.DomaineId,
                                        VT.Id,
                                        null,
                                          CASE WHEN ENTD.Denomination IS NOT NULL THEN ENTD.Denomination 
                                         WHEN ENTD.Denomination IS NULL THEN ENTD.Nom  END as Nom
                                    FROM CFGIP.VueTiers VT   
                                    INNER JOIN CFGIP.VueEntreprise ENT on ENT.DomaineId = VT.DomaineId AND ENT.TiersId = VT.Id
                                    INNER JOIN CFGIP.VueEntrepriseDescription ENTD on ENTD.DomaineId = ENT.DomaineId AND ENTD.EntrepriseTiersId = ENT.DerniereDescriptionEntrepriseId AND ENTD.ADate = ENT.DerniereDescriptionADate
                                    WHERE VT.DomaineId = @DOMAINEID) ");

                // The Reglt subquery collects every Reglt of the document's DRG invoice movements
                // as ';'-prefixed text, using FOR XML PATH. STUFF then drops the first character.
                // For example, values 12 and 15 give ";12;15", which becomes "12;15".
                requeteStringBuilder.Append(@"SELECT RECP.Id, RECP.TiersId, RECP.EtatDocumentExterneConnecteurId, RECP.ConnecteurId, RECP.DtIntegration, 
                                    RECP.DtAchat, RECP.NrDocumentExterne, RECP.DocumentId, RECP.TypeDonneesSynchroConnecteurId, RECP.CodeTiersExterne, CONNEC.Code as CodeConnecteur,
                                    VT.Code as CodeTiers, T.Prenom, T.Nom, mf.docen, mf.typdoc, mf.natmvtfa, Reglt = STUFF((
                                                                                        SELECT ';' + cast(mf.Reglt as nvarchar(20))
                                                                                        FROM CFGIP.VueMouvementFacture mf
                                                                                        WHERE DOC.TypeDocument = mf.TypDoc AND DOC.NrDocument = mf.Docen AND mf.NatMvtFa = 'DRG'
                                                                                        FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 1, '')");

                // With the flag set, the document number and type are added as extra columns. The
                // same flag is passed to ConstruireHistoriqueReception so it can tell whether
                // these columns are present.
                if (possedeModuleConnecteurComplet)
                {
                    requeteStringBuilder.Append(", DOC.NrDocument, DOC.TypeDocument");
                }

                // The inner join on Connecteur keeps only receptions whose connector exists in the
                // same domain, and supplies its Code as CodeConnecteur.
                requeteStringBuilder.Append(@" FROM GCGestCom.HistoriqueReceptionConnecteur RECP 
                             INNER JOIN GCGestCom.Connecteur CONNEC ON RECP.DomaineId = CONNEC.DomaineId AND RECP.ConnecteurId= CONNEC.Id ");

                if (possedeModuleConnecteurComplet)
                {
                    // Both joins are LEFT joins, so a reception with no document or no DRG
                    // movement is kept, with null document and movement columns.
                    requeteStringBuilder.Append(@"LEFT JOIN GCGestCom.Document DOC ON DOC.DomaineId = RECP.DomaineId AND DOC.Id = RECP.DocumentId ");
                    // The mf join can match several DRG movements per document, which multiplies
                    // reception rows. The GROUP BY below folds them back to one row per reception.
                    requeteStringBuilder.Append(@"LEFT JOIN CFGIP.VueMouvementFacture mf ON DOC.TypeDocument = mf.TypDoc AND DOC.NrDocument = mf.Docen AND mf.NatMvtFa = 'DRG' ");
                }

                // The parenthesised join attaches a tiers name only when the tiers is a
                // CFGIP.Client or CFGIP.Fournisseur. Receptions without such a tiers are still
                // returned, with null code and names.
                requeteStringBuilder.Append(@"LEFT JOIN ( CTE_Tiers as T 
                                       INNER JOIN GCGestCom.Tiers VT
                                            ON T.DomaineId = VT.DomaineId
                                            AND T.TiersId = VT.Id AND VT.NomTable IN ('CFGIP.Client', 'CFGIP.Fournisseur')
                                       ) ON RECP.DomaineId = T.DomaineId and RECP.TiersId = T.TiersId
                            WHERE RECP.DomaineId = @DOMAINEID ");

                // An empty or null connector id adds no condition, so receptions of all connectors
                // in the domain are returned. The CONNECTEURID binding below uses the same test.
                if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                {
                    requeteStringBuilder.Append(@"AND RECP.ConnecteurId = @CONNECTEURID ");
                }

                if (filtres.DateDebut.HasValue)
                {
                    requeteStringBuilder.Append(@"AND RECP.DtIntegration >= @DATEDEBUT ");
                }

                // The upper bound is inclusive. The value bound for it passes through
                // DateTimeHelper.RetraiterDateMax first.
                if (filtres.DateFin.HasValue)
                {
                    requeteStringBuilder.Append(@"AND RECP.DtIntegration <= @DATEFIN ");
                }

                // Grouping by mf.docen, typdoc and natmvtfa does not split a reception. Those
                // columns match the document's number and type, and natmvtfa is always 'DRG', so
                // they are equal across the folded movement rows.
                requeteStringBuilder.Append(@"Group BY RECP.Id, RECP.TiersId, RECP.EtatDocumentExterneConnecteurId, RECP.ConnecteurId, RECP.DtIntegration, RECP.DtAchat, RECP.NrDocumentExterne, RECP.DocumentId, RECP.TypeDonneesSynchroConnecteurId, RECP.CodeTiersExterne, CONNEC.Code, VT.Code, T.Prenom, T.Nom, mf.docen, mf.typdoc, mf.natmvtfa ");

                // Any column added to the SELECT list when the flag is set has to appear here as
                // well, or SQL Server rejects the grouped query.
                if (possedeModuleConnecteurComplet)
                {
                    requeteStringBuilder.Append(", DOC.NrDocument, DOC.TypeDocument ");
                }

                // Rows are sorted by integration date, then data type, then, with the flag, by
                // document number descending, and finally by tiers name.
                requeteStringBuilder.Append(@"ORDER BY RECP.DtIntegration, RECP.TypeDonneesSynchroConnecteurId");

                if (possedeModuleConnecteurComplet)
                {
                    requeteStringBuilder.Append(", DOC.NrDocument DESC");
                }

                requeteStringBuilder.Append(", T.Nom");

                // Parameters are bound under the same conditions that appended their SQL
                // fragments. Adding a filter means changing both places together.
                using (var cmd = session.CreateSqlCommand(requeteStringBuilder.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                    {
                        cmd.SetParam("CONNECTEURID", filtres.ConnecteurId);
                    }

                    if (filtres.DateDebut.HasValue)
                    {
                        cmd.SetParam("DATEDEBUT", filtres.DateDebut);
                    }

                    if (filtres.DateFin.HasValue)
                    {
                        // The cast is safe here because HasValue was checked just above.
                        DateTime dateTraitee = (DateTime)filtres.DateFin;
                        cmd.SetParam("DATEFIN", DateTimeHelper.RetraiterDateMax(dateTraitee));
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is mapped by ConstruireHistoriqueReception, which receives
                            // the flag so that it matches the columns selected above.
                            resultat.Value.Add(ConstruireHistoriqueReception(reader, possedeModuleConnecteurComplet));
                        }
                    }
                }

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de charger la liste de l'historique des envois connecteur
        /// </summary>
        public static BusinessResult<List<HistoriqueEnvoiConnecteur>> ChargerListeHistoriqueEnvoiConnecteur(FiltreHistoriqueSynchroConnecteur filtres)
        {
            // Loads send history for the current domain, optionally narrowed by connector and send
            // date, with the detail text of each send.
            Requires.NotNull(filtres, "filtres");
            var resultat = new BusinessResult<List<HistoriqueEnvoiConnecteur>>();
            resultat.Value = new List<HistoriqueEnvoiConnecteur>();

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                // The detail table is LEFT joined. A send with several detail rows appears once
                // per detail row, and a send with none appears once with a null Detail.
                string REQUETE = @"SELECT ENV.Id, ENV.ConnecteurId, ENV.DtEnvoi, ENV.TypeDonneesSynchroConnecteurId, ENV.TypeSelectionEnvoiConnecteurId,
                                   CONNEC.Code as CodeConnecteur, ENVD.Detail
                                FROM GCGestCom.HistoriqueEnvoiConnecteur ENV 
                                INNER JOIN GCGestCom.Connecteur CONNEC ON ENV.DomaineId = CONNEC.DomaineId AND ENV.ConnecteurId= CONNEC.Id
                                LEFT JOIN GCGestCom.HistoriqueEnvoiConnecteurDetail ENVD ON ENV.DomaineId = ENVD.DomaineId AND ENV.Id = ENVD.HistoriqueEnvoiConnecteurId
                                    WHERE ENV.DomaineId = @DOMAINEID ";

                // An empty connector id leaves the connector unfiltered. The CONNECTEURID binding
                // below uses the same test.
                if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                {
                    REQUETE += @"AND ENV.ConnecteurId = @CONNECTEURID ";
                }

                if (filtres.DateDebut.HasValue)
                {
                    REQUETE += @"AND ENV.DtEnvoi >= @DATEDEBUT ";
                }

                if (filtres.DateFin.HasValue)
                {
                    // The ORDER BY is part of the end-date fragment, so results are sorted by
                    // DtEnvoi only when DateFin is set.
                    REQUETE += @"AND ENV.DtEnvoi <= @DATEFIN 
                            ORDER BY ENV.DtEnvoi";
                }

                using (var cmd = session.CreateSqlCommand(REQUETE))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                    {
                        cmd.SetParam("CONNECTEURID", filtres.ConnecteurId);
                    }

                    if (filtres.DateDebut.HasValue)
                    {
                        if (filtres.DateDebut.HasValue)
                        {
                            cmd.SetParam("DATEDEBUT", filtres.DateDebut);
                        }
                    }

                    if (filtres.DateFin.HasValue)
                    {
                        if (filtres.DateFin.HasValue)
                        {
                            // The end date passes through DateTimeHelper.RetraiterDateMax before
                            // being bound for the inclusive <= comparison.
                            DateTime dateTraitee = (DateTime)filtres.DateFin;
                            cmd.SetParam("DATEFIN", DateTimeHelper.RetraiterDateMax(dateTraitee));
                        }
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // ConstruireHistoriqueEnvoi maps each row, including the joined
                            // CodeConnecteur and Detail columns.
                            resultat.Value.Add(ConstruireHistoriqueEnvoi(reader));
                        }
                    }
                }

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de charger la liste de l'historique des erreurs de synchro connecteur
        /// </summary>
        public static BusinessResult<List<HistoriqueErreurConnecteur>> ChargerListeHistoriqueErreurConnecteur(FiltreHistoriqueSynchroConnecteur filtres)
        {
            // Loads synchronisation error history, with optional filters on connector, error date,
            // handled state and data type.
            Requires.NotNull(filtres, "filtres");
            var resultat = new BusinessResult<List<HistoriqueErreurConnecteur>>();
            resultat.Value = new List<HistoriqueErreurConnecteur>();

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                // As with sends, the detail table is LEFT joined, so an error can produce one row
                // per detail row.
                string REQUETE = @"SELECT ERR.Id, ERR.ConnecteurId, ERR.DtErreur, ERR.NomExterne, ERR.NrDocumentExterne, ERR.PrenomExterne, ERR.Justification, ERR.DtTraitementManuel,
                                    ERR.TypeDonneesSynchroConnecteurId, ERR.TypeErreurSynchroConnecteurId, ERR.TypeSynchroConnecteurId, ERR.CodeTiersExterne,
                                    CONNEC.Code as CodeConnecteur, ERRD.Detail
                                    FROM GCGestCom.HistoriqueErreurConnecteur ERR 
                                    INNER JOIN GCGestCom.Connecteur CONNEC ON ERR.DomaineId = CONNEC.DomaineId AND ERR.ConnecteurId= CONNEC.Id
                                    LEFT JOIN GCGestCom.HistoriqueErreurConnecteurDetail ERRD ON ERR.DomaineId = ERRD.DomaineId AND ERR.Id= ERRD.HistoriqueErreurConnecteurId
                                    WHERE ERR.DomaineId = @DOMAINEID ";

                if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                {
                    REQUETE += @"AND ERR.ConnecteurId = @CONNECTEURID ";
                }

                // These date tests compare the filter values with null, which is equivalent to the
                // HasValue checks used in the other loaders.
                if (filtres.DateDebut != null)
                {
                    REQUETE += @"AND ERR.DtErreur >= @DATEDEBUT ";
                }

                if (filtres.DateFin != null)
                {
                    REQUETE += @"AND ERR.DtErreur <= @DATEFIN ";
                }

                // When handled errors are hidden, only rows whose TypeErreurSynchroConnecteurId
                // equals the resource id of TypeErreurSynchroConnecteurEnum.Aucune are kept. That
                // id is bound as ERREURSTRAITEES below.
                if (!filtres.EstErreursTraiteesAffichees)
                {
                    REQUETE += @"AND ERR.TypeErreurSynchroConnecteurId = @ERREURSTRAITEES ";
                }

                if (filtres.TypeDonneesSynchroConnecteur != null)
                {
                    // Each handled enum value adds its own literal code condition. Any other enum
                    // value adds no condition, so all data types are returned.
                    switch (filtres.TypeDonneesSynchroConnecteur)
                    {
                        case TypeDonneesSynchroConnecteurEnum.Article:
                            REQUETE += @"AND ERR.TypeDonneesSynchroConnecteurId = 'ARTIC' ";
                            break;

                        case TypeDonneesSynchroConnecteurEnum.Client:
                            REQUETE += @"AND ERR.TypeDonneesSynchroConnecteurId = 'CLI' ";
                            break;

                        case TypeDonneesSynchroConnecteurEnum.Document:
                            REQUETE += @"AND ERR.TypeDonneesSynchroConnecteurId = 'DOC' ";
                            break;

                        case TypeDonneesSynchroConnecteurEnum.Fournisseur:
                            REQUETE += @"AND ERR.TypeDonneesSynchroConnecteurId = 'FOUR' ";
                            break;
                    }
                }

                // Sorting by error date and sync type is applied only when handled errors are
                // hidden. Otherwise the row order is left to the database.
                if (!filtres.EstErreursTraiteesAffichees)
                {
                    REQUETE += @"ORDER BY ERR.DtErreur, ERR.TypeSynchroConnecteurId";
                }

                using (var cmd = session.CreateSqlCommand(REQUETE))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    if (!GuidHelper.IsNullOrEmpty(filtres.ConnecteurId))
                    {
                        cmd.SetParam("CONNECTEURID", filtres.ConnecteurId);
                    }

                    if (filtres.DateDebut != null)
                    {
                        if (filtres.DateDebut != null)
                        {
                            cmd.SetParam("DATEDEBUT", filtres.DateDebut);
                        }
                    }

                    if (filtres.DateFin != null)
                    {
                        if (filtres.DateFin != null)
                        {
                            DateTime dateTraitee = (DateTime)filtres.DateFin;
                            cmd.SetParam("DATEFIN", DateTimeHelper.RetraiterDateMax(dateTraitee));
                        }
                    }

                    if (!filtres.EstErreursTraiteesAffichees)
                    {
                        // This binding must follow the same condition as the fragment that
                        // references @ERREURSTRAITEES, or the command will have an unbound or
                        // unused parameter.
                        cmd.SetParam("ERREURSTRAITEES", TypeErreurSynchroConnecteurEnum.Aucune.GetResourceId());
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // ConstruireHistoriqueErreur maps each row, including CodeConnecteur
                            // and Detail from the joins.
                            resultat.Value.Add(ConstruireHistoriqueErreur(reader));
                        }
                    }
                }

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Methode permettant de supprimer l'historique des receptions des connecteurs en fonction d'une date de purge
        /// </summary>
        public static BusinessResult SupprimerListeHistoriqueReceptionConnecteur(DateTime datePurge)
        {
            // Purges reception history of the current domain, for all connectors, whose
            // integration date is on or before datePurge.
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                const string REQUETE =
                    @"DELETE
                                                    FROM GCGestCom.HistoriqueReceptionConnecteur
                                                    WHERE DomaineId = @DOMAINEID
                                                    AND DtIntegration <= @DATEPURGE";

                using (var cmd = session.CreateSqlCommand(REQUETE))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // datePurge is bound as given, unlike the loaders' end dates, which pass
                    // through RetraiterDateMax. Rows stamped exactly at that instant are also
                    // deleted.
                    cmd.SetParam("DATEPURGE", datePurge);
                    // The affected-row count is ignored, so a purge that removes nothing still
                    // succeeds.
                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Methode permettant de modifier un document dans l'historique de reception des connecteurs
        /// </summary>
        public static BusinessResult ModifierDocumentDansHistoriqueReceptionConnecteur(Guid oldDocumentId, Guid? newDocumentId)
        {
            // Repoints every reception row of the current domain from oldDocumentId to
            // newDocumentId, across all connectors. When no row references the old document,
            // nothing changes and the result stays a success.
            var resultat = new BusinessResult();

            const string REQUETE =
                @"UPDATE GCGestCom.HistoriqueReceptionConnecteur
                                SET DocumentId = @NEWDOCUMENTID
                                WHERE DomaineId = @DOMAINEID
                                    AND DocumentId = @OLDDOCUMENTID";

            using (var session = new GCDataAccessSession(resultat, typeof(ConnecteurDAL)))
            {
                using (var cmd = session.CreateSqlCommand(REQUETE))
                {
                    // Parameter order does not matter here, because they are bound by name to the
                    // placeholders in REQUETE.
                    cmd.SetParam("NEWDOCUMENTID", newDocumentId);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("OLDDOCUMENTID", oldDocumentId);
                    cmd.ExecuteNonQuery();
                }

                // Completion again depends only on the result flag, since the number of updated
                // rows is not inspected.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        #endregion
    }
}
