/*
 * Loads the rows and labels behind the harvest-intake print outputs: one table per apport, per
 * parcel, per harvest lot and per vat container, plus one object holding the captions of the
 * analytical criteria. The loaders that take a filter run in two stages. A small query first turns
 * the filter's id lists and dates into a de-duplicated id list, which is then passed as a
 * table-valued parameter and joined into the main query. Apport and lot rows are then filled one
 * by one with the degree measure and up to fifteen other measures, each placed in a
 * Valeur{n}Critere slot by its profile order shifted past the degree's order. The caption object
 * uses the same shift, so captions and values line up. Each method opens its own
 * GCDataAccessSession, calls Complete only while its BusinessResult is still successful, and
 * passes failures up through Merge.
 */
namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    using System;
    using System.Data;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Cuverie.Interventions.Impression;

    using System.Collections.Generic;

    /// <summary>
    /// Classe d'accès aux données des impressions d'apport
    /// </summary>
    public static class ImpressionApportVendangeDAL
    {
        #region Impression des apports

        /// <summary>
        /// Charger les données d'impression
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <param name="filtre">Filtre pour l'impression</param> 
        /// <returns>Liste des résultats</returns>
        public static BusinessResult<DataTable> ChargerDonneesApport(Guid? interventionId, Guid profilAnalytiqueId, FiltreImpressionApportVendange filtre)
        {
            // Errors from every sub-step are merged into this result. Value is set only after a
            // row has been fully filled, so the caller gets the table only when the enrichment
            // succeeded.
            var result = new BusinessResult<DataTable>();
            StringBuilder requeteSql = new StringBuilder();
            // The SELECT declares every column the print row needs up front. Each CAST(Null AS
            // varchar) or CAST(Null AS float) is an empty placeholder, so the DataTable built from
            // the reader already has that column with a matching type. Within this class only the
            // criteria columns, ValeurCritereDegre and CuvesDestinationApport are written
            // afterwards; the other placeholders reach the caller still null.
            requeteSql.Append("Select SUM(Md.Quantite) AS VolumeEntre, A.ApporteurId AS FournisseurId, I.SocieteId, I.Id AS InterventionId, CAST(Null AS varchar) AS SocieteTitre, CAST(Null AS varchar) AS PrenomSociete, CAST(Null AS varchar) AS NomSociete, CAST(Null AS varchar) AS AdresseLibSociete,");
            requeteSql.Append(" CAST(Null AS varchar) AS AdresseCodePostalSociete, CAST(Null AS varchar) AS AdresseVilleSociete, CAST(Null AS varchar) AS AdressePaysSociete, CAST(Null AS varchar) AS CodeSociete,");
            requeteSql.Append(" CAST(Null AS varchar) AS RaisonSocialeSociete, CAST(Null AS varchar) AS MentionsLegalesSociete, CAST(Null AS varchar) AS NumTVASociete, CAST(Null AS varchar) AS NumAcciseSociete,");
            requeteSql.Append(" CAST(Null AS varchar) AS NumSiretSociete, CAST(Null AS varchar) AS NumAPESociete, CAST(Null AS varchar) AS EmailSociete, CAST(Null AS varchar) AS CapitalSocialSociete, CAST(Null AS varchar) AS VilleRCSSociete,");
            requeteSql.Append(" CAST(Null AS varchar) AS PaysCodeSociete, CAST(Null AS varchar) AS PaysLibSociete, CAST(Null AS varchar) AS CodeISOSociete, CAST(Null AS varchar) AS Tel1Societe, CAST(Null AS varchar) AS Tel2Societe,");
            requeteSql.Append(" CAST(Null AS varchar) AS Tel3Societe, CAST(Null AS varchar) AS Fax1Societe, CAST(Null AS varchar) AS Fax2Societe, CAST(Null AS varchar) AS TypeTel1Societe, CAST(Null AS varchar) AS TypeTel2Societe,");
            requeteSql.Append(" CAST(Null AS varchar) AS TypeTel3Societe, CAST(Null AS varchar) AS NumInterprofessionSociete, CAST(Null AS varchar) AS PrenomFournisseur, CAST(Null AS varchar) AS CodeFournisseur,");
            requeteSql.Append(" CAST(Null AS varchar) AS NomFournisseur, CAST(Null AS varchar) AS TitreFournisseur, CAST(Null AS varchar) AS AdresseLibFournisseur,");
            requeteSql.Append(" CAST(Null AS varchar) AS CodePostalFournisseur, CAST(Null AS varchar) AS VilleFournisseur, CAST(Null AS varchar) AS CodePaysFournisseur, CAST(Null AS varchar) AS PaysLibFournisseur,");
            requeteSql.Append(" CAST(Null AS varchar) AS NumTVAFournisseur,");
            // The CASE turns the cépage's TypeRaisin id into a one-letter code. Three ids give 'B'
            // and three give 'R'. Any other value falls to ELSE 'S', including NULL when the LEFT
            // JOIN found no TypeRaisin row. T.Id is listed in the GROUP BY, which is what allows
            // this expression to sit beside SUM.
            requeteSql.Append(" CASE T.Id WHEN 'MTBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'RSBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'REBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'MTRGE' THEN 'R' ");
            requeteSql.Append("WHEN 'RERGE' THEN 'R' ");
            requeteSql.Append("WHEN 'RSRGE' THEN 'R' ");
            requeteSql.Append("ELSE 'S' ");
            requeteSql.Append("END AS CepageCouleurApport,");
            
            // Les 15 critères analytiques :
            requeteSql.Append(" CAST(Null AS float) AS Valeur1Critere, ");  // Valeur du 1er critère analytique
            // These aliases must stay spelled Valeur{n}Critere, with n from 1 to 15.
            // RemplirCritereAnalytiqueDansDataTable builds the column name from a shifted order
            // number and writes to the DataRow by name, and a DataRow indexer throws when the
            // named column does not exist.
            requeteSql.Append("CAST(Null AS float) AS Valeur2Critere, ");   // Valeur du 2ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur3Critere, ");   // Valeur du 3ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur4Critere, ");   // Valeur du 4ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur5Critere, ");   // Valeur du 5ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur6Critere, ");   // Valeur du 6ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur7Critere, ");   // Valeur du 7ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur8Critere, ");   // Valeur du 8ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur9Critere, ");   // Valeur du 9ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur10Critere, ");  // Valeur du 10ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur11Critere, ");  // Valeur du 11ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur12Critere, ");  // Valeur du 12ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur13Critere, ");  // Valeur du 13ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur14Critere, ");  // Valeur du 14ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur15Critere, ");  // Valeur du 15ème critère analytique
            // ValeurCritereDegre is written later by Charger15CriteresAnalytiquesDegreDepuisApport
            // through a column-name constant, so that constant has to resolve to this exact alias.
            requeteSql.Append("CAST(Null AS float) AS ValeurCritereDegre, ");// Valeur du critère analytique Degré
            
            // Every plain column selected here also appears in the GROUP BY built further down. A
            // column added to this list without being added there makes the query invalid, because
            // the SELECT also contains SUM.
            requeteSql.Append("A.Numero AS NumApport, I.Dt AS DateApport, I.Heure AS HeureApport, A.Commune AS CommuneApport, A.PoidsNet AS PoidsNetApport,A.NrInterprofession AS NumInterprofessionFournisseur, ");
            // DestinationApport is a localised caption from the QualiteAlc resource. @PAYSID and
            // @LANGUEID are bound from the client's country and language once the command has been
            // created. QualiteAlc is LEFT JOINed, so an apport without a quality still produces a
            // row.
            requeteSql.Append("Commun.RenvoyerLibelle(Q.ResourceId, @PAYSID, @LANGUEID) AS DestinationApport,");
            requeteSql.Append("CAST(Null AS float) AS TareApport, ");
            // CuvesDestinationApport starts null here and is replaced for each row by the joined
            // container codes that ChargerCodeContenantDepuisApport collects.
            requeteSql.Append("CAST(Null AS float) AS PoidsBrutApport, CAST(Null AS float) AS DegreRougeApport, CAST(Null AS float) AS DegreBlancApport, CAST(Null AS float) AS DegreSansCouleurApport, CAST(Null AS varchar) AS CuvesDestinationApport,");
            requeteSql.Append("I.Observations AS ObservationApport, Ce.Code AS CepageCodeApport, Ce.Libelle AS CepageLibApport ");
            // Apport, Mvt, Intervention and Cepage are linked by INNER JOINs on DomaineId plus
            // their key. An apport whose movement, intervention or cépage cannot be matched
            // therefore never reaches the print table.
            requeteSql.Append("from Cuverie.Apport AS A INNER JOIN Cuverie.Mvt M ON A.DomaineId = M.DomaineId AND A.MvtId = M.Id ");
            // MvtDetail is a LEFT JOIN, so an apport whose movement has no detail rows still
            // appears, with VolumeEntre NULL. With detail rows, SUM adds their Quantite per group:
            // two details of 1200 and 800 give a VolumeEntre of 2000.
            requeteSql.Append("LEFT JOIN Cuverie.MvtDetail Md ON M.DomaineId = Md.DomaineId AND M.Id = Md.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention AS I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Cepage AS Ce ON A.DomaineId = Ce.DomaineId AND A.CepageId = Ce.Id ");
            requeteSql.Append("LEFT JOIN GCComptaMat.QualiteAlc AS Q ON A.QualiteAlcId = Q.Id ");
            // TypeRaisin hangs off the cépage through a LEFT JOIN; a missing type only changes the
            // colour code to 'S' and does not drop the row.
            requeteSql.Append("LEFT JOIN Cuverie.TypeRaisin AS T ON Ce.TypeRaisinId = T.Id ");

            // Starts empty and is replaced by the lookup's list only when the lookup succeeded and
            // returned a list.
            List<Guid> listeInterventionId = new List<Guid>();
            // This session wraps the id lookup and the main query. The per-row enrichment calls
            // further down each open their own session inside it.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                // 1)Recupération de la liste des interventions ID, suivant le filtre (apporteurs, cépage, entreprises, parcelles, date debut, date fin)
                var ListeInterventionIdResult = RecupererListeInterventionIdAvecFiltre(filtre);
                // The filter lookup runs even when a single interventionId is given. A failure
                // from it is still merged into result in that case.
                if (ListeInterventionIdResult.IsSuccess && ListeInterventionIdResult.Value != null)
                {
                    listeInterventionId = ListeInterventionIdResult.Value;
                }
                else
                {
                    // After a failed lookup the list stays empty, so the placeholder id below is
                    // used and the main query still runs. Because result has already failed, the
                    // session is not completed and the enrichment loop is skipped.
                    result.Merge(ListeInterventionIdResult);
                }

                //Preparation de la requete SQL avec la liste des ID
                if (listeInterventionId.Count == 0)
                {
                    //on ajoute un id par défaut pour renvoyer un jeu de données vide
                    listeInterventionId.Add(Guid.Empty);
                }

                // Si la clause GuidHelper.IsNullOrEmpty(interventionId) est true, cela veut dire que l'utilisateur ne souhaite pas d'apport précis, mais plutot la liste d'apport
                // D'où la jointure de liste InterventionId n'est pas effectuée.                 
                if (!GuidHelper.IsNullOrEmpty(interventionId))
                {
                    // This WHERE, or the join in the other branch, is appended after the whole
                    // FROM block and before the GROUP BY. SQL needs joins before WHERE and WHERE
                    // before GROUP BY, so this step must stay between them.
                    requeteSql.Append("WHERE I.Id= @INTERVENTIONID ");

                    // Sinon, la jointure avec la vue @INTERVENTIONID s'effectue
                }               
                else
                {
                    // An INNER JOIN against the table-valued parameter keeps only interventions
                    // whose Id is in the list. The name @INTERVENTIONID is shared with the scalar
                    // case; only one of the two texts is ever emitted, and the helper call for the
                    // table type must bind that same name.
                    requeteSql.Append("INNER JOIN @INTERVENTIONID INTERVENTION ON INTERVENTION.Id = I.Id ");
                }

                // Construction de la requete SQL avec les regroupements
                requeteSql.Append("group by A.ApporteurId,I.SocieteId,I.Id,T.Id,A.Numero,I.Dt,I.Heure, A.Commune,A.PoidsNet,");
                requeteSql.Append("A.NrInterprofession, Q.ResourceId, I.Observations,Ce.Code,Ce.Libelle");

                // Declared outside the command's using block so the enrichment loop can still read
                // it after the command has been disposed.
                DataTable dataTable;
                // 2) Construction de la requete contenant les 15 critères analytiques et récupération de la vue incluant les informations des interventions trouvée dans 1)
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    // The domain id comes from CVInfos and is bound under the shared DomaineId
                    // parameter name.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    //Si l'intervention est précise, on rajoute l'interventionid
                    if (!GuidHelper.IsNullOrEmpty(interventionId))
                    {
                        // Scalar binding used when one precise intervention is printed; the list
                        // path in the else branch is not taken then.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    }
                    else
                    {
                        // Sinon, on joint la vue de la liste d'ID d'intervention
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeInterventionId, command, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeInterventionId, false);
                    }
                    // Country and language feed the Commun.RenvoyerLibelle call that produces
                    // DestinationApport.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));

                    // The reader is fully copied into a DataTable named "TableApport" before it is
                    // disposed. The per-row queries below therefore run only after this reader has
                    // closed.
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableApport");
                    }

                    // Complete is called here, before the per-row enrichment, which commits its
                    // own work through its own sessions.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                // Récupération de l'ordre de tri du critère degré trouvé dans le profil analytique, pour le comparer avec les ordres de tri des autre crtères analytiques,
                // et déterminer le positionnement correct des horizontaux liés aux critères analytiques (detail des 15 crit et de chacune des classes)
                var ordreTriResult = RecupererOrdreDeTriDegre(profilAnalytiqueId);
                // The degree's order is read once for all rows. It stays 0 when the profile has no
                // DEGRE criterion, and RemplirCritereAnalytiqueDansDataTable treats 0 as "no
                // shift". A failure here skips the whole enrichment, because the loop is gated on
                // result.IsSuccess.
                result.Merge(ordreTriResult);

                //Pour chacune des lignes de la vue, on remplit les champs des critères analytiques
                if (result.IsSuccess)
                {
                    // Each row costs up to three more queries: degree, criteria and container
                    // codes. For 40 apports that is 120 extra round trips, on top of the lookup,
                    // the main query and the order query. The degree step runs for every row; the
                    // other two run only while result is still successful.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // 3) Remplissage des Critères analytiques Degrés
                        var criteresAnalytiquesDegresResult = Charger15CriteresAnalytiquesDegreDepuisApport((Guid)row["InterventionId"], row);
                        result.Merge(criteresAnalytiquesDegresResult);

                        // 4) Remplissage des 15 Critères analytiques
                        if (result.IsSuccess)
                        {
                            // ordreTriResult.Value is passed so the criteria are shifted against
                            // the degree's order found in the same profile.
                            var criteresAnalytiques15Result = Charger15CriteresAnalytiquesDepuisApport((Guid)row["InterventionId"], profilAnalytiqueId, row, ordreTriResult.Value);
                            result.Merge(criteresAnalytiques15Result);

                            // 5) Remplissage des codes des contenants
                            if (result.IsSuccess)
                            {
                                // Container codes are fetched only after both criteria steps have
                                // succeeded.
                                var codesContenantsResult = ChargerCodeContenantDepuisApport((Guid)row["InterventionId"], row);
                                result.Merge(codesContenantsResult);
                            }

                            if (result.IsSuccess)
                            {
                                // Value is assigned inside the loop after each fully successful
                                // row, so a query that returned no rows leaves result.Value
                                // unassigned by this method.
                                result.Value = dataTable;
                            }
                        }
                    }
                }

                dataTable.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Récupère l'ordre de tri du critère degré
        /// </summary>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <returns>Ordre de tri du critère</returns>
        private static BusinessResult<int> RecupererOrdreDeTriDegre(Guid profilAnalytiqueId)
        {
            // Value is an int; the caller reads it as a 1-based position within the analytical
            // profile.
            var result = new BusinessResult<int>();
            // Stays 0 when no row matches, and callers test for != 0 before shifting other
            // criteria.
            int ordreTri = 0;

            StringBuilder requeteSql = new StringBuilder();
            // Looks up the profile entry whose criterion code equals @DEGRE, with both tables
            // restricted to the current domain.
            requeteSql.Append("select C.Ordre AS OrdreTri from Cuverie.CritMesureProfilMesures C ");
            requeteSql.Append(" Inner join Cuverie.CritereMesure Cm ON C.DomaineId = Cm.DomaineId AND C.CritereMesureId = Cm.Id ");
            requeteSql.Append(" where C.DomaineId =  @DOMAINEID AND C.ProfilMesuresId= @PROFILMESURESID AND Cm.DomaineId = @DOMAINEID AND Cm.Code = @DEGRE ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                // Récupération de l'ordre de tri du critère dégré dans le profil d'analyse
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The query text uses @DEGRE, so this shared parameter name has to resolve to
                    // it. The bound value is the literal code "DEGRE".
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, "DEGRE"));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@PROFILMESURESID", profilAnalytiqueId));

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        // If several profile rows match, the loop keeps the Ordre of the last one
                        // read.
                        while (dataReader.Read())
                        {
                            ordreTri = DataReaderHelper.GetValue<int>(dataReader, "OrdreTri");
                        }
                    }
                }

                // Value is set only on success; a failed lookup leaves it unassigned here, and the
                // callers still read it.
                if (result.IsSuccess)
                {
                    result.Value = ordreTri;
                    session.Complete();
                }

                // Returning inside the using still disposes the session on the way out, after the
                // result object has been produced.
                return result;
            }
        }

        /// <summary>
        /// Chargé les informations du critère analytique Degré
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="ligneDataTable">Données des apports</param>
        /// <returns>Résultats</returns>
        private static BusinessResult Charger15CriteresAnalytiquesDegreDepuisApport(Guid interventionId, DataRow ligneDataTable)
        {
            // The real output is the DataRow passed in, which is changed in place; the returned
            // result only carries success or failure.
            BusinessResult result = new BusinessResult();
            StringBuilder requeteSql = new StringBuilder();
            // Walks from the apport to its movement and intervention, then through MvtAnalyse,
            // GroupeMesures and Mesure to the criterion definition. The WHERE on Cm.Code discards
            // rows where any of the LEFT JOINs found nothing, so an apport without analysis
            // returns no row and the degree column stays null.
            requeteSql.Append("SELECT Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.Apport AS A ");
            requeteSql.Append(" INNER JOIN Cuverie.Mvt AS Mvt ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");
            requeteSql.Append(" INNER JOIN Cuverie.Intervention AS I ON Mvt.DomaineId = A.DomaineId AND Mvt.InterventionId = I.Id");
            requeteSql.Append(" LEFT JOIN Cuverie.MvtAnalyse AS R ON A.DomaineId = R.DomaineId AND A.MvtId = R.MvtId");
            requeteSql.Append(" LEFT JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId");
            requeteSql.Append(" LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId");
            // CritMesureProfilMesures is joined on the criterion only, with no profile filter. One
            // measure can therefore come back once for each profile that contains its criterion,
            // and each copy carries the same ValeurNumerique.
            requeteSql.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId");
            requeteSql.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id");
            // Rows come back sorted by C.Ordre. The loop below overwrites the column on each row,
            // so the value kept is the one on the last row read.
            requeteSql.Append(" WHERE A.DomaineId = @DOMAINEID AND I.Id = @INTERVENTIONID AND Cm.Code =@DEGRE Order by C.Ordre");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, "DEGRE"));

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Remplissage du Degré analytique
                            ligneDataTable.BeginEdit();
                            // BeginEdit and EndEdit bracket each single write. Every row read
                            // replaces the previous value rather than adding to it.
                            ligneDataTable[ImpressionApportVendangeLibelleColonne.ApportColonne.ValeurCritereDegre] = DataReaderHelper.GetNullableValue<double>(dataReader, "ValeurNumerique");
                            ligneDataTable.EndEdit();
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger le code du contenant dans les données d'impression
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="ligneDataTable">Données des apports</param>
        /// <returns>Résultats</returns>
        private static BusinessResult ChargerCodeContenantDepuisApport(Guid interventionId, DataRow ligneDataTable)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder requeteSql = new StringBuilder();
            // Goes from the intervention through its movements, details, detail contents and
            // contents to the container codes. Every join is INNER, so a detail without content
            // adds no code. No moment filter is applied here.
            requeteSql.Append("SELECT Co.Code from Cuverie.Intervention I ");
            requeteSql.Append("INNER JOIN Cuverie.Mvt M ON M.InterventionId = I.Id ");
            requeteSql.Append("INNER JOIN Cuverie.MvtDetail Md ON M.Id = Md.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.MvtDetailContenu Mdc ON Mdc.MvtDetailId = Md.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Contenu Cu ON Mdc.ContenuId = Cu.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Contenant Co ON Cu.ContenantId = Co.Id ");
            requeteSql.Append("WHERE I.DomaineId = @DOMAINEID AND I.Id = @INTERVENTIONID");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));

                    // The HashSet drops repeats: rows read as C1, C2, C1 leave two codes.
                    HashSet<string> codeContenant = new HashSet<string>();
                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            codeContenant.Add(DataReaderHelper.GetStringValue(dataReader, "Code"));
                        }
                    }

                    // Remplissage de la liste des codes contenants
                    ligneDataTable.BeginEdit();
                    // The separator is a space followed by a carriage return (char 13), so C1 and
                    // C2 become "C1", space, CR, "C2". The order is the HashSet's enumeration
                    // order, which HashSet<T> does not promise to match the read order.
                    ligneDataTable[ImpressionApportVendangeLibelleColonne.ApportColonne.CuvesDestinationApport] = string.Join(" " + ((char)13), codeContenant);
                    ligneDataTable.EndEdit();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère la liste des intervention id en fonction du filtre des apports
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <returns>Liste des intervention id</returns>
        private static BusinessResult<List<Guid>> RecupererListeInterventionIdAvecFiltre(FiltreImpressionApportVendange filtre)
        {
            // The result holds the distinct intervention ids that match every active filter
            // criterion.
            var result = new BusinessResult<List<Guid>>();

            StringBuilder requeteSql = new StringBuilder();
            // One base row per apport, so an intervention with several apports yields its id
            // several times; the reader loop removes the repeats.
            requeteSql.Append("SELECT I.Id FROM Cuverie.Apport A ");
            requeteSql.Append("INNER JOIN Cuverie.Mvt M ON A.DomaineId=M.DomaineId AND A.MvtId = M.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId=I.DomaineId AND M.InterventionId = I.Id ");
            
            //On joint seulement les vues qui contiennent des données dans le filtre
            if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
            {
                // Each non-empty list adds one INNER JOIN against a table-valued parameter with an
                // Id column. Within a list any id matches; across lists all joined criteria must
                // hold. A null or empty list adds no join and so no restriction.
                requeteSql.Append("INNER JOIN @APPORTEURID APPORTEUR ON APPORTEUR.Id = A.ApporteurId ");
            }
            if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @CEPAGEID CEPAGE ON CEPAGE.Id = A.CepageId ");
            }
            if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @ENTREPRISEID ENTREPRISE ON ENTREPRISE.Id = I.SocieteId ");
            }
            if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
            {
                // Problème, on passe par les vues lot vendange pour trouver l'encepagement, ce qui signifie que l'on est obligé de recuperer les id lot pour trouver les encepagements puis les parcelles.
                // L'autre solution serait de passer par le biais du profil analytique de la parcelle.
                requeteSql.Append("INNER JOIN Cuverie.LotVendange L ON M.DomaineId = L.DomaineId AND M.Id= L.MvtId ");
                // The parcel filter needs the lot and its Encepagement to be reachable, so apports
                // without a harvest lot are excluded once a parcel list is given.
                requeteSql.Append("INNER JOIN Cuverie.Encepagement E ON L.DomaineId=E.DomaineId AND L.EncepagementId = E.Id ");
                // The parcel id list is compared with Encepagement.Id.
                requeteSql.Append("INNER JOIN @PARCELLEID PARCELLE ON PARCELLE.Id = E.Id ");
            }

            // The WHERE restricts the search to the current domain, so true tells the helper that
            // a WHERE has already been written.
            requeteSql.Append(" WHERE I.DomaineId = @DOMAINEID ");
            // With only DtDebut set, the text ends in " WHERE I.DomaineId = @DOMAINEID  AND I.Dt
            // >= @DATEDEBUT ". With no dates, nothing is appended.
            requeteSql.Append(RecupererFiltreSurDate(filtre, true));

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    // Binds the @DOMAINEID used in the WHERE above.
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Remplissage des paramètres avec les valeurs du filtre
                    if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
                    {
                        // Each parameter is added under exactly the same condition as the join
                        // that names it. If the two tests differ, the command text refers to an
                        // undeclared parameter, or a parameter is declared that the text never
                        // uses. The name constant must resolve to the name written in the join.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeApporteurId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeApporteurId, false);
                    }
                    if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeCepageId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeCepageId, false);
                    }
                    if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeEntreprisesId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeEntrepriseId, false);
                    }
                    if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeParcelleId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeParcelleId, false);
                    }
                    if (filtre.DtDebut.HasValue)
                    {
                        // The date parameters follow the same HasValue tests as
                        // RecupererFiltreSurDate, so each placeholder in the text gets exactly one
                        // binding.
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUT", filtre.DtDebut));
                    }

                    if (filtre.DtFin.HasValue)
                    {
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEFIN", filtre.DtFin));
                    }

                    // The whole result set is read before the session completes. The list keeps
                    // the order in which ids were first seen.
                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        // Remplissage de la liste contenant les Ids des interventions
                        List<Guid> listeIdRecupere = new List<Guid>();
                        while (dataReader.Read())
                        {
                            // on vérifie si l'Id n'est pas déjà présent dans la liste pour ajouter ou non
                            if (!listeIdRecupere.Contains(DataReaderHelper.GetGuidValue(dataReader, "Id")))
                            {
                                // List.Contains is a linear scan, so n rows cost up to about n²/2
                                // comparisons; 2,000 rows need roughly 2,000,000. GetGuidValue is
                                // called twice for a row that is kept.
                                listeIdRecupere.Add(DataReaderHelper.GetGuidValue(dataReader, "Id"));
                            }
                        }

                        // Set even when nothing matched; an empty list tells the caller to
                        // substitute its placeholder id.
                        result.Value = listeIdRecupere;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Construit le where selon les dates de filtre
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <param name="aClauseWhere">Est-ce qu'il y a déjà une clause where</param> 
        /// <returns>Clause WHERE des apports</returns>
        private static string RecupererFiltreSurDate(FiltreImpressionApportVendange filtre, bool aClauseWhere)
        {
            // Builds only the date clause text. The callers bind @DATEDEBUT and @DATEFIN under the
            // same HasValue tests, and the text assumes the intervention table is aliased I.
            StringBuilder requeteSql = new StringBuilder();
            if (filtre.DtDebut.HasValue)
            {
                if (!aClauseWhere)
                {
                    // With no WHERE yet written, the first date condition opens the clause.
                    requeteSql.Append(" WHERE");
                    // Set so that an end date added after a start date is joined with AND instead
                    // of opening a second WHERE.
                    aClauseWhere = true;
                }
                else
                {
                    requeteSql.Append(" AND");
                }

                // The start bound is inclusive; an intervention dated exactly on DtDebut is kept.
                requeteSql.Append(" I.Dt >= @DATEDEBUT ");
            }

            if (filtre.DtFin.HasValue)
            {
                if (!aClauseWhere)
                {
                    requeteSql.Append(" WHERE");
                }
                else
                {
                    requeteSql.Append(" AND");
                }

                // The end bound is inclusive too. With aClauseWhere false and both dates set, the
                // result is " WHERE I.Dt >= @DATEDEBUT  AND I.Dt <= @DATEFIN ".
                requeteSql.Append(" I.Dt <= @DATEFIN ");
            }

            // Returns the built text, or nothing when neither date is set.
            return requeteSql.ToString();
        }

        #endregion

        #region Impression des parcelles

        /// <summary>
        /// Charger les données de impression des parcelles
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="lotId">Identifiant du lot vendange</param>
        /// <returns>Résultat de la requête</returns>
        public static BusinessResult<DataTable> ChargerDonneesParcelle(Guid? interventionId, Guid? lotId)
        {
            // Produces one row per harvest lot linked to a parcel, with owner placeholders and the
            // parcel, surface, cépage and family columns.
            var result = new BusinessResult<DataTable>();
            StringBuilder requeteSql = new StringBuilder();
            // The owner columns are NULL placeholders typed varchar; within this class nothing
            // fills them.
            requeteSql.Append("SELECT P.ApporteurId,L.ContenuId AS ContenuId,CAST(Null AS varchar) AS ProprietairePrenomParcelle, CAST(Null AS varchar) AS ProprietaireNomParcelle, CAST(Null AS varchar) AS ProprietaireAdresseParcelle, CAST(Null AS varchar) AS ProprietaireCodePostalParcelle, CAST(Null AS varchar) AS ProprietaireVilleParcelle, CAST(Null AS varchar) AS ProprietairePaysCodeParcelle, CAST(Null AS varchar) AS ProprietairePaysLibParcelle, CAST(Null AS varchar) AS ProprietaireCodeIsoParcelle, CAST(Null AS varchar) AS ProprietaireCodeFiscalParcelle, ");

            // Pour les parcelles :
            requeteSql.Append("CAST(Null AS varchar) AS CommuneParcelle, P.Libelle AS NomParcelle, E.Surface AS SurfaceParcelle, C.Libelle AS CepageParcelle, F.Libelle AS FamilleVinAlcParcelle, E.DtPlantation AS DatePlantationParcelle ");
            // Lot, movement and intervention are INNER JOINed on domain plus key, so a lot without
            // a movement or intervention is not returned.
            requeteSql.Append("FROM Cuverie.LotVendange AS L INNER JOIN Cuverie.Mvt M ON L.DomaineId = M.DomaineId AND L.MvtId = M.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention AS I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Encepagement AS E ON L.DomaineId = E.DomaineId AND L.EncepagementId = E.Id ");
            // Parcelle is INNER JOINed on Encepagement's columns. A lot whose Encepagement row is
            // missing therefore yields NULLs there and is dropped, even though Encepagement itself
            // is LEFT JOINed.
            requeteSql.Append("INNER JOIN Cuverie.Parcelle AS P ON E.DomaineId = P.DomaineId AND E.ParcelleId = P.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Cepage AS C ON E.DomaineId = C.DomaineId AND E.CepageId = C.Id ");
            // Cépage and the VinAlc family are LEFT JOINs, so gaps there only leave NULL captions.
            requeteSql.Append("LEFT JOIN GCComptaMat.VinAlc AS F ON E.DomaineId = F.DomaineId AND E.FamPdtId = F.Id ");

            if (!GuidHelper.IsNullOrEmpty(interventionId))
            {
                // Filters on the intervention. When neither id is given, no WHERE is appended and
                // the query is not restricted by this method.
                requeteSql.Append("WHERE I.DomaineID = @DOMAINEID AND I.Id = @InterventionId");
            }

            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                // Filters on one harvest lot and the parcel's domain.
                requeteSql.Append("WHERE P.DomaineID = @DOMAINEID AND L.Id = @LOTID");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    // Binds the @DOMAINEID referenced by whichever WHERE was appended.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    if (!GuidHelper.IsNullOrEmpty(interventionId))
                    {
                        // The query text writes @InterventionId, so this shared parameter name has
                        // to resolve to that name.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervPrest.InterventionId.ParameterName, interventionId));
                    }

                    if (!GuidHelper.IsNullOrEmpty(lotId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@LOTID", lotId));
                    }

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // No per-row enrichment follows for parcels, so the table is stored in
                        // Value directly as "TableParcelle".
                        var dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableParcelle");
                        result.Value = dataTable;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion

        #region Impression des lots vendanges

        /// <summary>
        /// Charger les données d'impression des lots vendanges
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <param name="contenantId">Identifiant du contenant</param>
        /// <returns>Résultat de la requête</returns>
        public static BusinessResult<DataTable> ChargerDonneesLotVendanges(FiltreImpressionApportVendange filtre, Guid? contenantId)
        {
            // Lot rows are built like apport rows: an id lookup from the filter, a main query
            // joined to that list, then a degree query and a criteria query per row.
            var result = new BusinessResult<DataTable>();

            StringBuilder requeteSql = new StringBuilder();
            requeteSql.Append("SELECT ");

            // VolumeContenant comes from Md.Quantite only when a container is given, because the
            // Md alias is joined only in that case. Otherwise a NULL float keeps the same column
            // set in both shapes of the query.
            if (!GuidHelper.IsNullOrEmpty(contenantId))
            {
                requeteSql.Append("Md.Quantite AS VolumeContenant, ");
            }
            else
            {
                requeteSql.Append("CAST(Null AS float) AS VolumeContenant, ");
            }

            // LotId and LotVendangeId both carry L.Id; the enrichment loop reads LotVendangeId.
            requeteSql.Append("A.Numero AS NumApport, I.Id AS InterventionId, L.Id AS LotId, L.ContenuId AS ContenuId, L.Id AS LotVendangeId, L.Lot AS Lot, L.Dt AS Date, Ce.Code AS CepageCode, Ce.Libelle AS CepageLib, Q.Libelle AS Qualite, ");

            // Pour les lots vendanges :
            requeteSql.Append("E.Libelle AS EtatVigne, U.Libelle AS Unite, L.Quantite,(U.Poids*L.Quantite) AS Poids, L.Observations , P.Code AS CodeParcelle, P.Libelle AS LibelleParcelle, ");
            // Poids, computed just before, is U.Poids * L.Quantite: a unit weight of 20 and a
            // quantity of 3 give 60. A lot whose Unite is not found gets NULL, because the
            // multiplication has a NULL operand.
            requeteSql.Append("C.Code AS CepageCodeParcelle, C.Libelle AS CepageLibParcelle, F.Code FamilleCepageCodeParcelle, F.Libelle AS FamilleCepageLibelleParcelle, ");
            requeteSql.Append("En.Surface AS SurfaceParcelle, ");
            // Same Valeur{n}Critere placeholders as in the apport query, filled by name through
            // RemplirCritereAnalytiqueDansDataTable.
            requeteSql.Append("CAST(Null AS float) AS Valeur1Critere, ");   // Valeur du 1er critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur2Critere, ");   // Valeur du 2ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur3Critere, ");   // Valeur du 3ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur4Critere, ");   // Valeur du 4ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur5Critere, ");   // Valeur du 5ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur6Critere, ");   // Valeur du 6ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur7Critere, ");   // Valeur du 7ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur8Critere, ");   // Valeur du 8ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur9Critere, ");   // Valeur du 9ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur10Critere, ");  // Valeur du 10ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur11Critere, ");  // Valeur du 11ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur12Critere, ");  // Valeur du 12ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur13Critere, ");  // Valeur du 13ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur14Critere, ");  // Valeur du 14ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS Valeur15Critere, ");  // Valeur du 15ème critère analytique
            requeteSql.Append("CAST(Null AS float) AS ValeurCritereDegre, ");// Valeur du critère analytique Degré
            // Same colour CASE as the apport query, exposed here as CouleurRaisin.
            requeteSql.Append("CASE T.Id WHEN 'MTBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'RSBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'REBLC' THEN 'B' ");
            requeteSql.Append("WHEN 'MTRGE' THEN 'R' ");
            requeteSql.Append("WHEN 'RERGE' THEN 'R' ");
            requeteSql.Append("WHEN 'RSRGE' THEN 'R' ");
            requeteSql.Append("ELSE 'S' ");
            requeteSql.Append("END AS CouleurRaisin ");

            // Ce is the lot's own cépage; C, joined further down, is the cépage of the lot's
            // Encepagement. Both can appear in one row.
            requeteSql.Append("FROM Cuverie.LotVendange AS L LEFT JOIN Cuverie.Cepage AS Ce ON L.DomaineId = Ce.DomaineId AND L.CepageId = Ce.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.TypeRaisin AS T ON Ce.TypeRaisinId = T.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.QualiteVendange AS Q ON L.DomaineId = Q.DomaineId AND L.QualiteVendangeId = Q.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.EtatVigne AS E ON L.DomaineId = E.DomaineId AND L.EtatVigneId = E.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Unite AS U ON L.DomaineId = U.DomaineId AND L.UniteId = U.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Encepagement AS En ON L.DomaineId = En.DomaineId AND L.EncepagementId =En.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Cepage AS C ON L.DomaineId = C.DomaineId AND En.CepageId = C.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Parcelle AS P ON En.DomaineId = P.DomaineId AND En.ParcelleId = P.Id ");
            requeteSql.Append("LEFT JOIN GCComptaMat.VinAlc AS F ON L.DomaineId = F.DomaineId AND En.FamPdtId = F.Id ");
            // Movement, intervention and apport are INNER JOINs, so only lots whose movement has
            // an apport record are printed, with one output row per matching apport.
            requeteSql.Append("INNER JOIN Cuverie.Mvt AS M ON L.DomaineId = M.DomaineId AND L.MvtId = M.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention AS I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Apport A ON M.DomaineId=A.DomaineId AND M.Id = A.MvtId ");

            List<Guid> listeLotId = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                // 1)Récupération de la liste des lots vendange ID, suivant le filtre (apporteurs, cépage, entreprises, parcelles, date debut, date fin)
                var ListeLotVendangeIdResult = RecupererListeLotIdAvecFiltre(filtre);
                // A failed lookup is merged into result and leaves the list empty, so the
                // placeholder id below is used.
                if (ListeLotVendangeIdResult.IsSuccess && ListeLotVendangeIdResult.Value != null)
                {
                    listeLotId = ListeLotVendangeIdResult.Value;
                }
                else
                {
                    result.Merge(ListeLotVendangeIdResult);
                }

                //Preparation de la requete SQL avec la liste des ID
                if (listeLotId.Count == 0)
                {
                    //on ajoute un id par défaut pour renvoyer un jeu de données vide
                    listeLotId.Add(Guid.Empty);
                }


                // The table-valued join is appended after the FROM block. This query has a WHERE
                // only in the container branch; without a container, the id list alone restricts
                // the rows.
                requeteSql.Append("INNER JOIN @LOTID LOT ON LOT.Id = L.Id ");

                if (!GuidHelper.IsNullOrEmpty(contenantId))
                {
                    // These INNER JOINs keep only lots whose movement put content into the given
                    // container. The match is on detail-content rows with moment 'APRES', so a lot
                    // appears once for each such row, each with its own Quantite.
                    requeteSql.Append("INNER JOIN Cuverie.MvtDetail Md ON M.DomaineId = Md.DomaineId AND M.Id = Md.MvtId ");
                    requeteSql.Append("INNER JOIN Cuverie.MvtDetailContenu MdC ON Md.DomaineId = MdC.DomaineId AND Md.Id = MdC.MvtDetailId ");
                    requeteSql.Append("INNER JOIN Cuverie.Contenu Cu ON MdC.DomaineId = Cu.DomaineId AND MdC.ContenuId = Cu.Id ");
                    requeteSql.Append("WHERE @CONTENANTID = Cu.ContenantId AND MdC.MomentMvtDetailContenuId ='APRES'");
                }

                DataTable dataTable;
                // 2) Construction de la requete contenant les 15 critères analytiques et récupération de la vue incluant les informations des lots trouvés dans 1)
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // The lot id list is bound under the name the join text uses, @LOTID.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeLotId, command, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeLotId, false);

                    if (!GuidHelper.IsNullOrEmpty(contenantId))
                    {
                        // Bound only when the container branch was appended, matching the single
                        // @CONTENANTID in the text.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", contenantId));
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The reader is fully copied into "TableLotVendange" before the per-row
                        // queries run.
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableLotVendange");
                    }
                }

                Requires.NotNull(filtre, "filtre");

                // Récupération de l'ordre de tri du critère degré trouvé dans le profil analytique, pour le comparer avec les ordres de tri des autre crtères analytiques,
                // et déterminer le positionnement correct des horizontaux liés aux critères analytiques (detail des 15 crit et de chacune des classes)
                var ordreTriResult = RecupererOrdreDeTriDegre(filtre.ProfilAnalytiqueId);
                // Here the profile comes from the filter instead of a separate argument; the same
                // 0 means "no degree in the profile".
                result.Merge(ordreTriResult);

                //Pour chacune des lignes de la vue, on remplit les champs des critères analytiques
                if (result.IsSuccess)
                {
                    // Each row costs two further queries, so 25 lots mean 50 extra round trips.
                    // The loop does not test result between rows: after one row fails, its error
                    // is merged and the following rows are still processed.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // 4) Remplissage des Critères analytiques Degrés
                        var criteresAnalytiquesDegresResult = Charger15CriteresAnalytiquesDegreDepuisLotVendange((Guid)row["LotVendangeId"], row);

                        // A degree failure skips the criteria query for that row only.
                        if (!criteresAnalytiquesDegresResult.IsSuccess)
                        {
                            result.Merge(criteresAnalytiquesDegresResult);
                        }
                        else
                        {
                            // 3) Remplissage des 15 Critères analytiques
                            var criteresAnalytiques15Result = Charger15CriteresAnalytiquesDepuisLotVendange((Guid)row["LotVendangeId"], filtre.ProfilAnalytiqueId, row, ordreTriResult.Value);

                            if (!criteresAnalytiques15Result.IsSuccess)
                            {
                                result.Merge(criteresAnalytiques15Result);
                            }
                            else
                            {
                                // Value is set after every successful row, so an empty table
                                // leaves it unassigned by this method.
                                result.Value = dataTable;
                            }
                        }
                    }
                }

                // Unlike the apport loader, Complete is called only after the whole enrichment,
                // and only if no row failed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les données du critère de degré dans le datatable
        /// </summary>
        /// <param name="lotVendangeId">Identifiant du lot vendange</param>
        /// <param name="ligneDataTable">Ligne du datatable</param>
        /// <returns>Résultat</returns>
        private static BusinessResult<DataAccessReaderResult> Charger15CriteresAnalytiquesDegreDepuisLotVendange(Guid lotVendangeId, DataRow ligneDataTable)
        {
            // The generic Value is never assigned; the caller only inspects IsSuccess, and the
            // DataRow is the real output.
            var result = new BusinessResult<DataAccessReaderResult>();

            StringBuilder requeteSql = new StringBuilder();
            // INNER JOINs from the lot through MvtAnalyse, GroupeMesures and Mesure, so a lot
            // without analysis returns no rows and keeps a null degree. The criterion is matched
            // by Cm.Code = @DEGRE.
            requeteSql.Append("SELECT Cm.Code, M.ValeurNumerique, C.Ordre from Cuverie.LotVendange AS L ");
            requeteSql.Append("INNER JOIN Cuverie.MvtAnalyse AS R ON L.DomaineId = R.DomaineId AND L.MvtId= R.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId ");
            requeteSql.Append("INNER JOIN Cuverie.Mesure AS M ON M.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId ");
            requeteSql.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId ");
            requeteSql.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId AND C.CritereMesureId=Cm.Id ");
            // Rows are sorted by C.Ordre and each one overwrites the column, so the last row read
            // sets the value.
            requeteSql.Append("WHERE L.DomaineId = @DOMAINEID AND L.Id = @LOTVENDANGEID AND Cm.Code = @DEGRE Order by C.Ordre");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@LOTVENDANGEID", lotVendangeId));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, "DEGRE"));

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ligneDataTable.BeginEdit();
                            // The constant from LotVendangeColonne must resolve to the
                            // ValeurCritereDegre alias of the lot query.
                            ligneDataTable[ImpressionApportVendangeLibelleColonne.LotVendangeColonne.ValeurCritereDegre] = DataReaderHelper.GetNullableValue<double>(dataReader, "ValeurNumerique");
                            ligneDataTable.EndEdit();
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère la liste des lot vendange id en fonction du filtre des apports
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <returns>Résultat de la requête</returns>
        private static BusinessResult<List<Guid>> RecupererListeLotIdAvecFiltre(FiltreImpressionApportVendange filtre)
        {
            // Returns the distinct lot ids matching the filter, used as the table-valued parameter
            // of the lot query.
            var result = new BusinessResult<List<Guid>>();

            StringBuilder requeteSql = new StringBuilder();
            requeteSql.Append("SELECT L.Id AS LotId FROM Cuverie.LotVendange L ");
            requeteSql.Append("INNER JOIN Cuverie.Mvt M ON L.DomaineId = M.DomaineId AND L.MvtId = M.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
            // Apport is a LEFT JOIN, so lots without an apport are kept unless an apporteur list
            // is given. In that case the INNER JOIN on A.ApporteurId drops them, because a NULL id
            // matches no list entry.
            requeteSql.Append("LEFT JOIN Cuverie.Apport A ON M.DomaineId = A.DomaineId AND M.Id=A.MvtId ");

            //On joint seulement les vues qui contiennent des données dans le filtre
            if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @APPORTEURID APPORTEUR ON APPORTEUR.Id = A.ApporteurId ");
            }
            if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
            {
                // The cépage filter uses the lot's own CepageId here, while the intervention and
                // container lookups use the apport's CepageId.
                requeteSql.Append("INNER JOIN @CEPAGEID CEPAGE ON CEPAGE.Id = L.CepageId ");
            }
            if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @ENTREPRISEID ENTREPRISE ON ENTREPRISE.Id = I.SocieteId ");
            }
            if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
            {
                // The parcel list is compared directly with the lot's EncepagementId, without
                // joining Encepagement.
                requeteSql.Append("INNER JOIN @PARCELLEID PARCELLE ON PARCELLE.Id = L.EncepagementId ");
            }

            // false makes the date clause open its own WHERE. This query has no other WHERE, so
            // with no dates and no list filters every lot reachable through the joins is returned.
            requeteSql.Append(RecupererFiltreSurDate(filtre, false));

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Remplissage des paramètres avec les valeurs du filtre
                    if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeApporteurId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeApporteurId, false);
                    }
                    if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeCepageId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeCepageId, false);
                    }
                    if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeEntreprisesId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeEntrepriseId, false);
                    }
                    if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
                    {
                        // Bound under the same test as the join above, to keep the text and the
                        // declared parameters in step.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeParcelleId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeParcelleId, false);
                    }
                    if (filtre.DtDebut.HasValue)
                    {
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUT", filtre.DtDebut));
                    }

                    if (filtre.DtFin.HasValue)
                    {
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEFIN", filtre.DtFin));
                    }

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        // Remplissage de la liste contenant les Ids des lots vendange
                        List<Guid> listeIdRecupere = new List<Guid>();
                        while (dataReader.Read())
                        {
                            // on vérifie si l'Id n'est pas déjà présent dans la liste pour ajouter ou non
                            if (!listeIdRecupere.Contains(DataReaderHelper.GetGuidValue(dataReader, "LotId")))
                            {
                                // Same linear de-duplication as the intervention lookup. A lot
                                // seen through several apports is kept once.
                                listeIdRecupere.Add(DataReaderHelper.GetGuidValue(dataReader, "LotId"));
                            }
                        }

                        // An empty list is returned as-is; ChargerDonneesLotVendanges replaces it
                        // with its placeholder id.
                        result.Value = listeIdRecupere;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les données des critères analytiques containt un degré depuis les lots vendanges
        /// </summary>
        /// <param name="lotVendangeId">Identifiant du lot vendange</param>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <param name="ligneDataTable">Ligne du datatable</param>
        /// <param name="ordreDeTriDegre">Ordre de tri du critère Degré</param>
        /// <returns>Résultat</returns>
        private static BusinessResult<DataAccessReaderResult> Charger15CriteresAnalytiquesDepuisLotVendange(Guid lotVendangeId, Guid profilAnalytiqueId, DataRow ligneDataTable, int ordreDeTriDegre)
        {
            // As with the degree query, Value stays unassigned; success is all the caller reads.
            var result = new BusinessResult<DataAccessReaderResult>();

            StringBuilder requeteSql = new StringBuilder();
            // Returns every measure of the lot's analysis whose criterion is in the given profile,
            // DEGRE included. RemplirCritereAnalytiqueDansDataTable skips DEGRE by code.
            requeteSql.Append("SELECT Cm.Code, M.ValeurNumerique, C.Ordre from Cuverie.LotVendange AS L ");
            requeteSql.Append("INNER JOIN Cuverie.MvtAnalyse AS R ON L.DomaineId = R.DomaineId AND L.MvtId= R.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId ");
            requeteSql.Append("INNER JOIN Cuverie.Mesure AS M ON M.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId ");
            requeteSql.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId ");
            requeteSql.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId AND C.CritereMesureId=Cm.Id ");
            // The ORDER BY on C.Ordre matters: the filler keeps only the first 15 non-degree rows
            // in read order.
            requeteSql.Append("WHERE L.DomaineId = @DOMAINEID AND L.Id = @LOTVENDANGEID AND C.ProfilMesuresId = @PROFILMESURESID Order by C.Ordre");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@LOTVENDANGEID", lotVendangeId));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@PROFILMESURESID", profilAnalytiqueId));

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        // One BeginEdit/EndEdit pair brackets every write the filler makes, and
                        // the filler reads the reader to its end.
                        ligneDataTable.BeginEdit();
                        RemplirCritereAnalytiqueDansDataTable(ligneDataTable, ordreDeTriDegre, dataReader);
                        ligneDataTable.EndEdit();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Impression des cuves de contenants de vendanges

        /// <summary>
        /// Charger les données d'impression des cuves de contenants de vendanges
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <returns>Résultat de la requête</returns>
        public static BusinessResult<DataTable> ChargerDonneesCuve(FiltreImpressionApportVendange filtre)
        {
            // Produces one row per container that received content from an apport movement,
            // restricted by the filter through a container id list.
            var result = new BusinessResult<DataTable>();

            StringBuilder requeteSql = new StringBuilder();
            // Selects the container id and code, its depot and building codes, and the vat type
            // caption.
            requeteSql.Append("SELECT Co.Id AS ContenantId, Co.Code AS CodeContenant, D.Code AS DepotCuve, B.Code AS Batiment, TCu.Libelle AS Type ");

            // Starts from detail-content rows and climbs to the container. Depot is an INNER JOIN,
            // so a container without a depot is not listed; Batiment is a LEFT JOIN and may stay
            // NULL.
            requeteSql.Append("FROM Cuverie.MvtDetailContenu AS Md INNER JOIN Cuverie.Contenu AS C ON Md.DomaineId = C.DomaineId AND Md.ContenuId = C.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Contenant AS Co ON C.DomaineId = Co.DomaineId AND C.ContenantId = Co.Id ");
            requeteSql.Append("INNER JOIN GCGestCom.Depot AS D ON Co.DomaineId = D.DomaineId AND Co.DepotId = D.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.Batiment AS B ON Co.DomaineId = B.DomaineId AND Co.BatimentId = B.Id ");
            requeteSql.Append("INNER JOIN Cuverie.MvtDetail AS Mvt ON Md.DomaineId = Mvt.DomaineId AND Md.MvtDetailId = Mvt.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.GroupeContenants AS G ON Md.DomaineId = G.DomaineId AND Mvt.GroupeContenantsId = G.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.TypeContenant AS T ON G.TypeContenantId = T.Id ");
            // The INNER JOINs to Cuve and TypeCuve keep only containers that have a Cuve record
            // with a type.
            requeteSql.Append("INNER JOIN Cuverie.Cuve AS Cu ON Cu.DomaineId = Cu.DomaineId AND Co.Id = Cu.ContenantId ");
            requeteSql.Append("INNER JOIN Cuverie.TypeCuve AS TCu ON Cu.DomaineId = TCu.DomaineId AND Cu.TypeCuveId = TCu.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Mvt AS Mv ON Mvt.DomaineId = Mv.DomaineId AND Mvt.MvtId = Mv.Id ");
            // Movement and intervention are reached so the WHERE can test the intervention's
            // TypeMvtId and domain.
            requeteSql.Append("INNER JOIN Cuverie.Intervention AS I ON Mv.DomaineId = I.DomaineId AND Mv.InterventionId = I.Id ");

            List<Guid> listeContenantId = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                // 1) Récupération de la liste des contenants ID, suivant le filtre (apporteurs, cépage, entreprises, parcelles, date debut, date fin)
                var ListeContenantResult = RecupererListeContenantIdAvecFiltre(filtre);
                // A failed lookup is merged into result, and the placeholder id below stands in
                // for the empty list.
                if (ListeContenantResult.IsSuccess && ListeContenantResult.Value != null)
                {
                    listeContenantId = ListeContenantResult.Value;
                }
                else
                {
                    result.Merge(ListeContenantResult);
                }

                //Preparation de la requete SQL avec la liste des ID
                if (listeContenantId.Count == 0)
                {
                    //on ajoute un id par défaut pour renvoyer un jeu de données vide
                    listeContenantId.Add(Guid.Empty);
                }

                // Construction de la requete SQL avec la liste des ids contenant contenant la jointure à CONTENANT, et en renseignant les paramètres MOMENT ET TYPE MOUVEMENT
                requeteSql.Append("INNER JOIN @CONTENANTID CONTENANT ON CONTENANT.Id = Co.Id ");
                // Only interventions of type @TYPEMOUVEMENT, bound to the literal "APPOR", and in
                // the current domain count.
                requeteSql.Append("WHERE I.DomaineId = @DOMAINEID AND I.TypeMvtId = @TYPEMOUVEMENT ");
                // Keeps the same moment value, 'APRES', that the container lookup uses.
                requeteSql.Append("AND Md.MomentMvtDetailContenuId ='APRES' ");
                // Grouping by every selected column collapses the many movement rows into one row
                // per container.
                requeteSql.Append("GROUP BY Co.Id, Co.Code, D.Code, B.Code, TCu.Libelle");

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The movement type code is a literal bound here, not a filter value.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEMOUVEMENT", "APPOR"));

                    // On envoie la liste des contenants id dans la vue
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeContenantId, command, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeContenantId, false);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // No per-row enrichment follows, so the table goes straight into Value as
                        // "TableCuve".
                        var dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableCuve");
                        result.Value = dataTable;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère la liste des contenant id en fonction du filtre des apports
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <returns>Résultat de la requête</returns>
        private static BusinessResult<List<Guid>> RecupererListeContenantIdAvecFiltre(FiltreImpressionApportVendange filtre)
        {
            // Runs the filtered container query and returns the distinct container ids.
            var result = new BusinessResult<List<Guid>>();

            StringBuilder requeteSql = new StringBuilder();
            // The text comes from the builder method. The parameter conditions below must mirror
            // that method's join conditions exactly.
            requeteSql.Append(ConstructionRequeteRecuperationListeContanantIdAvecFiltre(filtre));

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Remplissage des paramètres avec les valeurs du filtre
                    if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
                    {
                        // Each table-valued parameter is added only when the builder emitted the
                        // matching join, under the same non-null, non-empty test.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeApporteurId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeApporteurId, false);
                    }
                    if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeCepageId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeCepageId, false);
                    }
                    if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeEntreprisesId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeEntrepriseId, false);
                    }
                    if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(filtre.ListeParcelleId, cmdSecondaire, ImpressionApportVendangeLibelleRG.ApportColonneRG.NomParametreListeParcelleId, false);
                    }
                    if (filtre.DtDebut.HasValue)
                    {
                        // The date bindings match the HasValue tests the builder passed to
                        // RecupererFiltreSurDate.
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUT", filtre.DtDebut));
                    }

                    if (filtre.DtFin.HasValue)
                    {
                        cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@DATEFIN", filtre.DtFin));
                    }

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {
                        // Remplissage de la liste contenant les Ids des contenants
                        List<Guid> listeIdRecupere = new List<Guid>();
                        while (dataReader.Read())
                        {
                            // on vérifie si l'Id n'est pas déjà présent dans la liste pour ajouter ou non
                            if (!listeIdRecupere.Contains(DataReaderHelper.GetGuidValue(dataReader, "ContenantId")))
                            {
                                // A container filled by several lots or apports is listed once, in
                                // first-seen order.
                                listeIdRecupere.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenantId"));
                            }
                        }

                        result.Value = listeIdRecupere;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Construction de la requete pour la récupération de la liste des contenantId avec le filtre des apports
        /// </summary>
        /// <param name="filtre">Filtre des apports</param>
        /// <returns>Requete pour la récupération de la liste des contenantId avec le filtre des apports</returns>
        private static StringBuilder ConstructionRequeteRecuperationListeContanantIdAvecFiltre(FiltreImpressionApportVendange filtre) 
        {
            // Builds the query text only; RecupererListeContenantIdAvecFiltre binds its
            // parameters.
            StringBuilder requeteSql = new StringBuilder();
            // Every join is INNER, so a container is found only through an apport whose movement
            // has a harvest lot with an Encepagement and detail rows with content.
            requeteSql.Append("SELECT C.ContenantId FROM Cuverie.Apport A ");
            requeteSql.Append("INNER JOIN Cuverie.Mvt M ON A.DomaineId=M.DomaineId AND A.MvtId = M.Id ");
            requeteSql.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId=I.DomaineId AND M.InterventionId = I.Id ");
            requeteSql.Append("INNER JOIN Cuverie.LotVendange L ON M.DomaineId = L.DomaineId AND M.Id= L.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.Encepagement E ON L.DomaineId=E.DomaineId AND L.EncepagementId = E.Id ");
            requeteSql.Append("INNER JOIN Cuverie.MvtDetail Md ON M.DomaineId = Md.DomaineId AND M.Id = Md.MvtId ");
            requeteSql.Append("INNER JOIN Cuverie.MvtDetailContenu MdC ON Md.DomaineId = MdC.DomaineId AND Md.Id = MdC.MvtDetailId ");
            requeteSql.Append("INNER JOIN Cuverie.Contenu C ON MdC.DomaineId = C.DomaineId AND MdC.ContenuId = C.Id ");

            // On intègre les différentes jointures :
            //On joint seulement les vues qui contiennent des données dans le filtre
            if (filtre.ListeApporteurId != null && filtre.ListeApporteurId.Count > 0)
            {
                // The same optional table-valued joins as the intervention lookup, including the
                // apport's CepageId and the comparison of the parcel list with Encepagement.Id.
                requeteSql.Append("INNER JOIN @APPORTEURID APPORTEUR ON APPORTEUR.Id = A.ApporteurId ");
            }
            if (filtre.ListeCepageId != null && filtre.ListeCepageId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @CEPAGEID CEPAGE ON CEPAGE.Id = A.CepageId ");
            }
            if (filtre.ListeEntreprisesId != null && filtre.ListeEntreprisesId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @ENTREPRISEID ENTREPRISE ON ENTREPRISE.Id = I.SocieteId ");
            }
            if (filtre.ListeParcelleId != null && filtre.ListeParcelleId.Count > 0)
            {
                requeteSql.Append("INNER JOIN @PARCELLEID PARCELLE ON PARCELLE.Id = E.Id ");
            }

            // On effectue ensuite des réstrictions sur le moment du mouvement et les dates
            requeteSql.Append("WHERE MdC.MomentMvtDetailContenuId ='APRES' ");
            // A WHERE has already been written, so true makes each date condition start with AND.
            // With DtFin only, this appends " AND I.Dt <= @DATEFIN ".
            string where = RecupererFiltreSurDate(filtre, true);
            if (!StringHelper.IsNullOrEmpty(where))
            {
                requeteSql.Append(where);
            }

            // Returns the builder itself; the caller copies its text into its own builder.
            return requeteSql;
        }

        #endregion

        #region Méthodes privées communes pour l'impression
        /// <summary>
        /// Charger les données des critères analytiques containt un degré depuis les apports
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <param name="ligneDataTable">Ligne du datatable</param>
        /// <param name="ordreTriDegre">Ordre de tri du critère Degré</param>
        /// <returns>Résultat</returns>
        private static BusinessResult Charger15CriteresAnalytiquesDepuisApport(Guid interventionId, Guid profilAnalytiqueId, DataRow ligneDataTable, int ordreTriDegre)
        {
            // The DataRow passed in is changed in place; the returned result only reports success.
            BusinessResult result = new BusinessResult();
            StringBuilder requeteSql = new StringBuilder();
            // Uses the same path as the apport degree query but filters by profile instead of by
            // code, so the DEGRE measure can come back too. The filler skips it by code.
            requeteSql.Append("SELECT Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.Apport AS A ");
            requeteSql.Append(" INNER JOIN Cuverie.Mvt AS Mvt ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");
            requeteSql.Append(" INNER JOIN Cuverie.Intervention AS I ON Mvt.DomaineId = A.DomaineId AND Mvt.InterventionId = I.Id");
            requeteSql.Append(" LEFT JOIN Cuverie.MvtAnalyse AS R ON A.DomaineId = R.DomaineId AND A.MvtId = R.MvtId");
            requeteSql.Append(" LEFT JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId");
            requeteSql.Append(" LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId");
            requeteSql.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId");
            requeteSql.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id");
            // The WHERE on C.ProfilMesuresId discards rows where the LEFT JOINs found nothing. An
            // apport without analysis therefore leaves every criterion column null.
            requeteSql.Append(" WHERE A.DomaineId = @DOMAINEID AND I.Id = @INTERVENTIONID AND C.ProfilMesuresId = @PROFILMESURESID Order by C.Ordre");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand cmdSecondaire = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    cmdSecondaire.Parameters.Add(SqlParameterHelper.GetParameter("@PROFILMESURESID", profilAnalytiqueId));

                    using (DataAccessReaderResult dataReader = cmdSecondaire.ExecuteReader())
                    {

                        // One edit bracket around all the filler's writes; the filler reads the
                        // reader to its end.
                        ligneDataTable.BeginEdit();
                        RemplirCritereAnalytiqueDansDataTable(ligneDataTable, ordreTriDegre, dataReader);
                        ligneDataTable.EndEdit();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Remplir les critères analytiques dans la dataTable en fonction de l'ordre de tri
        /// </summary>
        /// <param name="ligneDataTable">Ligne du datatable</param>
        /// <param name="ordreTriDegre">Ordre de tri du critère Degré</param>
        /// <param name="dataReaderCriteres">Reader des données critère analytique</param>
        private static void RemplirCritereAnalytiqueDansDataTable(DataRow ligneDataTable, int ordreTriDegre, DataAccessReaderResult dataReaderCriteres)
        {
            // Counts non-degree rows read so far, not slots written. A row dropped by the range
            // check still uses up one of the 15.
            int compteurCriteres = 0;
            while (dataReaderCriteres.Read())
            {
                // The code test ignores case. A row whose code is null is not equal to "DEGRE" and
                // so counts as a criterion.
                if (!string.Equals(DataReaderHelper.GetStringValue(dataReaderCriteres, "Code"), "DEGRE", StringComparison.OrdinalIgnoreCase))
                {
                    // Once 15 criteria have been counted, the remaining rows are still read but
                    // ignored.
                    if (compteurCriteres < 15)
                    {
                        compteurCriteres++;
                        // 0 is passed as the fallback, and 0 is rejected by the range check below.
                        int ordreTriCritere = DataReaderHelper.GetValue<int>(dataReaderCriteres, "Ordre", 0);
                        // Criteria ordered after the degree move down one slot to close the gap it
                        // leaves. With the degree at 3, orders 1, 2, 4 and 5 land in slots 1, 2, 3
                        // and 4. With the degree at 0, meaning absent from the profile, nothing
                        // shifts.
                        if (ordreTriDegre < ordreTriCritere && ordreTriDegre != 0)
                        {
                            ordreTriCritere--;
                        }

                        // Order 0 gives no column name, so those rows are dropped instead of
                        // writing to a "Valeur0Critere" column that does not exist. An order above
                        // 15 has no column in the SELECT, so those rows are dropped as well.
                        if (ordreTriCritere > 0 && ordreTriCritere <= 15)
                        {
                            // Order 4 gives "Valeur4Critere". Two rows that resolve to the same
                            // slot overwrite each other, and the later row wins.
                            string ordreTri = "Valeur" + ordreTriCritere.ToString() + "Critere";
                            ligneDataTable[ordreTri] = DataReaderHelper.GetNullableValue<double>(dataReaderCriteres, "ValeurNumerique");
                        }
                    }
                }
            }
        }

        #endregion

        #region champ Unique

        /// <summary>
        /// Charger les données du champ Unique
        /// </summary>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <returns>Résultat pour la requete</returns>
        public static BusinessResult<ImpressionApportVendangeChampUnique> ChargerDonneesChampsUnique(Guid profilAnalytiqueId)
        {
            // Builds the caption object: code, designation, unit and an averaging flag for each of
            // up to fifteen criterion slots and for the degree.
            var result = new BusinessResult<ImpressionApportVendangeChampUnique>();
            StringBuilder requeteSql = new StringBuilder();
            // The first branch returns up to 15 non-degree criteria of the profile, with their
            // order, code, computability and unit caption.
            requeteSql.Append("(SELECT TOP(15) C.Ordre, Cm.Code AS CodeCritere, Cm.EstCalculable, U.Libelle AS UniteCritere, ");
            // Uses the criterion's own Libelle when it has no system data, and the localised
            // resource caption otherwise.
            requeteSql.Append("DesignationCritere = CASE WHEN Cm.DonneeSystemeId IS NULL ");
            requeteSql.Append("THEN Cm.Libelle ");
            requeteSql.Append("ELSE Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) ");
            requeteSql.Append(" END ");
            requeteSql.Append("FROM Cuverie.CritMesureProfilMesures C ");
            requeteSql.Append("INNER JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.DonneeSysteme ds ON Cm.DonneeSystemeId = Ds.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.UniteMesure AS U ON Cm.DomaineId = U.DomaineId AND Cm.UniteMesureId = U.Id ");
            // The IS NULL test is needed because a <> comparison against NULL is never true in
            // SQL. Without it, criteria without system data would be dropped.
            requeteSql.Append("WHERE (CM.DonneeSystemeId is null or Cm.DonneeSystemeId <> @DEGRE) ");
            requeteSql.Append("AND C.DomaineId = @DOMAINEID AND C.ProfilMesuresId = @PROFILMESUREID)");

            // UNION merges both branches and removes identical rows. The final ORDER BY then sorts
            // the combined set by Ordre.
            requeteSql.Append("UNION ");

            // The second branch returns criteria whose DonneeSystemeId equals @DEGRE within the
            // domain, always captioned from the resource.
            requeteSql.Append("(SELECT C.Ordre, Cm.Code AS CodeCritere, Cm.EstCalculable, U.Libelle AS UniteCritere, ");
            requeteSql.Append("DesignationCritere = Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) ");
            requeteSql.Append("FROM Cuverie.CritMesureProfilMesures C ");
            requeteSql.Append("INNER JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.DonneeSysteme ds ON Cm.DonneeSystemeId = Ds.Id ");
            requeteSql.Append("LEFT JOIN Cuverie.UniteMesure AS U ON Cm.DomaineId = U.DomaineId AND Cm.UniteMesureId = U.Id ");
            requeteSql.Append("WHERE Cm.DonneeSystemeId = @DEGRE ");
            requeteSql.Append("AND C.DomaineId = @DOMAINEID) ");

            requeteSql.Append("Order by C.Ordre");

            // The degree's order is fetched before the session opens. Its result is merged, and
            // its Value is read right after.
            var ordreTriDegreResult = RecupererOrdreDeTriDegre(profilAnalytiqueId);
            result.Merge(ordreTriDegreResult);
            // Used below to shift criteria ordered after the degree, as
            // RemplirCritereAnalytiqueDansDataTable does.
            int ordreTriDegre = ordreTriDegreResult.Value;


            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionApportVendangeDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // This query names the profile parameter @PROFILMESUREID, and the binding uses
                    // that exact name.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PROFILMESUREID", profilAnalytiqueId));
                    // In this query @DEGRE is compared with DonneeSystemeId, while the reader loop
                    // recognises the degree row by its CodeCritere text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, "DEGRE"));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // A fresh object for each call. Slots that no row reaches keep whatever
                        // their defaults are.
                        ImpressionApportVendangeChampUnique impressionApportVendangeChampsUnique = new ImpressionApportVendangeChampUnique();
                        int compteurCriteres = 0;
                        // Read() is evaluated before the counter test, and only non-degree rows
                        // increment the counter, so the loop stops after the sixteenth non-degree
                        // row or at the end of the data.
                        while (dataReader.Read() && compteurCriteres < 16)
                        {
                            // Si le critère est un degré, on remplit les caractéristiques degré dans l'objet
                            if (string.Equals(DataReaderHelper.GetStringValue(dataReader, "CodeCritere"), "DEGRE", StringComparison.OrdinalIgnoreCase))
                            {
                                // The degree fields are filled whenever CodeCritere equals
                                // "DEGRE", ignoring case. If several such rows come back, the last
                                // one wins.
                                impressionApportVendangeChampsUnique.CodeCritereDegre = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                                impressionApportVendangeChampsUnique.DesignationCritereDegre = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                                impressionApportVendangeChampsUnique.UniteCritereDegre = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                                // EstCalculable becomes "O" when true and "N" otherwise, with
                                // false as the fallback when the value is missing.
                                impressionApportVendangeChampsUnique.CalculMoyenneCritereDegre = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                            }
                            else
                            {
                                // The slot is the C.Ordre value with the degree shift, the same
                                // rule the data columns use, so labels and values stay aligned.
                                compteurCriteres = compteurCriteres + 1;
                                // Same shift as the value columns: with the degree at order 2, a
                                // criterion at order 5 goes to slot 4.
                                int ordreTriCritere = DataReaderHelper.GetValue<int>(dataReader, "Ordre", 0);
                                if (ordreTriDegre < ordreTriCritere && ordreTriDegre != 0)
                                {
                                    ordreTriCritere--;
                                }

                                // The slot number picks the target fields. A slot outside 1 to 15
                                // writes nothing.
                                CreerImpressionApportVendangeChampsUnique(dataReader, impressionApportVendangeChampsUnique, ordreTriCritere);
                            }
                        }

                        // Set even when no row matched, so the caller always receives an object
                        // after a successful read.
                        result.Value = impressionApportVendangeChampsUnique;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Remplir les données des champs uniques
        /// </summary>
        /// <param name="dataReader">Données de filtre</param>
        /// <param name="impressionApportVendangeChampsUnique">Création d'un impression apport</param>
        /// <param name="ordreTri">Ordre du critère</param>
        private static void CreerImpressionApportVendangeChampsUnique(DataAccessReaderResult dataReader, ImpressionApportVendangeChampUnique impressionApportVendangeChampsUnique, int ordreTri)
        {
            // Slots 1 to 7 are filled here and 8 to 15 are handed to the second method. Zero,
            // negative numbers and anything above 15 fall to default and leave the object
            // unchanged.
            switch (ordreTri)
            {
                case 1:
                    impressionApportVendangeChampsUnique.Code1Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation1Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite1Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    // Each case copies four values from the same reader row: code, designation,
                    // unit, and the "O"/"N" flag derived from EstCalculable.
                    impressionApportVendangeChampsUnique.CalculMoyenne1Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 2:
                    impressionApportVendangeChampsUnique.Code2Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation2Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite2Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne2Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 3:
                    impressionApportVendangeChampsUnique.Code3Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation3Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite3Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne3Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 4:
                    impressionApportVendangeChampsUnique.Code4Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation4Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite4Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne4Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 5:
                    impressionApportVendangeChampsUnique.Code5Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation5Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite5Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne5Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 6:
                    impressionApportVendangeChampsUnique.Code6Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation6Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite6Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne6Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 7:
                    impressionApportVendangeChampsUnique.Code7Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation7Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite7Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne7Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    // The same slot number is passed on, so the second switch sees only values
                    // from 8 to 15 from this caller.
                    CreerImpressionApportVendangeChampsUnique2(dataReader, impressionApportVendangeChampsUnique, ordreTri);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Remplir les données des champs uniques
        /// </summary>
        /// <param name="dataReader">Données de filtre</param>
        /// <param name="impressionApportVendangeChampsUnique">Création d'un impression apport</param>
        /// <param name="ordreTri">Ordre du critère</param>
        private static void CreerImpressionApportVendangeChampsUnique2(DataAccessReaderResult dataReader, ImpressionApportVendangeChampUnique impressionApportVendangeChampsUnique, int ordreTri)
        {
            // Only slots 8 to 15 are handled here; any other value falls to default and writes
            // nothing.
            switch (ordreTri)
            {
                case 8:
                    impressionApportVendangeChampsUnique.Code8Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation8Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite8Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne8Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 9:
                    impressionApportVendangeChampsUnique.Code9Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation9Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite9Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne9Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 10:
                    impressionApportVendangeChampsUnique.Code10Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation10Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite10Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne10Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 11:
                    impressionApportVendangeChampsUnique.Code11Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation11Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite11Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne11Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 12:
                    impressionApportVendangeChampsUnique.Code12Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation12Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite12Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne12Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 13:
                    impressionApportVendangeChampsUnique.Code13Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation13Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite13Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne13Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 14:
                    impressionApportVendangeChampsUnique.Code14Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation14Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite14Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne14Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;

                case 15:
                    impressionApportVendangeChampsUnique.Code15Critere = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionApportVendangeChampsUnique.Designation15Critere = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionApportVendangeChampsUnique.Unite15Critere = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionApportVendangeChampsUnique.CalculMoyenne15Critere = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    // Slot 15 is the last one; the caption object has no field for a sixteenth
                    // criterion.
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
