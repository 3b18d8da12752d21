/*
 * Reads and writes the general settings used when creating a new tiers, the words to strip during
 * codification, and the free zones of each tiers type with their value lists, all scoped to the
 * domain returned by GCService.RenvoyerDomaine. Each method builds its SQL in a StringBuilder and
 * opens a GCDataAccessSession tied to its own BusinessResult. It then runs its commands and calls
 * Complete only while that result is still successful. Composite methods call the others from
 * inside their own session, Merge the child results and stop at the first failure. Settings and
 * zones are saved with an UPDATE followed by an INSERT when @@ROWCOUNT is 0, while the word list
 * is rewritten by deleting every row of the domain and inserting the non-empty entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Stateless static class; every SQL statement here filters or writes on DomaineId, so each
    /// call only sees and changes the current domain's rows.
    /// </summary>
    public static class ParamGenTiersDAL
    {
        /// <summary>
        /// Charge les paramètres généraux de la création d'un nouveau tiers
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<ParamGenTiers> ChargerParamGenTiers()
        {
            // The result is passed to the session constructor; the method never sets an error
            // itself and only reads IsSuccess afterwards, so its success state comes from the
            // session and from merged child results.
            BusinessResult<ParamGenTiers> result = new BusinessResult<ParamGenTiers>();
            // Value is created up front, so if the domain has no settings row the caller still
            // gets a ParamGenTiers with the class's own defaults, no Id assigned and only the word
            // list filled.
            result.Value = new ParamGenTiers();
            StringBuilder sbSql = new StringBuilder();
            // Columns are read back by name below, so their order in this SELECT does not matter.
            sbSql.Append("SELECT ModeCalculStatClientId, NbCaracteresNom, NbCaracteresPrenom, FamilleClientId, FamilleFournisseurId, CommiAVerserFormeCode, CommiVerseeFormeCode, ");
            sbSql.Append("HistoCommiFormeCode, TypeCodificationTiersId, ClientCountryId, FournisseurCountryId ");
            sbSql.Append("FROM GCGestCom.ParamGenTiers ");
            sbSql.Append("WHERE DomaineId = @DOMAINEID ");

            // The word list is loaded before this session is disposed, so both reads run under it.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    // The domain id is taken from the service on each call rather than from an
                    // argument, so a caller cannot load another domain's settings.
                    cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {

                        // Only the first row is read; any further row for the same domain is
                        // ignored.
                        if (reader.Read())
                        {
                            // The stored id string is mapped back to the enum by EnumHelper;
                            // SauverParamGenTiers writes it with GetDataValue, so the two mappings
                            // must stay in step.
                            result.Value.ModeCalculStat = EnumHelper.GetValueOfEnum<ModeCalculStatClientEnum>(DataReaderHelper.GetStringValue(reader, "ModeCalculStatClientId"));
                            // The last argument is a default handed to the helper: 3 for the name
                            // length here, 2 for the first-name length on the next line.
                            result.Value.NbCaracteresNom = DataReaderHelper.GetValue<int>(reader, "NbCaracteresNom", 3);
                            result.Value.NbCaracteresPrenom = DataReaderHelper.GetValue<int>(reader, "NbCaracteresPrenom", 2);
                            result.Value.CommiAVerserFormeCode = DataReaderHelper.GetStringValue(reader, "CommiAVerserFormeCode");
                            result.Value.CommiVerseesFormeCode = DataReaderHelper.GetStringValue(reader, "CommiVerseeFormeCode");
                            result.Value.HistoCommiFormeCode = DataReaderHelper.GetStringValue(reader, "HistoCommiFormeCode");
                            // Same string-to-enum mapping, for the codification type.
                            result.Value.TypeCodification = EnumHelper.GetValueOfEnum<TypeCodificationTiersEnum>(DataReaderHelper.GetStringValue(reader, "TypeCodificationTiersId"));
                            result.Value.PaysParDefautClientId = DataReaderHelper.GetStringValue(reader, "ClientCountryId");
                            result.Value.PaysParDefautFournisseurId = DataReaderHelper.GetStringValue(reader, "FournisseurCountryId");
                            // Family ids are read as Guid values; SauverParamGenTiers turns empty
                            // ones back into null before writing.
                            result.Value.FamilleParDefautClientId = DataReaderHelper.GetGuidValue(reader, "FamilleClientId");
                            result.Value.FamilleParDefautFournisseurtId = DataReaderHelper.GetGuidValue(reader, "FamilleFournisseurId");
                            //on pose le Guid pour entités
                            result.Value.Id = Guid.NewGuid();                      
                        }
                    }
                }

                // The word list is loaded only if the settings read succeeded; its own session is
                // opened while this one is still open.
                if (result.IsSuccess)
                {
                    BusinessResult<List<MotASupprimerCodification>> resultSouMots = ChargerMotsASupprimerCodification();
                    // Merge folds the child's errors into result, so the IsSuccess check below
                    // covers both reads.
                    result.Merge(resultSouMots);
                    if (result.IsSuccess)
                    {
                        // AddRange appends, and because Value was created fresh above, the list
                        // holds only the words from this load.
                        result.Value.ListeMotsASupprimerCodification.AddRange(resultSouMots.Value);
                        // Complete is reached only when both the settings read and the word read
                        // succeeded.
                        session.Complete();
                    }                        
                }                                
            }

            return result;
        }

        /// <summary>
        /// Méthode qui charge les paramètres généraux de la création d'un nouveau tiers et les zones libres.
        /// </summary>
        /// <param name="typeTiers"></param>
        /// <returns></returns>
        public static BusinessResult<ParamGenTiers> ChargerParamGenTiersEtZonesLibres(TypeTiersEnum typeTiers)
        {
            // Settings and words are loaded first; the zone table is queried only if that
            // succeeded.
            BusinessResult<ParamGenTiers> resultET = ChargerParamGenTiers();

            if (resultET.IsSuccess)
            {
                // The zones come back with their value lists already filled for zones of type
                // Liste.
                BusinessResult<List<TiersZoneLibre>> resultQTZL = ChargerListeTiersZoneLibre(typeTiers);
                resultET.Merge(resultQTZL);
                if (resultET.IsSuccess)
                {
                    // Zones are appended only after the merged check, so a failed zone load adds
                    // nothing to ListeZonesLibres.
                    resultET.Value.ListeZonesLibres.AddRange(resultQTZL.Value);
                }
            }
            return resultET;
        }

        /// <summary>
        /// Sauvegarde les paramètres généraux de la création d'un nouveau tiers.
        /// </summary>
        /// <param name="paramGenTiers"></param>
        /// <returns></returns>
        public static BusinessResult SauverParamGenTiers(ParamGenTiers paramGenTiers)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();

            // Upsert in one batch: UPDATE the domain's row and, when @@ROWCOUNT reports that no
            // row was touched, INSERT one with the same values. Example: the first save for a new
            // domain updates 0 rows, so the INSERT branch creates the row; later saves take the
            // UPDATE path.
            sbSql.AppendLine("UPDATE GCGestCom.ParamGenTiers ");
            sbSql.AppendLine("SET ModeCalculStatClientId = @MODECALCULSTATCLIENTID, ");
            sbSql.AppendLine("TypeCodificationTiersId = @TYPECODIFICATIONTIERSID, ");
            sbSql.AppendLine("FamilleClientId = @FAMILLECLIENTID, ");
            sbSql.AppendLine("FamilleFournisseurId = @FAMILLEFOURNISSEURID, ");
            sbSql.AppendLine("NbCaracteresNom = @NBCARACTERESNOM, ");
            sbSql.AppendLine("NbCaracteresPrenom = @NBCARACTERESPRENOM, ");
            sbSql.AppendLine("CommiAVerserFormeCode = @COMMIAVERSERFORMECODE, ");
            sbSql.AppendLine("CommiVerseeFormeCode = @COMMIVERSEEFORMECODE, ");
            sbSql.AppendLine("ClientCountryId = @CLIENTCOUNTRYID, ");
            sbSql.AppendLine("FournisseurCountryId = @FOURNISSEURCOUNTRYID, ");
            // The parameter name HISTOCOMMIDORMECODE is used as is here, in the INSERT values and
            // in SetParam; all three must keep the same spelling.
            sbSql.AppendLine("HistoCommiFormeCode = @HISTOCOMMIDORMECODE ");
            sbSql.AppendLine("WHERE DomaineId = @DOMAINEID ");

            // @@ROWCOUNT reflects the statement just before it, so nothing may be placed between
            // the UPDATE and this test.
            sbSql.AppendLine("IF @@ROWCOUNT=0 ");
            sbSql.AppendLine("BEGIN ");
            sbSql.AppendLine("INSERT INTO GCGestCom.ParamGenTiers ");
            // DomaineId is written explicitly so the inserted row belongs to the current domain
            // and later reads find it.
            sbSql.AppendLine("(ModeCalculStatClientId, TypeCodificationTiersId, FamilleClientId, FamilleFournisseurId, ClientCountryId, FournisseurCountryId, NbCaracteresNom, ");
            sbSql.AppendLine("NbCaracteresPrenom, CommiAVerserFormeCode, CommiVerseeFormeCode, HistoCommiFormeCode, DomaineId) ");
            sbSql.AppendLine("VALUES ");
            sbSql.AppendLine("(@MODECALCULSTATCLIENTID, @TYPECODIFICATIONTIERSID, @FAMILLECLIENTID, @FAMILLEFOURNISSEURID, @CLIENTCOUNTRYID, @FOURNISSEURCOUNTRYID, @NBCARACTERESNOM, ");
            sbSql.AppendLine("@NBCARACTERESPRENOM, @COMMIAVERSERFORMECODE, @COMMIVERSEEFORMECODE, @HISTOCOMMIDORMECODE, @DOMAINEID) ");
            sbSql.AppendLine("END");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    // Empty family ids are set to null so they are written as null rather than as
                    // an empty Guid; this also changes the caller's object.
                    if (paramGenTiers.FamilleParDefautClientId.IsNullOrEmpty())
                    {
                        paramGenTiers.FamilleParDefautClientId = null;
                    }

                    if (paramGenTiers.FamilleParDefautFournisseurtId.IsNullOrEmpty())
                    {
                        paramGenTiers.FamilleParDefautFournisseurtId = null;
                    }

                    cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                    // Enums are turned into their stored ids with GetDataValue, the counterpart of
                    // the GetValueOfEnum calls used when loading.
                    cmd.SetParam("MODECALCULSTATCLIENTID", EnumHelper.GetDataValue<ModeCalculStatClientEnum>(paramGenTiers.ModeCalculStat));
                    cmd.SetParam("TYPECODIFICATIONTIERSID", EnumHelper.GetDataValue<TypeCodificationTiersEnum>(paramGenTiers.TypeCodification));
                    cmd.SetParam("FAMILLECLIENTID", paramGenTiers.FamilleParDefautClientId);
                    cmd.SetParam("FAMILLEFOURNISSEURID", paramGenTiers.FamilleParDefautFournisseurtId);                    
                    cmd.SetParam("NBCARACTERESNOM", paramGenTiers.NbCaracteresNom);
                    cmd.SetParam("NBCARACTERESPRENOM", paramGenTiers.NbCaracteresPrenom);
                    cmd.SetParam("COMMIAVERSERFORMECODE", paramGenTiers.CommiAVerserFormeCode);
                    cmd.SetParam("COMMIVERSEEFORMECODE", paramGenTiers.CommiVerseesFormeCode);
                    cmd.SetParam("HISTOCOMMIDORMECODE", paramGenTiers.HistoCommiFormeCode);
                    cmd.SetParam("CLIENTCOUNTRYID", paramGenTiers.PaysParDefautClientId);
                    cmd.SetParam("FOURNISSEURCOUNTRYID", paramGenTiers.PaysParDefautFournisseurId);
                    // No return value is checked here; a failure shows up through result, which is
                    // tested just below.
                    cmd.ExecuteNonQuery();
                }
                // The word list is saved only after the settings row, inside this session, and
                // Complete is called only if both writes succeeded.
                if (result.IsSuccess)
                {
                     // This replaces the whole word list of the domain with
                     // paramGenTiers.ListeMotsASupprimerCodification.
                     BusinessResult resultMots = SauverMotsASupprimerCodification(paramGenTiers.ListeMotsASupprimerCodification);
                    result.Merge(resultMots);
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                    
                }
                                
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde les paramètres généraux de la création d'un nouveau tiers et les zones libres.
        /// </summary>
        /// <param name="paramGenTiers"></param>
        /// <param name="typeTiers"></param>
        /// <returns></returns>
        public static BusinessResult SauverParamGenTiersEtZonesLibres(ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers)
        {
            // Free zones are saved only if settings and words were saved. The zone save starts
            // after SauverParamGenTiers's session has been disposed, so the two saves do not share
            // one session here.
            BusinessResult resultET = SauverParamGenTiers(paramGenTiers);
            if (resultET.IsSuccess)
            {
                // Stored zones of this tiers type that have no match in ListeZonesLibres are
                // deleted by this call, values included.
                BusinessResult resultQTZL = SauverTiersZonesLibres(paramGenTiers.ListeZonesLibres, typeTiers);
                resultET.Merge(resultQTZL);
            }
            return resultET;
        }


        /// <summary>
        /// Méthode qui charge la liste des mots à supprimer lors des codifications.
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<List<MotASupprimerCodification>> ChargerMotsASupprimerCodification()
        {
            // The result holds an empty list, not null, when the domain has no words.
            BusinessResult<List<MotASupprimerCodification>> result = new BusinessResult<List<MotASupprimerCodification>>();
            result.Value = new List<MotASupprimerCodification>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT Id, Libelle ");
            sbSql.Append("FROM GCGestCom.MotASupprimerCodificationTiers ");
            // There is no ORDER BY, so the words come back in whatever order the database returns
            // them.
            sbSql.Append("WHERE DomaineId = @DomaineId ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    cmd.SetParam("DomaineId", GC.Common.GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MotASupprimerCodification mot = new MotASupprimerCodification();
                            // The Id is kept so the list can later be written back with the same
                            // ids.
                            mot.Id = DataReaderHelper.GetGuidValue(reader, "Id");
                            mot.Libelle = DataReaderHelper.GetStringValue(reader, "Libelle");
                            result.Value.Add(mot);
                        }
                    }
                }

                // Complete is only reached if the read raised no error.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode qui sauvegarde la liste des mots à supprimer lors des codifications.
        /// </summary>
        /// <param name="listeMotASupprimerCodification"></param>
        /// <returns></returns>
        private static BusinessResult SauverMotsASupprimerCodification(List<MotASupprimerCodification> listeMotASupprimerCodification)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();

            // Insert-only statement: the previous words are cleared first by
            // SupprimerMotsASupprimerCodification, so every save replaces the whole list rather
            // than merging into it.
            sbSql.AppendLine("INSERT INTO GCGestCom.MotASupprimerCodificationTiers ");
            sbSql.AppendLine("(Id, Libelle, DomaineId)");
            sbSql.AppendLine("VALUES ");
            sbSql.AppendLine("(@ID, @LIBELLE, @DOMAINEID)");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                // The delete runs first, inside this session; if it fails, nothing is inserted and
                // Complete is skipped.
                BusinessResult resultSupprimer = SupprimerMotsASupprimerCodification();
                result.Merge(resultSupprimer);
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                    {
                        // Example: the list ["LE", "", "SARL"] deletes all stored words and then
                        // inserts two rows, LE and SARL. The blank entry is dropped, which is how
                        // a word whose text was cleared ends up removed.
                        foreach (MotASupprimerCodification mot in listeMotASupprimerCodification)
                        {
                            //on n'enregistre pas si la chaine est vide mais avant on doit tout mettre à jour
                            if(!string.IsNullOrEmpty(mot.Libelle))
                            {
                                // The domain is set again for each word because all parameters are
                                // cleared after every insert.
                                cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                                cmd.SetParam("ID", mot.Id);
                                cmd.SetParam("LIBELLE", mot.Libelle);
                                cmd.ExecuteNonQuery();
                                // Clearing lets the next iteration add fresh values under the same
                                // parameter names on the reused command.
                                cmd.Parameters.Clear();
                            }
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
        /// Méthode qui supprime la liste des mots à supprimer lors des codifications.
        /// </summary>
        /// <returns></returns>
        private static BusinessResult SupprimerMotsASupprimerCodification()
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();

            // Removes every word of the domain in one statement, however many there are.
            sbSql.AppendLine("DELETE FROM GCGestCom.MotASupprimerCodificationTiers ");
            sbSql.AppendLine("WHERE DomaineId = @DOMAINEID ");
             

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {                  
                    cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                    cmd.ExecuteNonQuery();                    
                }

                // Complete follows only a successful delete; SauverMotsASupprimerCodification
                // checks this result before inserting.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode qui charge la liste des zones libres d'un tiers (client ou fournisseur)
        /// </summary>
        /// <param name="typeTiers"></param>
        /// <returns></returns>
        public static BusinessResult<List<TiersZoneLibre>> ChargerListeTiersZoneLibre(TypeTiersEnum typeTiers)
        {
            // Loads the free fields of one tiers type for the current domain, then the value lists
            // of those of type Liste.
            BusinessResult<List<TiersZoneLibre>> result = new BusinessResult<List<TiersZoneLibre>>();
            result.Value = new List<TiersZoneLibre>();

            StringBuilder sbSql = new StringBuilder();
            // There is no ORDER BY, so zones are not sorted by Ordre here; any sorting is left to
            // callers.
            sbSql.Append("SELECT Id, Libelle, Ordre, TypeTiersId, TypeZoneLibreTiersId ");
            sbSql.Append("FROM GCGestCom.TiersZoneLibre ");
            sbSql.Append("WHERE DomaineId = @DOMAINEID ");
            // Filtering on TypeTiersId keeps client and supplier zones apart although they share
            // one table.
            sbSql.Append("AND TypeTiersId = @TYPETIERSID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                    // The tiers type is converted to its stored id with GetDataValue, the same
                    // mapping SauverTiersZonesLibres writes.
                    cmd.SetParam("TYPETIERSID", EnumHelper.GetDataValue<TypeTiersEnum>(typeTiers));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TiersZoneLibre tiersZoneLibre = new TiersZoneLibre();

                            tiersZoneLibre.Id = DataReaderHelper.GetGuidValue(reader, "Id");
                            tiersZoneLibre.Libelle = DataReaderHelper.GetStringValue(reader, "Libelle");
                            // Ordre is read as a short.
                            tiersZoneLibre.Ordre = DataReaderHelper.GetValue<short>(reader, "Ordre");
                            tiersZoneLibre.TypeZoneLibre = EnumHelper.GetValueOfEnum<TypeZoneLibreTiersEnum>(DataReaderHelper.GetStringValue(reader, "TypeZoneLibreTiersId"));
                            // The tiers type is set from the argument rather than read from the
                            // row; the WHERE clause makes the two equal.
                            tiersZoneLibre.TypeTiers=  typeTiers;
                            result.Value.Add(tiersZoneLibre);
                        }  
                    }
                }

                //on charge ensuite les différentes valeur des listes de bases associe à cella zone
                foreach (TiersZoneLibre zone in result.Value)
                {
                   // Only Liste zones own a list of values; other zone types keep an empty
                   // ValeurZoneLibre.
                   if (zone.TypeZoneLibre == TypeZoneLibreTiersEnum.Liste)
                    {
                        // Each Liste zone costs one extra query and its own session, opened while
                        // this one is still open.
                        BusinessResult<List<TiersZoneLibreListeValeur>> resultChargerListes= ChargerListeTiersZoneLibreListeValeur(zone.Id);
                        // Values are attached before the merge, so they are added to the zone even
                        // when the merged result then stops the loop.
                        zone.ValeurZoneLibre.AddRange(resultChargerListes.Value);
                        result.Merge(resultChargerListes);
                    }
                   // The loop stops at the first failed value load, leaving later zones without
                   // their values and skipping Complete.
                   if (!result.IsSuccess)
                       break;
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode qui charge la liste des valeurs des zones libres de type "Liste de base"
        /// </summary>
        /// <param name="tiersZoneLibreID">si null, charge toute la liste</param>
        /// <returns></returns>
        public static BusinessResult<List<TiersZoneLibreListeValeur>> ChargerListeTiersZoneLibreListeValeur(Guid? tiersZoneLibreID)
        {
            BusinessResult<List<TiersZoneLibreListeValeur>> result = new BusinessResult<List<TiersZoneLibreListeValeur>>();
            result.Value = new List<TiersZoneLibreListeValeur>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT Id, Libelle, Code,TiersZoneLibreId  ");
            sbSql.Append("FROM GCGestCom.TiersZoneLibreListeValeur ");
            sbSql.Append("WHERE DomaineId = @DOMAINEID ");
            //si la zone libreID soit différent de null, on charge la listeDeBase de la zone en question
            if (!tiersZoneLibreID.IsNullOrEmpty())
            {
             // With an id, only that zone's values are loaded; with null or an empty Guid, the
             // filter is left out and every value of the domain is returned, across all zones.
             sbSql.Append("AND TiersZoneLibreId = @TIERSZONELIBREID");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                    // TIERSZONELIBREID is set even when the filter clause was not appended; the
                    // SQL then simply does not reference it.
                    cmd.SetParam("TIERSZONELIBREID", tiersZoneLibreID);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TiersZoneLibreListeValeur tiersZoneLibre = new TiersZoneLibreListeValeur();

                            tiersZoneLibre.Id = DataReaderHelper.GetGuidValue(reader, "Id");
                            tiersZoneLibre.Libelle = DataReaderHelper.GetStringValue(reader, "Libelle");
                            tiersZoneLibre.Code = DataReaderHelper.GetStringValue(reader, "Code");
                            // TiersZoneLibreId is read from the row, so in the unfiltered case
                            // each value still records which zone it belongs to.
                            tiersZoneLibre.TiersZoneLibreId = DataReaderHelper.GetGuidValue(reader, "TiersZoneLibreId");
                            result.Value.Add(tiersZoneLibre);
                            if (!result.IsSuccess)
                                break;
                        }  
                    }
                }

                // Complete is skipped if reading the values raised an error.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode qui supprime les zones libres d'un tiers (client ou fournisseur)
        /// </summary>
        /// <param name="listeTiersZoneLibre"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerZoneslibres(List<TiersZoneLibre> listeTiersZoneLibre)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();

            // Deletes one zone per execution, matched on domain and id.
            sbSql.AppendLine("DELETE FROM GCGestCom.TiersZoneLibre ");
            sbSql.AppendLine("WHERE DomaineId = @DOMAINEID ");
            sbSql.AppendLine("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                //on supprime d'abords les sousZonesLibres associees.
                foreach (TiersZoneLibre tiersZone in listeTiersZoneLibre)
                {
                    // Values are removed first, zone by zone, so no value row is left behind for a
                    // zone removed below. The first failure stops this loop and skips every zone
                    // delete.
                    BusinessResult resultSousZones = SupprimerZoneslibresListeValeur(tiersZone.Id);
                    result.Merge(resultSousZones);
                    if (!result.IsSuccess)
                        break;
                }

                //ensuite on supprime les zones.
                if (result.IsSuccess)
                {
                    // One command is reused for all zones; its parameters are cleared after each
                    // run so the next zone sets them again.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                    {
                        foreach (TiersZoneLibre tiersZone in listeTiersZoneLibre)
                        {
                            // Each delete runs inside a GCDataAccessSessionDelete built from the
                            // session, the command, the GCGestCom schema, the TiersZoneLibre table
                            // and the zone id, and disposed right after that delete.
                            using (new GCDataAccessSessionDelete(session, cmd, GC.Common.CommonCst.SchemaBDDGC.GCGestCom, GC.Common.CommonCst.TablesGC.GCGestCom.TiersZoneLibre, tiersZone.Id))
                            {
                                cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                                cmd.SetParam("ID", tiersZone.Id);
                                cmd.ExecuteNonQuery();
                                cmd.ClearParams();
                                if (!result.IsSuccess)
                                {
                                    // Returning here leaves the loop early and skips Complete for
                                    // this session.
                                    return result;            
                                }
                            }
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
        /// Méthode qui supprime toutes les sousZones des zones libres de type "ListeBase" d'un tiers
        /// </summary>
        /// <param name="zoneLibreASupprimerId">ID de la zone libre mère à supprimer</param>
        /// <returns></returns>
        private static BusinessResult SupprimerZoneslibresListeValeur(Guid zoneLibreASupprimerId)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();

            // Value rows are deleted one at a time by their own Id, not by TiersZoneLibreId, which
            // is why the zone's values are loaded first.
            sbSql.AppendLine("DELETE FROM GCGestCom.TiersZoneLibreListeValeur ");
            sbSql.AppendLine("WHERE DomaineId = @DOMAINEID ");
            sbSql.AppendLine("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {
                //on charge la listedeBasse associée a la zone libre en question
                BusinessResult<List<TiersZoneLibreListeValeur>> resultChargerSousZone = ChargerListeTiersZoneLibreListeValeur(zoneLibreASupprimerId);
                // The load filters on zoneLibreASupprimerId; its errors are merged, and they end
                // this method before any delete. Example: a zone with values V1 and V2 leads to
                // two DELETE runs, one per id.
                result.Merge(resultChargerSousZone);
                // This early return leaves the session without Complete.
                if (!result.IsSuccess)
                    return result;

                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                {
                    foreach (TiersZoneLibreListeValeur tiersZoneLibreListe in resultChargerSousZone.Value)
                    {
                        // Same per-row wrapper as for zones, here with the
                        // TiersZoneLibreListeValeur table and the value's id.
                        using (new GCDataAccessSessionDelete(session, cmd, GC.Common.CommonCst.SchemaBDDGC.GCGestCom, GC.Common.CommonCst.TablesGC.GCGestCom.TiersZoneLibreListeValeur, tiersZoneLibreListe.Id))
                        {
                            cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                            cmd.SetParam("ID", tiersZoneLibreListe.Id);
                            cmd.ExecuteNonQuery();
                            cmd.ClearParams();
                            if (!result.IsSuccess)
                            {
                                return result;
                            }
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
        /// Méthode qui sauvegarde une liste de zones (client ou fournisseur)
        /// </summary>
        /// <param name="listeTiersZonesLibres"></param>
        /// <param name="typeTiers"></param>
        /// <returns></returns>
        public static BusinessResult SauverTiersZonesLibres(List<TiersZoneLibre> listeTiersZonesLibres, TypeTiersEnum typeTiers)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();
            
            // Per-zone upsert matched on domain, Id and tiers type: UPDATE first, then INSERT when
            // @@ROWCOUNT shows that no row matched.
            sbSql.AppendLine("UPDATE GCGestCom.TiersZoneLibre ");
            sbSql.AppendLine("SET Libelle = @LIBELLE, ");
            sbSql.AppendLine("Ordre = @ORDRE, ");
            sbSql.AppendLine("TypeZoneLibreTiersId = @TYPEZONELIBRETIERSID ");
            sbSql.AppendLine("WHERE DomaineId = @DOMAINEID ");
            sbSql.AppendLine("AND Id = @ID ");
            sbSql.AppendLine("AND TypeTiersId = @TYPETIERSID ");

            sbSql.AppendLine("IF @@ROWCOUNT=0 ");
            sbSql.AppendLine("BEGIN ");
            sbSql.AppendLine("INSERT INTO GCGestCom.TiersZoneLibre ");
            sbSql.AppendLine("(DomaineId,  Id, TypeTiersId, TypeZoneLibreTiersId, Libelle, Ordre) ");
            sbSql.AppendLine("VALUES ");
            sbSql.AppendLine("(@DOMAINEID, @ID, @TYPETIERSID, @TYPEZONELIBRETIERSID, @LIBELLE, @ORDRE) ");
            sbSql.AppendLine("END");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {


                //on charge les zones libres déjà stockées en base
                BusinessResult<List<TiersZoneLibre>> resultChargerListe = ChargerListeTiersZoneLibre(typeTiers);

                // The stored zones, with their value lists, are loaded inside this session and
                // compared with the incoming list.
                result.Merge(resultChargerListe);
                if (result.IsSuccess)
                {
                    //recupere la zone a supprimer
                    ZoneLibreTiersGuidEqualityComparer comparer = new ZoneLibreTiersGuidEqualityComparer();
                    // Except keeps the stored zones that have no match in the incoming list under
                    // ZoneLibreTiersGuidEqualityComparer. Example: stored A, B, C and incoming A,
                    // C, D give B to delete; A and C are then updated and D is inserted below.
                    IEnumerable<TiersZoneLibre> listeZoneSupprimees = resultChargerListe.Value.Except(listeTiersZonesLibres, comparer);


                    // Except is evaluated lazily, so Any and ToList each enumerate it.
                    if (listeZoneSupprimees.Any())
                    {
                        //on les supprime
                        BusinessResult resultSupprimer = SupprimerZoneslibres(listeZoneSupprimees.ToList());
                        // SupprimerZoneslibres removes the values of each zone before the zone
                        // itself.
                        result.Merge(resultSupprimer);
                    }
                }

                // Upserts run only if both the load and the deletes succeeded.
                if (result.IsSuccess)
                {
                    // The UPDATE matches on Id and tiers type and also writes the zone type, so an
                    // existing zone whose type changed is updated in place.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                    {
                        // Each incoming zone goes through the same upsert, including unchanged
                        // ones; value lists are not saved by this method.
                        foreach (TiersZoneLibre tiersZone in listeTiersZonesLibres)
                        {
                            cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                            cmd.SetParam("ID", tiersZone.Id);
                            // The tiers type comes from the argument, not from each zone, so every
                            // zone in the list is saved under typeTiers.
                            cmd.SetParam("TYPETIERSID", EnumHelper.GetDataValue<TypeTiersEnum>(typeTiers));
                            cmd.SetParam("TYPEZONELIBRETIERSID", EnumHelper.GetDataValue<TypeZoneLibreTiersEnum>(tiersZone.TypeZoneLibre));
                            cmd.SetParam("LIBELLE", tiersZone.Libelle);
                            cmd.SetParam("ORDRE", tiersZone.Ordre);
                            cmd.ExecuteNonQuery();
                            // Parameters are cleared so the reused command gets fresh values for
                            // the next zone.
                            cmd.Parameters.Clear();
                            // The first failure stops the loop, and the check below then skips
                            // Complete.
                            if (!result.IsSuccess)
                                break;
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
        /// Méthode qui sauvegarde liste des sousZones d'une zone de liste de base
        /// </summary>
        /// <param name="listeTiersZonesLibresListeValeurs"></param>
        /// <param name="iDZoneLibre"></param>
        /// <returns></returns>
        public static BusinessResult SauverTiersZonesLibresListeValeurs(List<TiersZoneLibreListeValeur> listeTiersZonesLibresListeValeurs, Guid iDZoneLibre)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder sbSql = new StringBuilder();


            // Plain INSERT with no update or delete step, so each call only adds rows.
            sbSql.AppendLine("INSERT INTO GCGestCom.TiersZoneLibreListeValeur ");
            sbSql.AppendLine("(DomaineId, Id, TiersZoneLibreId, Libelle, Code ) ");
            sbSql.AppendLine("VALUES ");
            sbSql.AppendLine("(@DOMAINEID, @ID, @TIERSZONELIBREID, @LIBELLE, @CODE) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamGenTiersDAL)))
            {


                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSql.ToString()))
                    {
                        foreach (TiersZoneLibreListeValeur tiersZone in listeTiersZonesLibresListeValeurs)
                        {
                            cmd.SetParam("DOMAINEID", GC.Common.GCService.RenvoyerDomaine());
                            cmd.SetParam("ID", tiersZone.Id);
                            // Every value is attached to iDZoneLibre, whatever TiersZoneLibreId
                            // the item itself carries.
                            cmd.SetParam("TIERSZONELIBREID", iDZoneLibre);
                            cmd.SetParam("LIBELLE", tiersZone.Libelle);
                            cmd.SetParam("CODE", tiersZone.Code);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                            // The first failure ends the loop, and Complete is then skipped.
                            if (!result.IsSuccess)
                                break;
                        }   
                    }
                

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
